#!/usr/bin/env bash
# The lab: runs CMD (as root) where the forms can be used without reaching any network.
# - starts Xvfb and sets DISPLAY where none is set;
# - a network namespace "ixsalab" with lo up and one end of a veth pair, lab0, with 10.66.0.1/24
#   and the default route; the other end, lab1, is up with no IPv4 address in a namespace of its
#   own, "ixsalab-peer", so that it hands nothing back. The forms list exactly one card, and
#   their broadcasts to 255.255.255.255 stay in the namespace, where the stand-ins listen;
# - builds ttyshim.so and preloads it, so that Mono's SerialPort can open a pseudo-terminal.
# - sets MONO_THREADS_SUSPEND=hybrid where none is set: with Mono's preemptive suspend, aborting
#   the forms' busy sendThread crashes the runtime; hybrid suspend aborts it cleanly.
# What an earlier call set up is reused.
set -e
here=$(cd "$(dirname "$0")" && pwd)
ns=ixsalab

if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:66
    if ! pgrep -f "Xvfb :66" >/dev/null; then
        rm -f /tmp/.X11-unix/X66 /tmp/.X66-lock
        Xvfb :66 -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
        for _ in $(seq 50); do [ -e /tmp/.X11-unix/X66 ] && break; sleep 0.1; done
    fi
fi

if [ ! -e "/run/netns/$ns" ]; then
    ip netns add "$ns"
    ip netns add "$ns-peer"
    ip -n "$ns" link add lab0 type veth peer name lab1 netns "$ns-peer"
    ip -n "$ns" addr add 10.66.0.1/24 dev lab0
    ip -n "$ns" link set lab0 up
    ip -n "$ns-peer" link set lab1 up
    ip -n "$ns" link set lo up
    ip -n "$ns" route add default dev lab0
fi

if [ ! -e "$here/ttyshim.so" ] || [ "$here/ttyshim.c" -nt "$here/ttyshim.so" ]; then
    gcc -shared -fPIC -O2 -o "$here/ttyshim.so" "$here/ttyshim.c" -ldl
fi

exec ip netns exec "$ns" env DISPLAY="$DISPLAY" MONO_THREADS_SUSPEND="${MONO_THREADS_SUSPEND:-hybrid}" LD_PRELOAD="$here/ttyshim.so" "$@"
