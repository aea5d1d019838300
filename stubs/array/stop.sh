#!/bin/sh
# Stops the storage-array stand-in started by start.sh (its state stays in $ALVIVIA_ARRAY_DIR).
DIR="${ALVIVIA_ARRAY_DIR:-$HOME/.alvivia-array}"
[ -f "$DIR/server.pid" ] && kill "$(cat "$DIR/server.pid")" 2>/dev/null && echo "array stand-in stopped"
rm -f "$DIR/server.pid"
