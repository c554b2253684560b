#!/bin/bash
# Stand-in for the 3D-model web service: points its host name at this machine (/etc/hosts), makes
# a local certificate authority and a certificate for that name, makes both the system and Mono
# trust it, and starts server.py on port 443. No request leaves the machine. env.sh puts the
# stand-in opener (bin/xdg-open) first on the PATH.
set -e
cd "$(dirname "$0")"
host=webapi.partcommunity.com
grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
mkdir -p run
if [ ! -f run/server.crt ]; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=CalmeRex stand-in CA" -keyout run/ca.key -out run/ca.crt 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=$host" -keyout run/server.key -out run/server.csr 2>/dev/null
  printf "subjectAltName=DNS:%s\n" "$host" > run/san.ext
  openssl x509 -req -in run/server.csr -CA run/ca.crt -CAkey run/ca.key -CAcreateserial -days 3650 -extfile run/san.ext -out run/server.crt 2>/dev/null
fi
cp run/ca.crt /usr/local/share/ca-certificates/calmerex-webapi.crt
update-ca-certificates >/dev/null 2>&1
cert-sync --quiet /etc/ssl/certs/ca-certificates.crt >/dev/null 2>&1 || cert-sync /etc/ssl/certs/ca-certificates.crt >/dev/null
if ! (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null; then
  nohup /usr/bin/python3 server.py 443 >run/server.log 2>&1 &
  for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/443) 2>/dev/null && break; sleep 0.1; done
fi
