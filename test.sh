#!/usr/bin/env bash
# Builds every part of the solution and runs all tests under Mono (xunit console runner).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build BackEnd.slnx -c Release -nologo -v:q -clp:ErrorsOnly
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
results=tests/bin/results.xml
status=0
# WinForms parts (008) need an X display in their tests: start a virtual one where there is none.
if [ -z "${DISPLAY:-}" ] && command -v Xvfb >/dev/null; then
  Xvfb :87 -screen 0 1024x768x24 >/dev/null 2>&1 &
  xvfb_pid=$!
  trap 'kill $xvfb_pid' EXIT
  export DISPLAY=:87
  sleep 1
fi
# The receiver stand-in (stubs/MigrantDevice) is a pty, which has no modem lines: its small
# LD_PRELOAD library answers those ioctls so that Mono's SerialPort opens it.
mkdir -p stubs/MigrantDevice/bin
gcc -shared -fPIC -o stubs/MigrantDevice/bin/libmodemlines.so stubs/MigrantDevice/modemlines.c -ldl
LD_PRELOAD="$PWD/stubs/MigrantDevice/bin/libmodemlines.so" \
mono "$runner" tests/bin/Release/net48/BackEnd.Tests.dll -noshadow -xml "$results" "$@" || status=$?
if [ -f "$results" ]; then
  python3 - "$results" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().findall("assembly")
passed = sum(int(x.get("passed", 0)) for x in a)
failed = sum(int(x.get("failed", 0)) + int(x.get("errors", 0) or 0) for x in a)
skipped = sum(int(x.get("skipped", 0)) for x in a)
print(f"{passed} passed, {failed} failed, {skipped} skipped")
PY
fi
exit $status
