#!/usr/bin/env bash
# Installs what is missing, builds, starts the printer stand-in and runs the tests under Xvfb.
# Arguments go on to the xunit console runner (e.g. -class Name). ARTIFACTS picks the build folder.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-devel libmono-system-windows-forms4.0-cil libmono-sqlite4.0-cil libgdiplus xvfb xauth \
         fonts-ipafont-gothic sqlite3 cups cups-bsd printer-driver-cups-pdf poppler-utils; do
    dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need
fi
bash stubs/printer.sh
out=${ARTIFACTS:-$PWD/artifacts}
dotnet build tests/H0807MTA.Tests.csproj --artifacts-path "$out" -nologo -v q
bin="$out/bin/H0807MTA.Tests/debug"
cp "$(dotnet nuget locals global-packages -l | sed 's/^[^/]*//')"/xunit.runner.console/2.9.3/tools/net472/* "$bin/"
cd "$bin"
MONO_IOMAP=all xvfb-run -a mono xunit.console.exe H0807MTA.Tests.dll -noshadow "$@"
