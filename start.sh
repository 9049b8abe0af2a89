#!/bin/bash
# Builds the program if needed and starts it under Mono (in a virtual display when there is none).
# The data folder (db.accdb, rc\, rec\ ...) is the one the program picks: the user's local application data folder.
set -e
cd "$(dirname "$0")"
exe=SelvoLix/bin/Debug/SelvoLix.exe
if [ ! -f "$exe" ] || [ -n "$(find Once.Lib Once.Data Once.LogicaGlobal SelvoLix stubs -newer "$exe" \( -name '*.cs' -o -name '*.resx' -o -name '*.csproj' \) -print -quit)" ]; then
    dotnet build SelvoLix/SelvoLix.csproj -nologo -v q -clp:ErrorsOnly
fi
run=(mono "$exe" "$@")
if [ -z "$DISPLAY" ]; then run=(xvfb-run -a "${run[@]}"); fi
MONO_IOMAP=all exec "${run[@]}"
