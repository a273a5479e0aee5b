#!/usr/bin/env bash
# Installs (when missing) and starts the local MariaDB, creates the application user and every
# database from the schema files that ship with the model parts: <part>/sql/<database>.sql.
set -euo pipefail
cd "$(dirname "$0")/.."
if ! command -v mariadbd >/dev/null 2>&1 && ! command -v mysqld >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mariadb-server >/dev/null
fi
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (mysqld_safe --user=mysql >/dev/null 2>&1 &)
  for _ in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE USER IF NOT EXISTS 'idapp'@'localhost' IDENTIFIED BY 'idapp';
          CREATE USER IF NOT EXISTS 'idapp'@'127.0.0.1' IDENTIFIED BY 'idapp';"
for f in $(ls */sql/*.sql 2>/dev/null); do
  db=$(basename "$f" .sql)
  if [ $# -gt 0 ] && [[ " $* " != *" $db "* ]]; then continue; fi
  mysql -e "DROP DATABASE IF EXISTS \`$db\`; CREATE DATABASE \`$db\` CHARACTER SET utf8mb4;
            GRANT ALL ON \`$db\`.* TO 'idapp'@'localhost'; GRANT ALL ON \`$db\`.* TO 'idapp'@'127.0.0.1';"
  mysql "$db" < "$f"
done
