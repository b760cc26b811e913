#!/bin/bash
# Stand-in for the member service: starts and stops stubs/MemberService (MemberService.exe under Mono) on 127.0.0.1.
#   service.sh start    builds it and starts it when its port does not answer yet
#   service.sh stop     ends the one that start started
# Settings: MEMBER_PORT (18080) and MEMBER_KEY (standin-open-key), which must match the POS database's SYSTEM_PARAM
# rows (Sale/Database/pos.sql); MEMBER_FILE (members.json beside MemberService.exe). Log in /tmp/memberservice/.
set -u
HERE="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
PORT="${MEMBER_PORT:-18080}"
RUN=/tmp/memberservice
mkdir -p "$RUN"

port_open() {
    (exec 3<>"/dev/tcp/127.0.0.1/$PORT") 2>/dev/null
}

case "${1:-}" in
    start)
        port_open && { echo "port $PORT already answers"; exit 0; }
        dotnet build "$HERE/MemberService.csproj" -nologo -v q >"$RUN/build.log" 2>&1 || { cat "$RUN/build.log" >&2; exit 1; }
        nohup mono "$HERE/bin/Debug/MemberService.exe" --port "$PORT" --key "${MEMBER_KEY:-standin-open-key}" \
            --file "${MEMBER_FILE:-$HERE/bin/Debug/members.json}" >"$RUN/service-$PORT.log" 2>&1 &
        echo $! >"$RUN/service-$PORT.pid"
        for _ in $(seq 1 60); do
            port_open && { echo "member service on 127.0.0.1:$PORT"; exit 0; }
            sleep 0.5
        done
        echo "the member service did not start:" >&2; cat "$RUN/service-$PORT.log" >&2; exit 1
        ;;
    stop)
        [ -f "$RUN/service-$PORT.pid" ] && kill "$(cat "$RUN/service-$PORT.pid")" 2>/dev/null
        rm -f "$RUN/service-$PORT.pid"
        ;;
    *) echo "usage: $0 start|stop" >&2; exit 2 ;;
esac
