#!/usr/bin/env bash
# Starts this machine's PostgreSQL and creates the word-similarity database (role, database, empty tables)
# that App.config's "v8i" connection string names. Run as root; safe to run again.
set -euo pipefail
cd "$(dirname "$0")"
cluster=$(pg_lsclusters -h | head -n 1)
pg_ctlcluster $(echo "$cluster" | awk '{print $1, $2}') start 2>/dev/null || true
as_postgres() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*"; }
as_postgres "-tc \"SELECT 1 FROM pg_roles WHERE rolname = 'xmlsimilarity'\"" | grep -q 1 ||
	as_postgres "-c \"CREATE ROLE xmlsimilarity LOGIN PASSWORD 'xmlsimilarity'\""
as_postgres "-tc \"SELECT 1 FROM pg_database WHERE datname = 'xmlsimilarity'\"" | grep -q 1 ||
	as_postgres "-c \"CREATE DATABASE xmlsimilarity OWNER xmlsimilarity\""
PGOPTIONS=--client-min-messages=warning PGPASSWORD=xmlsimilarity psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U xmlsimilarity -d xmlsimilarity -f word_similarity.sql
