#!/usr/bin/env bash
# Starts PostgreSQL 15 when it is down, creates the role and database when they are missing,
# then loads the schema and the seed data (running it again resets the data).
set -euo pipefail
cd "$(dirname "$0")"
pg_lsclusters -h | grep -q '^15 main .* online' || pg_ctlcluster 15 main start
for i in $(seq 1 30); do pg_isready -q && break; sleep 1; done
psql_as_postgres() { runuser -u postgres -- psql -v ON_ERROR_STOP=1 -qtA "$@"; }
[ "$(psql_as_postgres -c "SELECT 1 FROM pg_roles WHERE rolname = 'ixlelin'")" = 1 ] ||
	psql_as_postgres -c "CREATE ROLE ixlelin LOGIN PASSWORD 'ixlelin'"
[ "$(psql_as_postgres -c "SELECT 1 FROM pg_database WHERE datname = 'ixlelin'")" = 1 ] ||
	psql_as_postgres -c "CREATE DATABASE ixlelin OWNER ixlelin"
PGPASSWORD=ixlelin psql -h 127.0.0.1 -U ixlelin -d ixlelin -v ON_ERROR_STOP=1 -q -f schema.sql -f seed.sql
echo "database ixlelin loaded"
