#!/usr/bin/env bash
# ./run.sh test          builds everything and runs all tests
# ./run.sh [-i|-x|-r]    builds if needed and starts TerraActivator.exe with the licence-server stand-in
# Both start a virtual X display (Xvfb) when DISPLAY is unset, and stop what they started at the end.
set -euo pipefail
cd "$(dirname "$0")"
started=()
trap 'for pid in "${started[@]}"; do kill "$pid" 2>/dev/null || true; done' EXIT

if [ -z "${DISPLAY:-}" ]; then
  displayfile=$(mktemp)
  Xvfb -displayfd 3 -screen 0 1024x768x24 -nolisten tcp 3>"$displayfile" 2>/dev/null &
  started+=($!)
  for _ in $(seq 100); do [ -s "$displayfile" ] && break; sleep 0.1; done
  export DISPLAY=":$(cat "$displayfile")"
  rm -f "$displayfile"
fi

if [ "${1:-}" = "test" ]; then
  shift
  dotnet test TerraActivator.slnx "$@"
  exit
fi

bin=src/TerraActivator/bin/Debug/net48
server=stubs/LicenseServer/bin/Debug/net48/LicenseServer.exe
if [ ! -f "$bin/TerraActivator.exe" ] || [ ! -f "$server" ]; then
  dotnet build TerraActivator.slnx
fi
# Windows always has this per-user key, where the proxy settings are kept; Mono's registry lacks it.
mkdir -p "$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/internet settings"
mono "$server" 8766 &
started+=($!)
sleep 1
(cd "$bin" && mono TerraActivator.exe "$@")
