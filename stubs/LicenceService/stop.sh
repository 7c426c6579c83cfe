#!/usr/bin/env bash
# Stops the licence service stand-in started by start.sh (same BuildRoot).
here="$(cd "$(dirname "$0")" && pwd)"
build="${BuildRoot:-$(cd "$here/../.." && pwd)/out/}"
if [ -f "${build}licenceservice.pid" ]; then kill "$(cat "${build}licenceservice.pid")" 2>/dev/null; rm -f "${build}licenceservice.pid"; fi
exit 0
