#!/usr/bin/env bash
# Builds the application and serves web/ on http://127.0.0.1:8080: nginx in front of
# fastcgi-mono-server4. "./start.sh stop" stops both.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
RUN=$ROOT/web/App_Data/run
if [ "${1:-}" = stop ]; then
  [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" || true
  [ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" || true
  exit 0
fi
dotnet build "$ROOT/src" -nologo -v q
mkdir -p "$RUN"
for db in Acta Default; do
  [ -f "$ROOT/web/App_Data/$db.db" ] || sqlite3 "$ROOT/web/App_Data/$db.db" < "$ROOT/db/$db.sql"
done
cat > "$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events { }
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME $ROOT/web\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$ROOT/web" /socket=tcp:127.0.0.1:9000 \
  > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -p "$RUN" -c "$RUN/nginx.conf" -e "$RUN/nginx.log"
echo "serving http://127.0.0.1:8080/agentekvpswwexportcsv.aspx"
