#!/bin/bash
# Runs Mongaba only inside network namespaces of its own: the program broadcasts to
# 255.255.255.255, so it must never run in this machine's own network. Needs root.
#   ./lan.sh test     builds, then runs the tests in an isolated namespace (lo only)
#   ./lan.sh start N  starts simulated machine N (1..254) at 10.77.0.N on a shared bridge
set -e
cd "$(dirname "$0")"
export DOTNET_CLI_TELEMETRY_OPTOUT=1 DOTNET_NOLOGO=1

# Runs the command under an Xvfb of its own when no display is set (xvfb-run can miss the
# server's ready signal and wait forever).
display() {
    if [ -n "$DISPLAY" ]; then "$@"; return; fi
    local n=99 rc=0
    while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
    Xvfb ":$n" -screen 0 1024x768x24 -nolisten tcp >/dev/null 2>&1 &
    local xvfb=$!
    while [ ! -e "/tmp/.X11-unix/X$n" ]; do sleep 0.2; done
    DISPLAY=":$n" "$@" || rc=$?
    kill "$xvfb"
    return "$rc"
}

case "$1" in
test)
    # The restore needs the registry, so the build runs outside the namespace.
    dotnet build
    export -f display
    # Broadcasts follow the default route on lo: they loop back and go nowhere else. A PID namespace
    # of its own: the program ends when it sees another process named Mongaba. 127.0.0.2 stands for
    # another machine, with a name, since Mono's net.tcp looks a listening address up.
    hosts=$(mktemp)
    { cat /etc/hosts; echo "127.0.0.2 mongaba-outra"; } > "$hosts"
    # As the program runs: frmFileTransfer joins folder and name with a backslash.
    export hosts MONO_IOMAP=all
    unshare -n --pid --fork --mount-proc bash -c 'mount --bind "$hosts" /etc/hosts && ip link set lo up && ip route add default dev lo && display dotnet test --no-build' || rc=$?
    rm -f "$hosts"
    exit "${rc:-0}"
    ;;
start)
    N="$2"
    if ! [[ "$N" =~ ^[0-9]+$ ]] || [ "$N" -lt 1 ] || [ "$N" -gt 254 ]; then
        echo "usage: $0 start N (1..254)" >&2; exit 2
    fi
    [ -f src/bin/Debug/net48/Mongaba ] || dotnet build
    BR=mongaba-br HOST=mongaba-$N
    # One machine is set up at a time: they share the bridge.
    exec 9>/run/mongaba-lan.lock
    flock 9
    if ! ip netns list | grep -qw "$BR"; then
        ip netns add "$BR"
        ip -n "$BR" link add br0 type bridge
        ip -n "$BR" link set br0 up
    fi
    ip netns del "$HOST" 2>/dev/null || true
    ip -n "$BR" link del "veth$N" 2>/dev/null || true
    ip netns add "$HOST"
    ip -n "$BR" link add "veth$N" type veth peer name eth0 netns "$HOST"
    ip -n "$BR" link set "veth$N" master br0 up
    ip -n "$HOST" link set lo up
    ip -n "$HOST" addr add "10.77.0.$N/24" dev eth0
    ip -n "$HOST" link set eth0 up
    ip -n "$HOST" route add default dev eth0
    # The machine's name resolves to its own address, so Utilities.AvailableIps lists it.
    mkdir -p "/etc/netns/$HOST"
    printf '127.0.0.1 localhost\n10.77.0.%s %s\n' "$N" "$(hostname)" > "/etc/netns/$HOST/hosts"
    exec 9>&-
    # A PID namespace of its own: Program.Main ends when it sees another process named Mongaba.
    # MONO_IOMAP=all lets frmFileTransfer's backslash paths work.
    export MONO_IOMAP=all
    # src/bin/Debug/net48/Mongaba is Mono's runtime under the program's name (see src/Mongaba.csproj).
    display ip netns exec "$HOST" unshare --pid --fork --mount-proc src/bin/Debug/net48/Mongaba src/bin/Debug/net48/Mongaba.exe
    ;;
*)
    echo "usage: $0 test | start N" >&2; exit 2
    ;;
esac
