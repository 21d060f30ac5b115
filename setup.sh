#!/usr/bin/env bash
# Installs what is missing (mono-devel, PostgreSQL 15 and the packages named as arguments),
# then starts PostgreSQL and loads the database.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-devel postgresql-15 "$@"; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
	apt-get update
	DEBIAN_FRONTEND=noninteractive apt-get install -y $need
fi
bash db/setup.sh
