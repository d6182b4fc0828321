#!/bin/sh
# Stand-in for the packaging tool's build script (a host program that can't be had here).
# Arguments: the project folder, then the tool's folder. It lists the executable sections
# ([name.exe] or [name.dat]) found in the project folder's files instead of building them.
project="$1"
echo "Building package in $project with ${2:-the default tool}"
grep -h -i -o '^\[[^]]*\.\(exe\|dat\)\]' "$project"/* 2>/dev/null
echo "Build finished"
exit 0
