#!/bin/sh
# Builds everything and runs all tests under Mono.
set -e
cd "$(dirname "$0")"
dotnet build Calranex.slnx -v q -nologo
runner=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
MONO_IOMAP=all mono "$runner" tests/bin/Debug/net48/Calranex.Tests.dll -parallel none -noshadow
