#!/usr/bin/env bash
# Stand-in database creation: the Oracle server is replaced by an SQLite file (see
# stubs/Oracle.DataAccess). Usage: db.sh APPDIR — creates APPDIR/DB/H0807MTA.db from
# APPDIR/DB/H0807MTA.sql with Debian's sqlite3 when the .db does not exist yet.
set -euo pipefail
db="$1/DB/H0807MTA.db"
if [ ! -e "$db" ]; then
    sqlite3 "$db" < "$1/DB/H0807MTA.sql" || { rm -f "$db"; exit 1; }
fi
