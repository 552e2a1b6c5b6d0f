#!/usr/bin/env bash
# Builds everything, starts the replacement server and runs the tests under Mono on a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
out=tests/SICRET_PDA.Tests/bin/Debug/net48
source server.sh
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
export MONO_IOMAP=all
set +e
timeout 1800 xvfb-run -a -s "-screen 0 800x600x24" bash -c "openbox & sleep 1; cd $out && mono $runner SICRET_PDA.Tests.dll -parallel none -noshadow -verbose" | tee $out/tests.log
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -E "Total: [0-9]+" $out/tests.log | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<< "$summary")
bad=$(( $(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<< "$summary") + $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<< "$summary") ))
echo "tests: $(( total - bad )) passed, $bad failed"
[ "$total" -gt 0 ] && exit $rc || exit 1
