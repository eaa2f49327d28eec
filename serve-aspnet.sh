#!/usr/bin/env bash
# Serves an ASP.NET application folder (Web.config, .svc/.aspx files, bin/) on 127.0.0.1:PORT:
# fastcgi-mono-server4 runs the application, nginx (nginx-light) passes every request to it.
#   bash serve-aspnet.sh APP_DIR PORT [RUN_DIR]
# RUN_DIR (default /tmp/aspnet-PORT) holds nginx's configuration, logs and temporary files and the
# FastCGI socket. Runs in the foreground until stopped (Ctrl-C or TERM) or until one of the two
# servers ends; stops both then.
set -euo pipefail
app=$(cd "$1" && pwd)
port=$2
run=${3:-/tmp/aspnet-$port}
mkdir -p "$run"
run=$(cd "$run" && pwd)
rm -f "$run/fastcgi.sock"
cd "$run"   # where the servers leave their files (mono_crash.* if the runtime fails)
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$app" /socket=unix:"$run/fastcgi.sock" \
  /logfile="$run/fastcgi.log" /loglevels=Standard >"$run/fastcgi.out" 2>&1 &
fastcgi_pid=$!
trap 'kill $fastcgi_pid 2>/dev/null || true' EXIT
trap 'exit 0' INT TERM
cat >"$run/nginx.conf" <<EOF
daemon off;
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 256; }
http {
  access_log $run/nginx-access.log;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi-temp;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  client_max_body_size 100m;
  server {
    listen 127.0.0.1:$port;
    root $app;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_read_timeout 600s;
      fastcgi_pass unix:$run/fastcgi.sock;
    }
  }
}
EOF
for i in $(seq 1 100); do [ -S "$run/fastcgi.sock" ] && break; sleep 0.1; done
chmod a+rw "$run/fastcgi.sock" 2>/dev/null || true
echo "serving $app on http://127.0.0.1:$port/"
nginx -c "$run/nginx.conf" -p "$run" &
nginx_pid=$!
trap 'kill $nginx_pid $fastcgi_pid 2>/dev/null || true' EXIT
# Ends when either server ends (fastcgi-mono-server4 can crash when the application restarts
# after a change of Web.config: start again then).
wait -n $nginx_pid $fastcgi_pid
