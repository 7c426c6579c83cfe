#!/usr/bin/env bash
# Starts the licence service stand-in on 127.0.0.1:$LICENCE_PORT (14331), the ServiceURL in Activator/App.config.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
build="${BuildRoot:-$root/out/}"
port="${LICENCE_PORT:-14331}"
dotnet build "$here/LicenceService.csproj" -p:BuildRoot="$build" -nologo -v q >/dev/null
nohup dotnet "${build}licenceservice/LicenceServiceStandIn.dll" --port "$port" >"${build}licenceservice.log" 2>&1 &
echo $! >"${build}licenceservice.pid"
