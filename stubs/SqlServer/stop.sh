#!/usr/bin/env bash
# Stops the SQL Server stand-in and its PostgreSQL cluster started by start.sh (same settings).
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
build="${BuildRoot:-$root/out/}"
data="${SQLSTANDIN_DATA:-${build}sqldata}"
pgbin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"
if [ -f "$data/standin.pid" ]; then kill "$(cat "$data/standin.pid")" 2>/dev/null; rm -f "$data/standin.pid"; fi
if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$pgbin/pg_ctl" -D "$data/pg" -m fast stop >/dev/null 2>&1
else "$pgbin/pg_ctl" -D "$data/pg" -m fast stop >/dev/null 2>&1; fi
exit 0
