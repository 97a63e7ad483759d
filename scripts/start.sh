#!/usr/bin/env bash
# Builds the site and starts fastcgi-mono-server4 and nginx on http://127.0.0.1:8080/.
set -euo pipefail
top=$(cd "$(dirname "$0")/.." && pwd)
run="$top/run"
mkdir -p "$run/nginx-temp"
# Upload folders that the site saves into directly (data of the running site, not in git).
mkdir -p "$top"/src/ProjectImages/{Customer,Documents,Products,Supplier} "$top/src/app-assets/img"
dotnet build "$top/src/RENRALIN.csproj" -nologo -v q
cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $run/nginx-access.log;
    client_body_temp_path $run/nginx-temp/body;
    fastcgi_temp_path $run/nginx-temp/fastcgi;
    proxy_temp_path $run/nginx-temp/proxy;
    uwsgi_temp_path $run/nginx-temp/uwsgi;
    scgi_temp_path $run/nginx-temp/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:8080;
        root .;
        location ~ ^/(App_Data|bin|obj)/ { return 404; }
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$top/src" /socket=tcp:127.0.0.1:9000 > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -p "$top/src/" -c "$run/nginx.conf"
for i in $(seq 1 60); do
    curl -sf -o /dev/null http://127.0.0.1:8080/ && break
    sleep 1
done
echo "RENRALIN is running at http://127.0.0.1:8080/"
