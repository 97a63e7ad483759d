#!/usr/bin/env bash
# Installs the Debian packages the site needs: Mono, the FastCGI host, nginx and SQLite.
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y mono-complete mono-fastcgi-server4 nginx-light \
    libmono-microsoft-web-infrastructure1.0-cil libmono-sqlite4.0-cil sqlite3
