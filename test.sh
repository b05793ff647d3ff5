#!/bin/sh
# Builds everything and runs all tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build Calranex.slnx -v q -nologo
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# The TelsaNex extender tests open WinForms windows: without a display they run under Xvfb.
xvfb=""; [ -n "$DISPLAY" ] || xvfb="xvfb-run -a"
MONO_IOMAP=all $xvfb mono "$runner" tests/bin/Debug/net48/Calranex.Tests.dll -parallel none -noshadow
