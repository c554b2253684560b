#!/bin/bash
# Sets up the stand-in for the 3D-model web service (server.py): the service's host name points at
# this machine (/etc/hosts), a local CA signs the server's certificate and is added to the system's
# and Mono's trusted certificates, and the server is (re)started on 127.0.0.1:443. No request
# leaves the machine.
set -e
cd "$(dirname "$0")"
host=webapi.partcommunity.com
grep -q "[[:space:]]$host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
if [ ! -f certs/server.pem ]; then
  mkdir -p certs
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CalmeRex web service stand-in CA" -keyout certs/ca.key -out certs/ca.crt 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=$host" -keyout certs/server.key -out certs/server.csr 2>/dev/null
  echo "subjectAltName=DNS:$host" > certs/san.ext
  openssl x509 -req -in certs/server.csr -CA certs/ca.crt -CAkey certs/ca.key -CAcreateserial -days 3650 -extfile certs/san.ext -out certs/server.crt 2>/dev/null
  cat certs/server.crt certs/server.key > certs/server.pem
fi
cp certs/ca.crt /usr/local/share/ca-certificates/calmerex-webapi.crt
update-ca-certificates >/dev/null 2>&1
cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1
pkill -f "webapi/server.py" || true
setsid python3 "$PWD/server.py" > server.log 2>&1 < /dev/null &
for i in $(seq 1 20); do
  curl -sf -o /dev/null "https://$host/cadqualifier.asp" && exit 0
  sleep 0.5
done
echo "the web service stand-in did not start" >&2; exit 1
