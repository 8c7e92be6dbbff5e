#!/usr/bin/env bash
# Starts the project's PostgreSQL cluster on 127.0.0.1:54329 (created on first use under /tmp) and creates
# the database DevelopmentDB with the schema of src/Core/DevelopmentDB.sql, unless it exists already.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
port=54329
data=/tmp/DevelopmentDB-postgres
bin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -n 1)
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
if [ ! -f "$data/PG_VERSION" ]; then
  mkdir -p "$data"
  [ "$(id -u)" != 0 ] || chown postgres "$data"
  as_postgres "$bin/initdb" -D "$data" -U postgres -A trust >/dev/null
fi
if ! as_postgres "$bin/pg_ctl" -D "$data" status >/dev/null 2>&1; then
  as_postgres "$bin/pg_ctl" -D "$data" -l "$data/server.log" -w -o "-h 127.0.0.1 -p $port -k /tmp" start >/dev/null
fi
if [ -z "$(psql -h 127.0.0.1 -p $port -U postgres -tAc "SELECT 1 FROM pg_database WHERE datname = 'DevelopmentDB'")" ]; then
  psql -h 127.0.0.1 -p $port -U postgres -q -c 'CREATE DATABASE "DevelopmentDB"'
  psql -h 127.0.0.1 -p $port -U postgres -q -v ON_ERROR_STOP=1 -d DevelopmentDB -f "$here/src/Core/DevelopmentDB.sql"
fi
