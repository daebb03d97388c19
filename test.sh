#!/bin/bash
# Builds the program and its tests and runs the tests under Mono, in Xvfb with a window manager
set -e
cd "$(dirname "$0")"
dotnet build tests -c Release
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
export MONO_IOMAP=all LANG=C.UTF-8
xvfb-run -a sh -c "openbox >/dev/null 2>&1 & sleep 1; mono '$runner' tests/bin/Release/net48/torneLinBatch.Tests.dll -parallel none -noshadow"
