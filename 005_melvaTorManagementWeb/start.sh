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
source "$root/start-database.sh"
trap 'kill $sql_pid 2>/dev/null || true' EXIT
trap 'exit 0' INT TERM
mkdir -p "$root/005_melvaTorManagementWeb/src/UserFiles" "$root/005_melvaTorManagementWeb/src/Logs"
bash "$root/serve-aspnet.sh" "$root/005_melvaTorManagementWeb/src" "$port" "$data/web-$port"
