#!/usr/bin/env bash
# Starts PostgreSQL, the SQL Server stand-in and the member service stand-in (stubs/MemberService), loads the POS
# schema and sample store (Sale/Database/pos.sql) into the database "pos" when it does not exist yet, builds Pos and
# runs it under Mono: the sale screen of store S001 (pos.ini beside Pos.exe). The scale and dispenser stand-ins
# (stubs/Scale, stubs/Dispenser) start on the ports that pos.ini names ([Config] PortName host:port, [System]
# blankingPort) when nothing answers there; they keep running after the POS, with their logs in /tmp/Scale-PORT.log
# and /tmp/Dispenser-PORT.log.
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
dotnet build "$root/stubs/Scale/Scale.csproj" -v q -nologo
dotnet build "$root/stubs/Dispenser/Dispenser.csproj" -v q -nologo
cd "$here/bin/Debug"
scale_port=$(grep -m1 -E '^PortName=.+:' pos.ini | cut -d: -f2 | tr -d '\r' || true)
dispenser_port=$(grep -m1 '^blankingPort=' pos.ini | cut -d= -f2 | tr -d '\r' || true)
for stub in "Scale $scale_port" "Dispenser $dispenser_port"; do
    set -- $stub
    if [ -n "${2:-}" ] && ! (exec 3<>"/dev/tcp/127.0.0.1/$2") 2>/dev/null; then
        nohup mono "$root/stubs/$1/bin/Debug/$1.exe" --port "$2" >"/tmp/$1-$2.log" 2>&1 &
    fi
done
MONO_IOMAP=all exec mono Pos.exe
