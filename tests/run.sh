#!/usr/bin/env bash
# Builds everything, starts PostgreSQL, the SQL Server stand-in and the member service stand-in (stubs/MemberService),
# and runs the xunit tests under Mono in a virtual display.
# Prints the totals as a last line "N passed, N failed"; exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Enterprise.sln -v q -nologo || exit 1
bash stubs/SqlServer/services.sh start || exit 1
# The scale and dispenser stand-ins on the ports of the tests' pos.ini (the POS's own).
ini=002_GARROLIO/src/Pos/pos.ini
mono stubs/Scale/bin/Debug/Scale.exe --port "$(grep -m1 -E '^PortName=.+:' $ini | cut -d: -f2 | tr -d '\r')" >/tmp/Scale-tests.log 2>&1 &
stubs="$!"
mono stubs/Dispenser/bin/Debug/Dispenser.exe --port "$(grep -m1 '^blankingPort=' $ini | cut -d= -f2 | tr -d '\r')" >/tmp/Dispenser-tests.log 2>&1 &
stubs="$stubs $!"
trap 'kill $stubs 2>/dev/null; bash stubs/MemberService/service.sh stop >/dev/null 2>&1; bash stubs/SqlServer/services.sh stop >/dev/null 2>&1' EXIT
bash stubs/MemberService/service.sh start || exit 1
out=$(mktemp)
(cd tests/bin/Debug && xvfb-run -a mono xunit.console.exe Tests.dll -noshadow) 2>&1 | tee "$out"
line=$(grep -a 'Total:' "$out" | tail -1)
num() { echo "$line" | grep -oE "$1: [0-9]+" | grep -oE '[0-9]+' || echo 0; }
total=$(num Total); failed=$(( $(num Failed) + $(num Errors) )); skipped=$(num Skipped)
[ -n "$line" ] || failed=1
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$failed" -eq 0 ]
