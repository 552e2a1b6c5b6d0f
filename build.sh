#!/usr/bin/env bash
# Builds the program, its tests, the coredll and ril stand-ins and the replacement server.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/SICRET_PDA.Tests/SICRET_PDA.Tests.csproj -nologo -v q
dotnet build stubs/server -nologo -v q
for out in src/bin/Debug/net48 tests/SICRET_PDA.Tests/bin/Debug/net48; do
    gcc -shared -fPIC -o "$out/libcoredll.so" stubs/coredll/coredll.c
    gcc -shared -fPIC -o "$out/libril.so" stubs/ril/ril.c
done
