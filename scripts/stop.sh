#!/bin/bash
# Stops the back end that start.sh started on the same EDMS_PORT.
run=/tmp/edms-${EDMS_PORT:-8080}
[ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null
[ -f "$run/fastcgi.pid" ] && kill -- -"$(cat "$run/fastcgi.pid")" 2>/dev/null
rm -f "$run/nginx.pid" "$run/fastcgi.pid"
exit 0
