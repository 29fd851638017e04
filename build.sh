#!/usr/bin/env bash
# Build and test: installs what a fresh machine lacks (Mono, libgdiplus, Xvfb, gcc; NuGet restore),
# builds every part listed in BackupClient.slnx and the stand-ins into out/, then runs every
# test project under Mono and Xvfb. "bash build.sh --no-test" only builds.
set -euo pipefail
cd "$(dirname "$0")"
SUDO=""; [ "$(id -u)" = 0 ] || SUDO="sudo"
pkgs=""
command -v mono >/dev/null 2>&1 || pkgs="$pkgs mono-devel"
ls /usr/lib/libgdiplus.so* >/dev/null 2>&1 || pkgs="$pkgs libgdiplus"
command -v xvfb-run >/dev/null 2>&1 || pkgs="$pkgs xvfb xauth"
command -v gcc >/dev/null 2>&1 || pkgs="$pkgs gcc libc6-dev make"
if [ -n "$pkgs" ]; then
  $SUDO apt-get update -qq
  $SUDO env DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $pkgs >/dev/null
fi
if [ -f stubs/win32/Makefile ]; then make -s -C stubs/win32 OUT="$PWD/out"; fi
dotnet build BackupClient.slnx -nologo -clp:ErrorsOnly
[ "${1:-}" = "--no-test" ] && exit 0

dlls=$(ls out/*.Tests.dll 2>/dev/null || true)
if [ -z "$dlls" ]; then echo "Total: 0, Errors: 0, Failed: 0, Skipped: 0"; exit 0; fi
# The runner is copied into out/ so that the code under test finds the engine and the other
# programs beside it (Application.StartupPath), as it does when the programs run.
cp "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"xunit.runner.console/2.9.3/tools/net48/* out/
# The tests get a home of their own: settings, logs and the registry stay out of the user's.
export HOME="$(mktemp -d)" MONO_IOMAP=all
# One runner process per test assembly: Mono 6.8 on arm64 crashes running several in one. No
# test domain is unloaded: a run ends when the threads its tests started have ended, none aborted.
status=0
for dll in $dlls; do
  xvfb-run -a mono out/xunit.console.exe "$dll" -noshadow -parallel none -appdomains denied || status=1
done
exit $status
