#!/usr/bin/env bash
# Starts the program as a user would: builds it, makes the local database and config.txt beside
# the exe when missing, starts the replacement server, then runs SICRET_PDA.exe under Mono on the
# user's display (or, where there is none, on Xvfb with openbox, at display :99).
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
out=src/bin/Debug/net48
[ -f "$out/config.txt" ] || cp src/config.txt "$out/"
db="$out/$(head -1 "$out/config.txt" | tr -d '\r')"
[ -f "$db" ] || sqlite3 "$db" < src/DB/schema.sql
source server.sh
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:99
    Xvfb :99 -screen 0 800x600x24 > /dev/null 2>&1 &
    XVFB_PID=$!
    trap 'kill $SERVER_PID $XVFB_PID $WM_PID 2>/dev/null' EXIT
    sleep 1
    openbox > /dev/null 2>&1 &
    WM_PID=$!
fi
cd "$out" && MONO_IOMAP=all mono SICRET_PDA.exe
