#!/usr/bin/env bash
# Builds everything, starts the replacement server and runs the tests under Mono on a virtual
# display, one test class a process (each starts as the program does, with a fresh database).
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
out=tests/SICRET_PDA.Tests/bin/Debug/net48
source server.sh
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
# The boxes view runs last: the boxes it leaves on this terminal come back in later card downloads.
classes=$(sed -n 's/^ *public class \([A-Za-z]*Tests\)\b.*/SICRET_PDA.Tests.\1/p' tests/SICRET_PDA.Tests/*.cs | sort -t. -k3 | awk '/BoxesTests/ { last = $0; next } { print } END { print last }')
export MONO_IOMAP=all
: > $out/tests.log
set +e
timeout 1800 xvfb-run -a -s "-screen 0 800x600x24" bash -c "openbox & sleep 1; cd $out && for c in $(echo $classes); do timeout 600 mono $runner SICRET_PDA.Tests.dll -class \$c -parallel none -noshadow -verbose; done" | tee -a $out/tests.log
set -e
total=0; bad=0
while read -r t e f; do total=$((total + t)); bad=$((bad + e + f)); done < <(sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+).*/\1 \2 \3/p' $out/tests.log)
echo "tests: $(( total - bad )) passed, $bad failed"
runs=$(grep -c "Total: [0-9]" $out/tests.log || true)
[ "$runs" -eq $(wc -w <<< "$classes") ] || { echo "a test run ended without its summary"; exit 1; }
[ "$total" -gt 0 ] && [ "$bad" -eq 0 ]
