#!/usr/bin/env bash
# Builds the site and serves it at http://127.0.0.1:$PORT/Default.aspx (PORT 8080 if unset):
# mono-fastcgi-server4 on the loopback port FASTCGI_PORT (PORT + 1 if unset) behind nginx.
# Stopping this script (Ctrl+C or kill PID) stops both.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-$((PORT + 1))}
dotnet build src -nologo -v q
run=host/run/$PORT
mkdir -p "$run"
sed -e "s/@PORT@/$PORT/g" -e "s/@FASTCGI_PORT@/$FASTCGI_PORT/g" -e "s|@RUN@|$run|g" host/nginx.conf > "$run/nginx.conf"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:"$FASTCGI_PORT" &
fastcgi=$!
nginx -p "$PWD/" -c "$run/nginx.conf" -e "$run/error.log" -g 'daemon off;' &
web=$!
trap 'kill $fastcgi $web 2>/dev/null; wait' EXIT
trap 'exit 0' INT TERM
echo "Serving http://127.0.0.1:$PORT/Default.aspx"
wait
