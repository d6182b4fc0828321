#!/bin/sh
# Stand-in for the packaging tool's build script (a host program that can't be had here).
# Arguments: the project folder, then the tool's folder. It lists the executable sections
# ([name.exe] or [name.dat]) found in the project folder's files instead of building them, and
# fails, as a build does, when the project folder is missing.
[ -d "$1" ] || { echo "Project folder not found: $1"; exit 1; }
grep -h -i -o '^\[[^]]*\.\(exe\|dat\)\]' "$1"/* 2>/dev/null
echo "Build finished"
exit 0
