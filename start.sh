#!/bin/bash
# Starts the admin site: Mono's fastcgi server behind nginx, both on 127.0.0.1; PORT (8080 by
# default) is nginx's. Builds first when needed, and makes the database from App_Data/schema.sql
# when it is missing. Ctrl+C stops both.
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1000))}
if [ ! -f bin/quantri.dll ] || [ -n "$(find src BLL usercontrols -name '*.cs' -newer bin/quantri.dll)" ]; then
    dotnet build quantri.csproj
fi
[ -f App_Data/QuanTri.sqlite ] || sqlite3 App_Data/QuanTri.sqlite < App_Data/schema.sql
mkdir -p baogia
TMP=$(mktemp -d)
chmod 711 "$TMP" # a start as root runs nginx's worker as another user, which must enter it
cat > "$TMP/nginx.conf" <<EOF
daemon off;
pid $TMP/nginx.pid;
error_log $TMP/error.log;
events {}
http {
    access_log off;
    client_max_body_size 20m;
    client_body_temp_path $TMP/body;
    fastcgi_temp_path $TMP/fastcgi;
    proxy_temp_path $TMP/proxy;
    uwsgi_temp_path $TMP/uwsgi;
    scgi_temp_path $TMP/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
EOF
trap 'kill $FCGI $NGINX 2>/dev/null; rm -rf "$TMP"' EXIT
trap 'exit' INT TERM
fastcgi-mono-server4 /applications=/:$ROOT/ /socket=tcp:127.0.0.1:$FCGI_PORT &
FCGI=$!
nginx -e "$TMP/error.log" -c "$TMP/nginx.conf" &
NGINX=$!
echo "Trang quản trị: http://127.0.0.1:$PORT/src/Default.aspx (đăng nhập: http://127.0.0.1:$PORT/Login.aspx)"
wait -n
