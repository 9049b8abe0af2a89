#!/bin/bash
# Builds every project of the root build and runs the xunit tests under Mono
# (in a virtual display when there is none, since some tests open forms).
set -e
cd "$(dirname "$0")"
dotnet build SelvoLix.slnx -nologo -v q -clp:ErrorsOnly
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
run=(mono "$runner" tests/bin/Debug/SelvoLix.Tests.dll -noshadow -parallel none "$@")
if [ -z "$DISPLAY" ]; then run=(xvfb-run -a "${run[@]}"); fi
MONO_IOMAP=all "${run[@]}"
