#!/bin/bash
# Stand-in for SQL Server: starts and stops PostgreSQL 15 and the TDS stand-in on 127.0.0.1:1433.
#   services.sh start    PostgreSQL on 127.0.0.1:5432 (user postgres, password postgres), then the stand-in
#   services.sh stop     ends both
#   services.sh status
# Settings: SQLSTANDIN_PORT (1433), PGPORT (5432), PGPASSWORD (postgres). Logs go to /tmp/sqlstandin/.
set -u
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PORT="${SQLSTANDIN_PORT:-1433}"
PGPORT="${PGPORT:-5432}"
PGPASS="${PGPASSWORD:-postgres}"
RUN=/tmp/sqlstandin
PGDATA_OWN="$RUN/pgdata"
PGBIN="$(ls -d /usr/lib/postgresql/*/bin 2>/dev/null | sort -V | tail -1)"
DLL="$HERE/bin/Release/net10.0/SqlServer.dll"
mkdir -p "$RUN"

port_open() {
    (exec 3<>"/dev/tcp/127.0.0.1/$1") 2>/dev/null
}

wait_port() {
    for _ in $(seq 1 120); do
        port_open "$1" && return 0
        sleep 0.5
    done
    return 1
}

as_postgres() {
    if [ "$(id -u)" = 0 ]; then su postgres -s /bin/bash -c "$1"; else bash -c "$1"; fi
}

start_pg() {
    if port_open "$PGPORT"; then
        return 0
    fi
    if [ -z "$PGBIN" ]; then
        echo "PostgreSQL is not installed (apt-get install -y postgresql)" >&2
        return 1
    fi
    if command -v pg_ctlcluster >/dev/null && [ -d /etc/postgresql ] && pg_lsclusters -h 2>/dev/null | grep -q "^[0-9]* *main *$PGPORT "; then
        local ver
        ver="$(pg_lsclusters -h | awk -v p="$PGPORT" '$2 == "main" && $3 == p { print $1; exit }')"
        # Every test database keeps its own pooled connections: more than the default 100.
        pg_conftool "$ver" main set max_connections 300
        pg_ctlcluster "$ver" main start || return 1
    else
        if [ ! -f "$PGDATA_OWN/PG_VERSION" ]; then
            mkdir -p "$PGDATA_OWN" && chown -R postgres "$RUN" 2>/dev/null
            as_postgres "'$PGBIN/initdb' -D '$PGDATA_OWN' -U postgres -E UTF8 --locale=C.UTF-8 -A trust" >"$RUN/initdb.log" 2>&1 || { cat "$RUN/initdb.log" >&2; return 1; }
        fi
        as_postgres "'$PGBIN/pg_ctl' -D '$PGDATA_OWN' -l '$RUN/postgres.log' -o \"-p $PGPORT -k /tmp -c listen_addresses=127.0.0.1 -c max_connections=300\" -w start" >/dev/null || return 1
    fi
    wait_port "$PGPORT" || { echo "PostgreSQL did not start" >&2; return 1; }
    as_postgres "psql -w -q -h 127.0.0.1 -p $PGPORT -U postgres -d postgres -c \"ALTER USER postgres PASSWORD '$PGPASS'\"" >/dev/null 2>&1 \
        || as_postgres "psql -w -q -p $PGPORT -d postgres -c \"ALTER USER postgres PASSWORD '$PGPASS'\"" >/dev/null
}

start_standin() {
    if port_open "$PORT"; then
        echo "port $PORT already answers"
        return 0
    fi
    dotnet build "$HERE/SqlServer.csproj" -c Release -nologo -v q >"$RUN/build.log" 2>&1 || { cat "$RUN/build.log" >&2; return 1; }
    PGSTANDIN="Host=127.0.0.1;Port=$PGPORT;Username=postgres;Password=$PGPASS" \
        nohup dotnet "$DLL" --port "$PORT" >"$RUN/standin-$PORT.log" 2>&1 &
    echo $! >"$RUN/standin-$PORT.pid"
    wait_port "$PORT" || { echo "the stand-in did not start:" >&2; cat "$RUN/standin-$PORT.log" >&2; return 1; }
    echo "SQL Server stand-in on 127.0.0.1:$PORT (PostgreSQL on 127.0.0.1:$PGPORT)"
}

stop_all() {
    if [ -f "$RUN/standin-$PORT.pid" ]; then
        kill "$(cat "$RUN/standin-$PORT.pid")" 2>/dev/null
        rm -f "$RUN/standin-$PORT.pid"
    fi
    if [ -f "$PGDATA_OWN/postmaster.pid" ]; then
        as_postgres "'$PGBIN/pg_ctl' -D '$PGDATA_OWN' -m fast -w stop" >/dev/null 2>&1
    elif command -v pg_ctlcluster >/dev/null && pg_lsclusters -h 2>/dev/null | grep -q "^[0-9]* *main *$PGPORT *online"; then
        pg_ctlcluster "$(pg_lsclusters -h | awk -v p="$PGPORT" '$2 == "main" && $3 == p { print $1; exit }')" main stop
    fi
}

case "${1:-}" in
    start) start_pg && start_standin ;;
    stop) stop_all ;;
    status)
        port_open "$PGPORT" && echo "PostgreSQL: up on $PGPORT" || echo "PostgreSQL: down"
        port_open "$PORT" && echo "stand-in: up on $PORT" || echo "stand-in: down"
        ;;
    *) echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
