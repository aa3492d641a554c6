#!/bin/sh
# Installs what is missing (Mono, Xvfb), builds everything, runs the tests under Mono and ends
# with the line "N passed, F failed"; exits non-zero on any failure.
set -e
cd "$(dirname "$0")"

if ! command -v mono >/dev/null 2>&1 || ! command -v xvfb-run >/dev/null 2>&1 || ! command -v xauth >/dev/null 2>&1; then
    SUDO=""
    [ "$(id -u)" = "0" ] || SUDO="sudo"
    $SUDO apt-get update
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y mono-complete xvfb xauth
fi

dotnet build Garvanex.Migration.slnx -nologo -v q

PACKAGES=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
RUNNER="$PACKAGES/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
LOG=$(mktemp)
set +e
xvfb-run -a mono "$RUNNER" tests/Garvanex.Migration.Tests/bin/Debug/net48/Garvanex.Migration.Tests.dll -noshadow 2>&1 | tee "$LOG"
set -e

SUMMARY=$(grep -Eo 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$LOG" | tail -n 1)
rm -f "$LOG"
if [ -z "$SUMMARY" ]; then
    echo "0 passed, 1 failed (the test run printed no summary)"
    exit 1
fi
TOTAL=$(echo "$SUMMARY" | sed -E 's/Total: ([0-9]+).*/\1/')
ERRORS=$(echo "$SUMMARY" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
FAILED=$(echo "$SUMMARY" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
SKIPPED=$(echo "$SUMMARY" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
FAILED=$((FAILED + ERRORS))
echo "$((TOTAL - FAILED - SKIPPED)) passed, $FAILED failed"
[ "$FAILED" -eq 0 ]
