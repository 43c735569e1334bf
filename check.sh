#!/usr/bin/env bash
# Builds the stand-ins, the three readers and the tests, then runs every test under Xvfb and Mono.
# Ends with the line "P passed, F failed" and exits non-zero when a test fails or the build breaks.
set -u
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v q || { echo "0 passed, 1 failed"; exit 1; }
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="${packages%/}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a env MONO_IOMAP=all mono "$runner" tests/bin/Debug/net48/Tests.dll -nocolor -noshadow 2>&1 | tee "$log"
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$log" | tail -n 1)
rm -f "$log"
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
read -r total errors failed skipped <<< "$(echo "$summary" | sed -E 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/')"
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ]
