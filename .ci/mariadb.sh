#!/bin/bash
# Starts the local MariaDB server and makes the database and user that SqlMysql's test uses.
set -e
if ! mysqladmin ping --silent 2>/dev/null; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld 2>/dev/null || true
  (mysqld_safe --user=mysql >/dev/null 2>&1 &)
  for i in $(seq 1 60); do mysqladmin ping --silent 2>/dev/null && break; sleep 1; done
fi
mysql -uroot <<'SQL'
-- MariaDB 10.10+ lists collations with no id, which Connector/NET 6.9 cannot read.
SET GLOBAL old_mode = CONCAT_WS(',', NULLIF(@@global.old_mode, ''), 'NO_NULL_COLLATION_IDS');
CREATE DATABASE IF NOT EXISTS calmerex_test;
CREATE USER IF NOT EXISTS 'calmerex'@'localhost' IDENTIFIED BY 'calmerex';
CREATE USER IF NOT EXISTS 'calmerex'@'127.0.0.1' IDENTIFIED BY 'calmerex';
GRANT ALL ON calmerex_test.* TO 'calmerex'@'localhost';
GRANT ALL ON calmerex_test.* TO 'calmerex'@'127.0.0.1';
SQL
