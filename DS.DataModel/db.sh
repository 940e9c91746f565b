#!/usr/bin/env bash
# Makes sure PostgreSQL runs on this machine, with the role ds and each database named in the
# arguments (default: ds) holding the schema of src/DSEModel.sql. Safe to run again.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
if ! command -v pg_lsclusters >/dev/null; then
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
read -r version cluster < <(pg_lsclusters -h | head -n 1 | awk '{print $1, $2}')
pg_ctlcluster "$version" "$cluster" status >/dev/null 2>&1 || pg_ctlcluster "$version" "$cluster" start
as_postgres() { (cd / && runuser -u postgres -- "$@"); }
as_postgres psql -qtAc "SELECT 1 FROM pg_roles WHERE rolname = 'ds'" | grep -q 1 \
  || as_postgres psql -qc "CREATE ROLE ds LOGIN PASSWORD 'ds'"
for db in "${@:-ds}"; do
  as_postgres psql -qtAc "SELECT 1 FROM pg_database WHERE datname = '$db'" | grep -q 1 \
    || as_postgres createdb -O ds "$db"
  PGPASSWORD=ds PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U ds -d "$db" -q -v ON_ERROR_STOP=1 -f "$here/src/DSEModel.sql"
done
