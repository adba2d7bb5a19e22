#!/usr/bin/env bash
# Stand-in for SQL Server Express: starts a private PostgreSQL (own data folder, localhost:5433
# only, run as the postgres user since PostgreSQL refuses root) and (re)creates the database
# northwnd from src/northwnd.sql. src/App.config points the DataContext at it.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
data=/tmp/northwnd-pgdata
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" = 0 ] && chown postgres: "$data"
  as_postgres "$bin/initdb" -D "$data" -U postgres -A trust >/dev/null
fi
as_postgres "$bin/pg_ctl" status -D "$data" >/dev/null ||
  as_postgres "$bin/pg_ctl" start -w -D "$data" -l "$data/server.log" \
    -o "-p 5433 -c listen_addresses=localhost -k /tmp"
psql=(as_postgres env PGOPTIONS=--client-min-messages=warning psql -X -q -h localhost -p 5433 -U postgres -v ON_ERROR_STOP=1)
"${psql[@]}" -c 'DROP DATABASE IF EXISTS northwnd WITH (FORCE)' -c 'CREATE DATABASE northwnd'
"${psql[@]}" -d northwnd < "$top/src/northwnd.sql"
