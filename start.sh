#!/usr/bin/env bash
# Installs what is missing, loads the database, builds the panel into site/bin and serves it
# with fastcgi-mono-server4 behind nginx on 127.0.0.1:8080.
set -euo pipefail
cd "$(dirname "$0")"
bash setup.sh mono-fastcgi-server4 nginx-light
dotnet build src/UID08028B.csproj -c Release -o site/bin
[ -f /tmp/uid08028b-fastcgi.pid ] && kill "$(cat /tmp/uid08028b-fastcgi.pid)" 2>/dev/null || true
[ -f /tmp/uid08028b-nginx.pid ] && kill "$(cat /tmp/uid08028b-nginx.pid)" 2>/dev/null || true
sed "s#SITE_DIR#$PWD/site#" site/nginx.conf > /tmp/uid08028b-nginx.conf
nohup fastcgi-mono-server4 --applications=/:"$PWD/site" --socket=tcp:127.0.0.1:9000 >/tmp/uid08028b-fastcgi.log 2>&1 &
echo $! > /tmp/uid08028b-fastcgi.pid
nginx -c /tmp/uid08028b-nginx.conf
for i in $(seq 1 60); do curl -sf -m 60 -o /dev/null "http://127.0.0.1:8080/UID08028B.aspx" && break; sleep 1; done
echo "Open: http://127.0.0.1:8080/UID08028B.aspx?ZZLiveBlock=LB-ADMIN&UID08028A.XWO_NO=WO2026120001"
