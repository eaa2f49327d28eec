# Sourced by the start scripts of 005 and 006, with $root (the repository) and $data set: starts the
# SQL Server stand-in (stubs/SqlServer) on 127.0.0.1:14330 with the databases that their config
# files name, iMenuDeveloper and Oem, and SampleTest, which 008's dish refresh reads, created in $data
# on the first start, and sets sql_pid. When the stand-in already listens there (started for the other
# program), it is shared and sql_pid is empty.
sql_pid=
if ! (exec 3<>/dev/tcp/127.0.0.1/14330) 2>/dev/null; then
  loads=()
  if [ ! -f "$data/iMenuDeveloper.db" ]; then
    loads=(--load iMenuDeveloper="$root/004_telveDor/sql/iMenuDeveloper.sql"
           --load iMenuDeveloper="$root/006_iMenuWcfService/sql/defaults.sql"
           --load iMenuDeveloper="$root/004_telveDor/sql/seed.sql"
           --load Oem="$root/stubs/PosDatabases/Oem.sql"
           --load Oem="$root/stubs/PosDatabases/RalneBex.sql")
  fi
  # The POS database that 008's dish refresh reads (its OEMDatabaseConnectString).
  [ -f "$data/SampleTest.db" ] || loads+=(--load SampleTest="$root/stubs/PosDatabases/SampleTest.sql")
  mono "$root/stubs/SqlServer/bin/Release/net48/SqlServer.exe" --port 14330 --data "$data" "${loads[@]}" >"$data/sqlserver.log" 2>&1 &
  sql_pid=$!
  until grep -q "^listening" "$data/sqlserver.log"; do
    kill -0 $sql_pid 2>/dev/null || { cat "$data/sqlserver.log"; exit 1; }
    sleep 0.5
  done
fi
