#!/usr/bin/env bash
# Starts the SQL Server stand-in: a PostgreSQL cluster on loopback (data in $SQLSTANDIN_DATA) and the TDS
# stand-in on 127.0.0.1:$SQLSTANDIN_PORT (14330), the address DBLibSettings.xml points at. stop.sh stops both.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
root="$(cd "$here/../.." && pwd)"
build="${BuildRoot:-$root/out/}"
data="${SQLSTANDIN_DATA:-${build}sqldata}"
port="${SQLSTANDIN_PORT:-14330}"
pgport="${SQLSTANDIN_PGPORT:-54330}"
pgbin="$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)"

as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }

mkdir -p "$data"
[ "$(id -u)" = 0 ] && chown postgres "$data"
if [ ! -f "$data/pg/PG_VERSION" ]; then
    as_pg "$pgbin/initdb" -A trust -U postgres -E UTF8 --locale=C.UTF-8 -D "$data/pg" >/dev/null
fi
if ! as_pg "$pgbin/pg_ctl" -D "$data/pg" status >/dev/null 2>&1; then
    as_pg "$pgbin/pg_ctl" -D "$data/pg" -l "$data/pg.log" -w \
        -o "-p $pgport -c listen_addresses=127.0.0.1 -k $data/pg" start >/dev/null
fi

dotnet build "$here/SqlServer.csproj" -p:BuildRoot="$build" -nologo >"$data/build.log" 2>&1 || { cat "$data/build.log" >&2; exit 1; }
if [ -f "$data/standin.pid" ] && kill -0 "$(cat "$data/standin.pid")" 2>/dev/null; then exit 0; fi
# The program makes the catalog database (DBLibSettings' Initial Catalog) itself: DBConfig's Save, offered at the
# first start. With SQLSTANDIN_INIT_CATALOG=1 (the tests) the stand-in makes it from the same script when missing.
init=()
[ -n "${SQLSTANDIN_INIT_CATALOG:-}" ] && init=(--init "Master_WELMERIO=$root/WELMERIO.SQL.Script/src/Scripts/CatalogMasterDBVer13.sql")
nohup dotnet "${build}sqlserver/SqlServerStandIn.dll" --port "$port" --user sa --password "welmerio-standin" \
    --pg "Host=127.0.0.1;Port=$pgport;Username=postgres;Database=postgres" "${init[@]}" >"$data/standin.log" 2>&1 &
echo $! >"$data/standin.pid"
for _ in $(seq 100); do
    grep -q "listening" "$data/standin.log" 2>/dev/null && exit 0
    kill -0 "$(cat "$data/standin.pid")" 2>/dev/null || break
    sleep 0.2
done
cat "$data/standin.log" >&2
exit 1
