#!/bin/bash
# Installs Mono and PostgreSQL when missing, starts PostgreSQL, creates role and database geo, loads the schema.
set -e
cd "$(dirname "$0")"
PKGS="mono-devel libmono-system-servicemodel-web4.0-cil postgresql"
if ! dpkg -s $PKGS >/dev/null 2>&1; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $PKGS
fi
service postgresql start
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname = 'geo'")" = 1 ] || sql "CREATE ROLE geo LOGIN PASSWORD 'geo'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname = 'geo'")" = 1 ] || sql "CREATE DATABASE geo OWNER geo"
PGPASSWORD=geo psql -q -h localhost -U geo -d geo -f schema.sql
