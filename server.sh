#!/usr/bin/env bash
# Sourced by start.sh and test.sh: starts the replacement web service (stubs/server) on 127.0.0.1
# (port SICRET_PORT, 8733 unless set; $out/config.txt is pointed at it) and stops it when the
# calling script ends.
SERVER_URL=http://127.0.0.1:${SICRET_PORT:-8733}
sed -i "s#http://127.0.0.1:[0-9]*/#$SERVER_URL/#" "$out/config.txt"
dotnet stubs/server/bin/Debug/net10.0/Server.dll --urls "$SERVER_URL" > "$out/server.log" 2>&1 &
SERVER_PID=$!
trap 'kill $SERVER_PID 2>/dev/null' EXIT
for i in $(seq 1 60); do
    curl -s -o /dev/null "$SERVER_URL/SC_WCF_PDA.svc" && break
    sleep 0.5
done
