#!/usr/bin/env bash
# Host recipe (stands in for IIS): Debian's nginx in front of Debian's fastcgi-mono-server4,
# both on this machine only, serving 001's web folder (Web.config, Global.asax, bin/).
#   scripts/host.sh start | stop | status
# Env: PORT (nginx on 127.0.0.1, default 8080), WEB_DIR (web folder, default
# synoNor.API), RUN_DIR (config, logs, pids, socket; default <repo>/run),
# START_TIMEOUT (seconds to wait for the first answer, default 120). Also starts the order-intake
# stand-in stubs/Nodeze on 127.0.0.1:8091.
# Web.config's ApiConnection is "..\config", relative: the server is started from the web
# folder, so the code (which appends "\SQLConnector.xml"; MONO_IOMAP=all maps the
# backslashes) reads <repo>/config/SQLConnector.xml. Nothing is patched. MONO_PATH names bin/ so that
# the server's own domain can read the settings object the code keeps in the logical call context.
set -euo pipefail
ROOT=$(cd "$(dirname "$0")/.." && pwd)
WEB_DIR=$(cd "${WEB_DIR:-$ROOT/synoNor.API}" && pwd)
RUN=${RUN_DIR:-$ROOT/run}
PORT=${PORT:-8080}
URL=http://127.0.0.1:$PORT/

alive() { [ -f "$RUN/$1.pid" ] && kill -0 "$(cat "$RUN/$1.pid")" 2>/dev/null; }

stop() {
  local n pid i
  for n in nginx mono nodeze; do
    alive $n || { rm -f "$RUN/$n.pid"; continue; }
    pid=$(cat "$RUN/$n.pid"); kill "$pid"
    for i in $(seq 50); do kill -0 "$pid" 2>/dev/null || break; sleep 0.2; done
    kill -9 "$pid" 2>/dev/null || true
    rm -f "$RUN/$n.pid"
  done
  rm -f "$RUN/fcgi.sock"
}

start() {
  stop
  mkdir -p "$RUN" && : > "$RUN/nginx-error.log"
  cat > "$RUN/nginx.conf" <<EOF
$([ "$(id -u)" = 0 ] && echo "user root;")
worker_processes 2;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $RUN/nginx-access.log;
  client_max_body_size 100m;
  server {
    listen 127.0.0.1:$PORT;
    root $WEB_DIR;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_read_timeout 300s;
      fastcgi_pass unix:$RUN/fcgi.sock;
    }
  }
}
EOF
  (cd "$WEB_DIR" && MONO_IOMAP=all MONO_PATH="$WEB_DIR/bin" exec setsid fastcgi-mono-server4 /applications=/:"$WEB_DIR" \
    /socket=unix:"$RUN/fcgi.sock" > "$RUN/mono.log" 2>&1 < /dev/null) &
  echo $! > "$RUN/mono.pid"
  # The order-intake stand-in that Web.config's NodezeApiUrl names (stubs/Nodeze).
  python3 "$ROOT/stubs/Nodeze/nodeze.py" --store "$RUN/nodeze-received.jsonl" > "$RUN/nodeze.log" 2>&1 < /dev/null &
  echo $! > "$RUN/nodeze.pid"
  nginx -p "$RUN/" -c "$RUN/nginx.conf" -e "$RUN/nginx-error.log" || { stop; return 1; }
  local code i
  for i in $(seq "${START_TIMEOUT:-120}"); do
    code=$(curl -s -o /dev/null -m 60 -w '%{http_code}' "$URL" || true)
    case $code in 000|502|504) sleep 1 ;; *) echo "host: $URL answers ($code)"; return 0 ;; esac
    alive mono || break
  done
  echo "host: $URL did not answer" >&2
  tail -n 40 "$RUN/mono.log" "$RUN/nginx-error.log" >&2 || true
  stop; return 1
}

status() { for n in nginx mono nodeze; do alive $n && echo "$n running ($(cat "$RUN/$n.pid"))" || echo "$n stopped"; done; }

case ${1:-} in
  start|stop|status) "$1" ;;
  *) echo "usage: $0 start|stop|status" >&2; exit 2 ;;
esac
