#!/bin/bash
# Stand-in for the Access databases: installs PostgreSQL and its ODBC driver, registers the driver
# under the name the program asks for, "Microsoft Access Driver (*.mdb)", and loads schema.sql into
# the database "calmerex". The program then needs PGHOST and PGDATABASE in its environment (env.sh).
set -e
cd "$(dirname "$0")"
need=""
for p in postgresql odbc-postgresql unixodbc; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
ver=$(ls /usr/lib/postgresql | sort -n | tail -1)
pg_lsclusters -h | grep -q "^$ver main" || pg_createcluster "$ver" main >/dev/null
pg_ctlcluster "$ver" main start 2>/dev/null || true
user=$(id -un)
su postgres -c "psql -qtc \"SELECT 1 FROM pg_roles WHERE rolname='$user'\"" | grep -q 1 || su postgres -c "createuser -s $user"
psql -d postgres -qtc "SELECT 1 FROM pg_database WHERE datname='calmerex'" | grep -q 1 || createdb calmerex
psql -q -d calmerex -v ON_ERROR_STOP=1 -f schema.sql
driver=$(find /usr/lib -name psqlodbcw.so | head -1)
if ! grep -q '^\[Microsoft Access Driver (\*.mdb)\]' /etc/odbcinst.ini 2>/dev/null; then
  printf '\n[Microsoft Access Driver (*.mdb)]\nDescription=PostgreSQL standing in for the Access engine\nDriver=%s\n' "$driver" >> /etc/odbcinst.ini
fi
