#!/bin/sh
# Starts the program as a user does: src/bin/Debug/WelraTia.exe (built by the README's build command)
# under Mono, on the X display in DISPLAY, or on a fresh Xvfb screen when there is none.
# Arguments pass through: a file to load at start (.bgs state, .bgvx profile, .bgkr karaoke profile).
BIN="$(cd "$(dirname "$0")" && pwd)/src/bin/Debug"
# The program changes its working folder before it loads the file, so a relative path is made whole.
[ -f "$1" ] && { F="$(realpath "$1")"; shift; set -- "$F" "$@"; }

# The stand-in boards of stubs/ (see README.md) run in the background while the program runs, with their logs
# beside the program; LD_PRELOAD lets Mono's SerialPort open the serial boards' pseudo-terminals.
"$BIN/armboard" /dev/ttyUSB7 2>"$BIN/armboard.log" & BOARDS="$!"
"$BIN/melvibexboard" /dev/ttyUSB8 2>"$BIN/melvibex.log" & BOARDS="$BOARDS $!"
"$BIN/melvibexcevaboard" /dev/ttyUSB9 2>"$BIN/ceva.log" & BOARDS="$BOARDS $!"
"$BIN/j6board" 2>"$BIN/j6board.log" & BOARDS="$BOARDS $!"
trap 'kill $BOARDS 2>/dev/null' EXIT
export LD_PRELOAD="$BIN/libptypreload.so"

if [ -n "$DISPLAY" ]; then
    mono "$BIN/WelraTia.exe" "$@"
else
    xvfb-run -a -s "-screen 0 1920x1200x24" mono "$BIN/WelraTia.exe" "$@"
fi
