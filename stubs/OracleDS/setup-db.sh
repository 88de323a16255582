#!/usr/bin/env bash
# Sets up the local PostgreSQL server that the OracleDS stand-in connects to: starts Debian's
# cluster if it is down and creates, if missing, the login role demo_user (password demo_password)
# and the database XE owned by it. Debian's own pg_hba.conf already asks for a password on
# localhost. Installs nothing; rerunnable.
set -e
pg_lsclusters --no-header | while read -r version cluster port status rest; do
	[ "$status" = online ] || pg_ctlcluster "$version" "$cluster" start
done
runuser -u postgres -- psql -v ON_ERROR_STOP=1 -q -v password=demo_password <<'SQL'
SELECT format('CREATE ROLE demo_user LOGIN PASSWORD %L', :'password')
	WHERE NOT EXISTS (SELECT FROM pg_roles WHERE rolname = 'demo_user') \gexec
SELECT 'CREATE DATABASE "XE" OWNER demo_user'
	WHERE NOT EXISTS (SELECT FROM pg_database WHERE datname = 'XE') \gexec
SQL
