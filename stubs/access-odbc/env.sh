# The connection the ODBC stand-in uses: the local PostgreSQL socket and the database setup.sh loads.
export PGHOST=/var/run/postgresql PGDATABASE=calmerex
