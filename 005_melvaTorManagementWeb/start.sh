#!/usr/bin/env bash
# Starts the back-office web site 005 on http://127.0.0.1:PORT/Cloud.aspx (default port 8080, or the
# setting WEB_PORT) with the database that web.config points it at: iMenuDeveloper on the SQL Server
# stand-in on port 14330, created in DATA_DIR from the schema and seed on the first start. When the
# stand-in already listens there (e.g. started by 006_iMenuWcfService/start.sh), it is shared.
#   dotnet build BackEnd.slnx -c Release
#   bash 005_melvaTorManagementWeb/start.sh [PORT] [DATA_DIR]      (DATA_DIR default /tmp/imenu-data)
# Runs in the foreground; Ctrl-C stops everything it started. Sign in as admin / admin.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${1:-${WEB_PORT:-8080}}
data=${2:-/tmp/imenu-data}
mkdir -p "$data"
export MONO_IOMAP=all
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  loads=()
  if [ ! -f "$data/iMenuDeveloper.db" ]; then
    loads=(--load iMenuDeveloper="$root/004_telveDor/sql/iMenuDeveloper.sql"
           --load iMenuDeveloper="$root/006_iMenuWcfService/sql/defaults.sql"
           --load iMenuDeveloper="$root/004_telveDor/sql/seed.sql"
           --load Oem="$root/stubs/PosDatabases/Oem.sql")
  fi
  mono "$root/stubs/SqlServer/bin/Release/net48/SqlServer.exe" --port 14330 --data "$data" "${loads[@]}" >"$data/sqlserver-web.log" 2>&1 &
  sql_pid=$!
  trap 'kill $sql_pid 2>/dev/null || true' EXIT
  trap 'exit 0' INT TERM
  until grep -q "^listening" "$data/sqlserver-web.log"; do
    kill -0 $sql_pid 2>/dev/null || { cat "$data/sqlserver-web.log"; exit 1; }
    sleep 0.5
  done
fi
mkdir -p "$root/005_melvaTorManagementWeb/src/UserFiles" "$root/005_melvaTorManagementWeb/src/Logs"
bash "$root/serve-aspnet.sh" "$root/005_melvaTorManagementWeb/src" "$port" "$data/web-$port"
