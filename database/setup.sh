#!/usr/bin/env bash
# Creates the MariaDB database and the program's login, then loads every table, every procedure
# file and the seed data. Safe to run again. Run as a user the local server lets in as root
# (socket authentication), or set MYSQL_ROOT to the client command to use.
set -euo pipefail
cd "$(dirname "$0")"
DB=${DB_NAME:-synonor}
DB_USER=${DB_USER:-synonor}
DB_PASSWORD=${DB_PASSWORD:-synonor}
ROOT=${MYSQL_ROOT:-mariadb -uroot}
$ROOT <<SQL
CREATE DATABASE IF NOT EXISTS \`$DB\` CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS '$DB_USER'@'localhost' IDENTIFIED BY '$DB_PASSWORD';
CREATE USER IF NOT EXISTS '$DB_USER'@'127.0.0.1' IDENTIFIED BY '$DB_PASSWORD';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$DB_USER'@'localhost';
GRANT ALL PRIVILEGES ON \`$DB\`.* TO '$DB_USER'@'127.0.0.1';
FLUSH PRIVILEGES;
SQL
for f in tables/*.sql procedures/*.sql seed.sql; do
    [ -f "$f" ] || continue
    $ROOT "$DB" < "$f" || { echo "database/setup.sh: $f failed" >&2; exit 1; }
done
echo "database $DB ready"
