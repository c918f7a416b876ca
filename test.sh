#!/usr/bin/env bash
# Builds Program and runs its tests under Mono, through the Windows and mouse stand-in
# (stubs/win32). Run it under a display: xvfb-run -a bash test.sh
set -e
cd "$(dirname "$0")"
dotnet build Program.sln -nologo -v q
source stubs/win32/env.sh
export XDG_CONFIG_HOME="$(mktemp -d)"
cd tests/bin/Debug/net48
# The runner runs from the output folder, so Application.StartupPath is the folder of the tests'
# own copy of the program's data files.
cp -n ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/* .
mono xunit.console.exe Tests.dll -noshadow "$@"
