# Sourced by start.sh and run-tests.sh: builds the native stand-ins, starts the serial device
# stand-in and sets the environment that Mono needs to use them. The device stops when the
# sourcing script exits.
stubs=$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)
mkdir -p "$stubs/build"
gcc -shared -fPIC -O2 -o "$stubs/build/libuser32.so" "$stubs/user32.c"
gcc -shared -fPIC -O2 -o "$stubs/build/libmodemlines.so" "$stubs/modemlines.c" -ldl

# Serial device stand-in: a pseudo-terminal linked under a serial-port name, whose far end is a
# loopback plug: socat's PIPE sends back whatever the terminal writes.
export TERMINAL_PORT=${TERMINAL_PORT:-/dev/ttyUSB9}
socat "PTY,link=$TERMINAL_PORT,raw,echo=0" PIPE &
device_pid=$!
trap 'kill $device_pid 2>/dev/null' EXIT
for i in $(seq 50); do [ -e "$TERMINAL_PORT" ] && break; sleep 0.1; done

export LD_PRELOAD="$stubs/build/libmodemlines.so${LD_PRELOAD:+:$LD_PRELOAD}"
export LD_LIBRARY_PATH="$stubs/build${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
# The program builds its settings paths with a backslash.
export MONO_IOMAP=all
