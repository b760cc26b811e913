#!/usr/bin/env bash
# Builds everything, starts PostgreSQL, the SQL Server stand-in and the member service stand-in (stubs/MemberService),
# and runs the xunit tests under Mono in a virtual display.
# Prints the totals as a last line "N passed, N failed"; exits non-zero on any failure.
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build Enterprise.sln -v q -nologo || exit 1
bash stubs/SqlServer/services.sh start || exit 1
trap 'bash stubs/MemberService/service.sh stop >/dev/null 2>&1; bash stubs/SqlServer/services.sh stop >/dev/null 2>&1' EXIT
bash stubs/MemberService/service.sh start || exit 1
out=$(mktemp)
(cd tests/bin/Debug && xvfb-run -a mono xunit.console.exe Tests.dll -noshadow) 2>&1 | tee "$out"
line=$(grep -a 'Total:' "$out" | tail -1)
num() { echo "$line" | grep -oE "$1: [0-9]+" | grep -oE '[0-9]+' || echo 0; }
total=$(num Total); failed=$(( $(num Failed) + $(num Errors) )); skipped=$(num Skipped)
[ -n "$line" ] || failed=1
echo "$(( total - failed - skipped )) passed, $failed failed"
[ "$failed" -eq 0 ]
