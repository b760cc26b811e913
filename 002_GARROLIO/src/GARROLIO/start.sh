#!/usr/bin/env bash
# Starts PostgreSQL and the SQL Server stand-in, loads the GARROLIO schema (Database/garrolio.sql) into the database
# "garrolio" when it does not exist yet, builds GARROLIO and runs it under Mono.
# On the first start the connection dialog asks for the database: server 127.0.0.1, database garrolio, user sa; its
# "check connection" button saves it. Then sign in as admin, password admin.
# Without a display: xvfb-run -a bash start.sh
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../../.." && pwd)"
bash "$root/stubs/SqlServer/services.sh" start
export PGPASSWORD="${PGPASSWORD:-postgres}"
if ! psql -h 127.0.0.1 -p "${PGPORT:-5432}" -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'garrolio'" | grep -q 1; then
    dotnet "$root/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll" --load garrolio "$here/Database/garrolio.sql"
fi
dotnet build "$here/GARROLIO.csproj" -v q -nologo
cd "$here/bin/Debug"
MONO_IOMAP=all exec mono GARROLIO.exe
