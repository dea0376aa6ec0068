#!/bin/bash
# Builds the service and serves it at http://127.0.0.1:8080/WebService1.asmx until it is stopped.
set -e
cd "$(dirname "$0")"
src=$PWD/src
dotnet build src --disable-build-servers
mkdir -p src/App_Data
[ -f src/App_Data/Annikdb.db ] || sqlite3 src/App_Data/Annikdb.db < src/Annikdb.sql
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
daemon off;
pid $run/nginx.pid;
error_log stderr;
events {}
http {
    access_log off;
    server {
        listen 127.0.0.1:8080;
        root $src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
CONF
fastcgi-mono-server4 /applications=/:"$src" /socket=tcp:127.0.0.1:9000 &
fastcgi=$!
nginx -c "$run/nginx.conf" &
web=$!
trap 'kill $fastcgi $web; wait; rm -rf "$run"' EXIT
trap exit INT TERM
wait
