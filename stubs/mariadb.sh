#!/bin/sh
# Stand-in for SQL Server, which these machines lack: starts MariaDB (Debian's mariadb-server) on
# 127.0.0.1:3307 in MSSQL mode (it takes LINQ to SQL's [bracketed] T-SQL), root with no password, its data
# in run/mariadb and its log in run/mariadb.log; then drops and recreates the database dbo and loads the
# ASP.NET membership schema stand-in and VirtualRoomsDB's schema. Run again while the server runs, it only
# reloads the schema.
set -e
cd "$(dirname "$0")/.."
RUN="$PWD/run"
SQL="mariadb --protocol=tcp -h127.0.0.1 -P3307 -uroot"
mkdir -p "$RUN"
if ! $SQL -e 'SELECT 1' >/dev/null 2>&1; then
    [ -d "$RUN/mariadb" ] || mariadb-install-db --no-defaults --user=root --datadir="$RUN/mariadb" \
        --auth-root-authentication-method=normal >>"$RUN/mariadb.log" 2>&1
    nohup mariadbd --no-defaults --user=root --datadir="$RUN/mariadb" --socket="$RUN/mariadb.sock" \
        --pid-file="$RUN/mariadb.pid" --bind-address=127.0.0.1 --port=3307 --sql-mode=MSSQL \
        --character-set-server=utf8mb4 --log-error="$RUN/mariadb.log" >>"$RUN/mariadb.log" 2>&1 &
    for i in $(seq 60); do $SQL -e 'SELECT 1' >/dev/null 2>&1 && break; sleep 1; done
fi
$SQL -e 'DROP DATABASE IF EXISTS dbo; CREATE DATABASE dbo'
cat stubs/aspnet_membership.sql db/VirtualRoomsDB.sql | $SQL dbo
echo "SQL Server stand-in (MariaDB) ready on 127.0.0.1:3307, database dbo"
