#!/usr/bin/env bash
# Builds everything, starts the replacement server and runs the tests under Mono on a virtual
# display, one test class a process (each starts as the program does, with a fresh database),
# bounded in time; what a failed test printed is shown.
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
total=0; bad=0
for c in $classes; do
    timeout 300 xvfb-run -a -s "-screen 0 800x600x24" bash -c "openbox > /dev/null 2>&1 & sleep 1; cd $out && mono $runner SICRET_PDA.Tests.dll -class $c -parallel none -noshadow -verbose" > $out/class.log 2>&1 || true
    cat $out/class.log >> $out/tests.log
    sed -n '/\[FAIL\]/,/Stack Trace:/p; /Total:/p' $out/class.log
    summary=$(sed -nE 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+).*/\1 \2 \3/p' $out/class.log | tail -1)
    [ -n "$summary" ] || { echo "$c: no summary; it ended at:"; tail -3 $out/class.log; summary="1 1 0"; }
    read -r t e f <<< "$summary"
    total=$((total + t)); bad=$((bad + e + f))
done
echo "tests: $(( total - bad )) passed, $bad failed"
[ "$total" -gt 0 ] && [ "$bad" -eq 0 ]
