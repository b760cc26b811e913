#!/usr/bin/env bash
# Starts the POS: PostgreSQL and the SQL Server stand-in, the database "pos" (loaded from
# Sale/Database/pos.sql the first time), then Pos.exe under Mono. Build first (dotnet build Pos.csproj).
# Without a display set, it runs in a virtual one (xvfb-run).
set -euo pipefail
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
ROOT="$(cd "$HERE/../../.." && pwd)"
EXE="$HERE/bin/Debug/Pos.exe"
[ -f "$EXE" ] || dotnet build "$HERE/Pos.csproj" -nologo -v q
bash "$ROOT/stubs/SqlServer/services.sh" start
PGPASSWORD="${PGPASSWORD:-postgres}" psql -h 127.0.0.1 -p "${PGPORT:-5432}" -U postgres -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'pos'" | grep -q 1 \
    || dotnet "$ROOT/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll" --load pos "$ROOT/002_GARROLIO/src/Sale/Database/pos.sql"
cd "$(dirname "$EXE")"
export MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then exec mono Pos.exe; else exec xvfb-run -a mono Pos.exe; fi
