#!/usr/bin/env bash
# Stops the nginx and fastcgi-mono-server4 that start.sh started, by their pid files.
top=$(cd "$(dirname "$0")/.." && pwd)
for f in "$top/run/nginx.pid" "$top/run/fastcgi.pid"; do
    [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null
    rm -f "$f"
done
exit 0
