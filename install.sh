#!/usr/bin/env bash
# Installs what the build, the program and the tests need (Debian, as root). The .NET SDK is on the machine.
set -euo pipefail
apt-get update
DEBIAN_FRONTEND=noninteractive apt-get install -y --no-install-recommends \
    mono-complete xvfb xauth openbox libsqlite3-0 sqlite3 gcc libc6-dev curl
