#!/usr/bin/env bash
# Stand-in for the serial line and the field device (not the program's code): builds the
# LD_PRELOAD library that lets Mono open a pseudo-terminal, links a socat pty pair with the
# program's end at $STAND_IN_PORT (default /dev/ttyUSB0, so the serial page's scan lists it) and
# starts the device stand-in (device.py) at the other end. Both keep running in the background.
# Start the program with LD_PRELOAD=<this folder>/ptyioctl.so to open the port.
set -e
here=$(cd "$(dirname "$0")" && pwd)
port=${STAND_IN_PORT:-/dev/ttyUSB0}
device_end=${STAND_IN_DEVICE_END:-/tmp/rtu-device-end}
gcc -shared -fPIC -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl
pkill -f "link=$port," || true
pkill -f "device.py $device_end" || true
rm -f "$port" "$device_end"
nohup socat "pty,raw,echo=0,link=$port" "pty,raw,echo=0,link=$device_end" >/dev/null 2>&1 &
for i in $(seq 50); do [ -e "$port" ] && [ -e "$device_end" ] && break; sleep 0.1; done
nohup python3 "$here/device.py" "$device_end" >/dev/null 2>&1 &
echo "port $port; device stand-in at $device_end; LD_PRELOAD=$here/ptyioctl.so"
