#!/bin/sh
# Starts the program as a user does: src/bin/Debug/WelraTia.exe (built by the README's build command)
# under Mono, on the X display in DISPLAY, or on a fresh Xvfb screen when there is none.
# Arguments pass through: a file to load at start (.bgs state, .bgvx profile, .bgkr karaoke profile).
BIN="$(cd "$(dirname "$0")" && pwd)/src/bin/Debug"
# The program changes its working folder before it loads the file, so a relative path is made whole.
[ -f "$1" ] && { F="$(realpath "$1")"; shift; set -- "$F" "$@"; }

# Stand-in boards (started in the background) and LD_PRELOAD go here, before the program starts.

if [ -n "$DISPLAY" ]; then
    mono "$BIN/WelraTia.exe" "$@"
else
    xvfb-run -a -s "-screen 0 1920x1200x24" mono "$BIN/WelraTia.exe" "$@"
fi
