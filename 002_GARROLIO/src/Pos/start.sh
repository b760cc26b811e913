#!/usr/bin/env bash
# Starts PostgreSQL, the SQL Server stand-in and the member service stand-in (stubs/MemberService), loads the POS
# schema and sample store (Sale/Database/pos.sql) into the database "pos" when it does not exist yet, builds Pos and
# runs it under Mono: the sale screen of store S001 (pos.ini beside Pos.exe).
# Without a display: xvfb-run -a bash start.sh
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../../.." && pwd)"
bash "$root/stubs/SqlServer/services.sh" start
bash "$root/stubs/MemberService/service.sh" start
export PGPASSWORD="${PGPASSWORD:-postgres}"
if ! psql -h 127.0.0.1 -p "${PGPORT:-5432}" -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'pos'" | grep -q 1; then
    dotnet "$root/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll" --load pos "$root/002_GARROLIO/src/Sale/Database/pos.sql"
fi
dotnet build "$here/Pos.csproj" -v q -nologo
cd "$here/bin/Debug"
MONO_IOMAP=all exec mono Pos.exe
