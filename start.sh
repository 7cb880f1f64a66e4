#!/bin/bash
# Starts the site on 127.0.0.1: fastcgi-mono-server4 behind nginx.
#   ./start.sh [PORT] [SITE_ROOT]   start (PORT defaults to 8080, SITE_ROOT to PRINOFEN/src)
#   ./start.sh stop [PORT]          stop the processes that start launched on that port
# Builds the site when bin/ is missing and creates App_Data/ybbqycms.mdb when it is missing.
set -e
HERE="$(cd "$(dirname "$0")" && pwd)"
if [ "$1" = stop ]; then
  RUN="$HERE/.run/${2:-8080}"
  for p in nginx fastcgi; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
    rm -f "$RUN/$p.pid"
  done
  exit 0
fi
PORT=${1:-8080}
ROOT="$(cd "${2:-$HERE/PRINOFEN/src}" && pwd)"
FCGI=$((PORT + 10000))
RUN="$HERE/.run/$PORT"
mkdir -p "$RUN/tmp"
[ -f "$ROOT/bin/PRINOFEN.Admin.dll" ] || dotnet build "$HERE/PRINOFEN.slnx" >/dev/null
bash "$ROOT/App_Data/createdb.sh" "$ROOT/App_Data/ybbqycms.mdb"
export MONO_IOMAP=all TMPDIR="$RUN/tmp"
nohup fastcgi-mono-server4 /applications=/:"$ROOT" /socket=tcp:127.0.0.1:$FCGI >"$RUN/fastcgi.log" 2>&1 &
echo $! >"$RUN/fastcgi.pid"
sed -e "s#@ROOT@#$ROOT#g; s#@RUN@#$RUN#g; s#@PORT@#$PORT#g; s#@FCGI@#$FCGI#g" "$HERE/nginx.conf" >"$RUN/nginx.conf"
nginx -c "$RUN/nginx.conf" -p "$RUN"
echo "PRINOFEN: http://127.0.0.1:$PORT/"
