#!/usr/bin/env bash
# Builds the site and serves it on 127.0.0.1:$PORT (default 8080): nginx in front of
# fastcgi-mono-server4 (on $PORT+1), in the foreground; Ctrl-C or exit stops both.
set -euo pipefail
cd "$(dirname "$0")"
PORT="${PORT:-8080}"
FCGI_PORT=$((PORT + 1))
SITE="$PWD/src/RenreLia"
RUN="$(mktemp -d)"

dotnet build "$SITE/RenreLia.csproj" -nologo -v q

cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $RUN;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
  }
}
CONF

pids=()
trap 'kill "${pids[@]}" 2>/dev/null; rm -rf "$RUN"' EXIT
fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT &
pids+=($!)
nginx -c "$RUN/nginx.conf" &
pids+=($!)
echo "RenreLia on http://127.0.0.1:$PORT/"
wait -n
