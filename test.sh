#!/usr/bin/env bash
# Builds everything and runs the tests under Mono (windows under Xvfb).
set -e
cd "$(dirname "$0")"
dotnet build FractionManager.slnx -c Release -nologo -v q
runner=$(ls "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/bin/Release/net48/Talrelor.Tests.dll -noshadow "$@"
