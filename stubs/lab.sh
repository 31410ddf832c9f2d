#!/usr/bin/env bash
# The lab: runs CMD (as root) where the forms can be used without reaching any network.
# - starts Xvfb and sets DISPLAY where none is set;
# - a network namespace "ixsalab" with a veth pair: lab0 with 10.66.0.1/24 and the default
#   route, lab1 up with no IPv4 address, and lo up. The forms list exactly one card, and their
#   broadcasts to 255.255.255.255 stay inside the namespace, where the stand-ins listen;
# - builds ttyshim.so and preloads it, so that Mono's SerialPort can open a pseudo-terminal.
# What an earlier call set up is reused.
set -e
here=$(cd "$(dirname "$0")" && pwd)
ns=ixsalab

if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:66
    if [ ! -e /tmp/.X11-unix/X66 ]; then
        Xvfb :66 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
        for _ in $(seq 50); do [ -e /tmp/.X11-unix/X66 ] && break; sleep 0.1; done
    fi
fi

if ! ip netns list | grep -qw "$ns"; then
    ip netns add "$ns"
    ip -n "$ns" link add lab0 type veth peer name lab1
    ip -n "$ns" addr add 10.66.0.1/24 dev lab0
    ip -n "$ns" link set lab0 up
    ip -n "$ns" link set lab1 up
    ip -n "$ns" link set lo up
    ip -n "$ns" route add default dev lab0
fi

if [ ! -e "$here/ttyshim.so" ] || [ "$here/ttyshim.c" -nt "$here/ttyshim.so" ]; then
    gcc -shared -fPIC -O2 -o "$here/ttyshim.so" "$here/ttyshim.c" -ldl
fi

exec ip netns exec "$ns" env DISPLAY="$DISPLAY" LD_PRELOAD="$here/ttyshim.so" "$@"
