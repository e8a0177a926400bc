#!/bin/bash
# Builds the back end, then starts it behind nginx on 127.0.0.1 and prints its address.
# Settings: EDMS_PORT (default 8080), EDMS_FASTCGI_PORT (default 9000).
set -e
root=$(cd "$(dirname "$0")/.." && pwd)
port=${EDMS_PORT:-8080}
fastcgi=${EDMS_FASTCGI_PORT:-9000}
run=/tmp/edms-$port
dotnet build "$root/src/EDMSAPI.csproj" -nologo -v q -clp:ErrorsOnly
bash "$root/scripts/stop.sh"
mkdir -p "$run"
cat > "$run/nginx.conf" <<EOF
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    client_max_body_size 10m;
    server {
        listen 127.0.0.1:$port;
        root $root/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$fastcgi;
        }
    }
}
EOF
MONO_IOMAP=all setsid fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:$fastcgi \
    > "$run/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 1 60); do
    code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$port/api/Data/GetDataForReport" || true)
    if [ "$code" = 200 ]; then echo "EDMSAPI is running at http://127.0.0.1:$port/"; exit 0; fi
    sleep 1
done
echo "EDMSAPI did not start; see $run/fastcgi.log" >&2
exit 1
