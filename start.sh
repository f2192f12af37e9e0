#!/usr/bin/env bash
# Starts the 買掛管理表: printer stand-in up, stand-in database made from the shipped schema when
# missing, then the program under Mono. Run `bash test.sh` once before (it installs and builds).
set -euo pipefail
cd "$(dirname "$0")"
bash stubs/printer.sh
out=${ARTIFACTS:-$PWD/artifacts}
app="$out/bin/H0807MTA/debug"
[ -f "$app/H0807MTA.exe" ] || dotnet build src/H0807MTA.csproj --artifacts-path "$out" -nologo -v q
bash stubs/db.sh "$app"
cd "$app"
MONO_IOMAP=all exec mono H0807MTA.exe "$@"
