#!/usr/bin/env bash
# Starts the service 006 on http://127.0.0.1:PORT/iMenuService.svc (default port 8090) with what
# Web.config points it at: the SQL Server stand-in on port 14330 (databases iMenuDeveloper and Oem,
# created in DATA_DIR on the first start) and the POS partners' stand-ins on 8091 and 8092.
#   dotnet build BackEnd.slnx -c Release
#   bash 006_iMenuWcfService/start.sh [PORT] [DATA_DIR]      (DATA_DIR default /tmp/imenu-data)
# Runs in the foreground; Ctrl-C stops everything it started.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
port=${1:-8090}
data=${2:-/tmp/imenu-data}
mkdir -p "$data"
export MONO_IOMAP=all
loads=()
if [ ! -f "$data/iMenuDeveloper.db" ]; then
  loads=(--load iMenuDeveloper="$root/004_telveDor/sql/iMenuDeveloper.sql"
         --load iMenuDeveloper="$root/006_iMenuWcfService/sql/defaults.sql"
         --load iMenuDeveloper="$root/004_telveDor/sql/seed.sql"
         --load Oem="$root/stubs/PosDatabases/Oem.sql")
fi
mono "$root/stubs/SqlServer/bin/Release/net48/SqlServer.exe" --port 14330 --data "$data" "${loads[@]}" >"$data/sqlserver.log" 2>&1 &
sql_pid=$!
mono "$root/stubs/PosPartners/bin/Release/net48/PosPartners.exe" --qianmai 8091 --sando 8092 --staff admin:admin >"$data/pospartners.log" 2>&1 &
pos_pid=$!
trap 'kill $sql_pid $pos_pid 2>/dev/null || true' EXIT
trap 'exit 0' INT TERM
until grep -q "^listening" "$data/sqlserver.log"; do
  kill -0 $sql_pid 2>/dev/null || { cat "$data/sqlserver.log"; exit 1; }
  sleep 0.5
done
bash "$root/serve-aspnet.sh" "$root/006_iMenuWcfService" "$port" "$data/web-$port"
