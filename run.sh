#!/usr/bin/env bash
# Starts a program from out/ under Mono with MONO_IOMAP=all and a display (Xvfb when none is set):
#   bash run.sh prefs [pref|proxytab|excltab|min|mininstall|senderr]   the Preferences/tray program (003)
#   bash run.sh main [1]                                                the main window (004)
set -euo pipefail
cd "$(dirname "$0")"
[ -f out/LorsaRel.exe ] && [ -f out/BriveDor.exe ] || bash build.sh --no-test
export MONO_IOMAP=all
case "${1:-}" in
  prefs) exe=out/LorsaRel.exe ;;
  main)  exe=out/BriveDor.exe ;;
  *) echo "usage: bash run.sh prefs|main [argument]" >&2; exit 2 ;;
esac
shift
if [ -n "${DISPLAY:-}" ]; then exec mono "$exe" "$@"; else exec xvfb-run -a mono "$exe" "$@"; fi
