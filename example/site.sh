#!/usr/bin/env bash
# "site.sh start" builds the example site, makes sure the database is up, and serves the site with
# fastcgi-mono-server4 behind nginx on 127.0.0.1 (port PORT, default 8080); "site.sh stop" stops both.
set -euo pipefail
site=$(cd "$(dirname "$0")" && pwd)
run=$site/run
port=${PORT:-8080}
fastcgi_port=$((port + 1000))

stop() {
  [ -f "$run/nginx.pid" ] && nginx -c "$run/nginx.conf" -s stop 2>/dev/null || true
  if [ -f "$run/fastcgi.pid" ]; then
    pid=$(cat "$run/fastcgi.pid")
    kill "$pid" 2>/dev/null || true
    while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
    rm -f "$run/fastcgi.pid"
  fi
}

case "${1:-}" in
  start)
    need=""
    command -v nginx >/dev/null || need="$need nginx"
    command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
    if [ -n "$need" ]; then
      apt-get update -q
      DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
    fi
    dotnet build "$site/Example.csproj"
    bash "$site/../DS.DataModel/db.sh"
    stop
    mkdir -p "$run"
    fastcgi-mono-server4 /applications=/:"$site"/ /socket=tcp:127.0.0.1:$fastcgi_port > "$run/fastcgi.log" 2>&1 &
    echo $! > "$run/fastcgi.pid"
    for i in $(seq 60); do
      (exec 3<>"/dev/tcp/127.0.0.1/$fastcgi_port") 2>/dev/null && break
      sleep 0.5
    done
    sed "s|@RUN@|$run|g; s|@SITE@|$site|g; s|@PORT@|$port|g; s|@FASTCGI_PORT@|$fastcgi_port|g" "$site/nginx.conf" > "$run/nginx.conf"
    nginx -c "$run/nginx.conf"
    echo "The example site is at http://127.0.0.1:$port/"
    ;;
  stop)
    stop
    ;;
  *)
    echo "usage: $0 start|stop" >&2
    exit 2
    ;;
esac
