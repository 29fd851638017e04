#!/usr/bin/env bash
# Starts a program from out/ under Mono with MONO_IOMAP=all and a display (Xvfb when none is set):
#   bash run.sh prefs [pref|proxytab|excltab|min|mininstall|senderr]   the Preferences/tray program (003)
#   bash run.sh main [1]                                                the main window (004)
# Both reach the account and web servers through the stand-in stubs/server, started here in the
# background unless something already listens on its port (STUB_SERVER_PORT, default 8480), as
# their HTTP proxy (http_proxy).
set -euo pipefail
cd "$(dirname "$0")"
[ -f out/LorsaRel.exe ] && [ -f out/BriveDor.exe ] && [ -f out/AccountServer.exe ] || bash build.sh --no-test
export MONO_IOMAP=all
case "${1:-}" in
  prefs) exe=out/LorsaRel.exe ;;
  main)  exe=out/BriveDor.exe ;;
  *) echo "usage: bash run.sh prefs|main [argument]" >&2; exit 2 ;;
esac
shift
port="${STUB_SERVER_PORT:-8480}"
listening() { (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; }
if ! listening; then
  STUB_SERVER_PORT="$port" nohup mono out/AccountServer.exe >>out/AccountServer.log 2>&1 &
  for _ in $(seq 20); do listening && break; sleep 0.5; done
fi
export http_proxy="http://127.0.0.1:$port"
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi
