#!/usr/bin/env bash
# Builds and starts the site on http://127.0.0.1:8080/: the database (db.sh), fastcgi-mono-server4 on
# 127.0.0.1:9077 and nginx in front of it. "./start.sh stop" stops both servers.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
cd "$here"
mkdir -p .run
if [ -f .run/fastcgi.pid ]; then kill "$(cat .run/fastcgi.pid)" 2>/dev/null || true; rm -f .run/fastcgi.pid; fi
if [ -f .run/nginx.pid ]; then nginx -p "$here/" -c host/nginx.conf -s stop 2>/dev/null || true; fi
[ "${1:-}" != stop ] || exit 0
./db.sh
dotnet build src/Sample/Sample.csproj -nologo -v q
fastcgi-mono-server4 /applications=/:"$here/src/Sample" /socket=tcp:127.0.0.1:9077 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$here/" -c host/nginx.conf
for _ in $(seq 60); do
  curl -sf -o /dev/null http://127.0.0.1:8080/ && break
  sleep 1
done
echo "site: http://127.0.0.1:8080/"
