#!/usr/bin/env bash
# Stand-in's launcher: builds ptyshim.so from ptyshim.c when needed and runs the command given
# with it loaded, so that Mono's SerialPort opens socat's ptys.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$stubs/bin"
if [ ! "$stubs/bin/ptyshim.so" -nt "$stubs/ptyshim.c" ]; then
    gcc -shared -fPIC -O2 -o "$stubs/bin/ptyshim.so" "$stubs/ptyshim.c" -ldl
fi
LD_PRELOAD="$stubs/bin/ptyshim.so${LD_PRELOAD:+:$LD_PRELOAD}" exec "$@"
