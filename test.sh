#!/usr/bin/env bash
# Builds everything in Release, then runs the tests under Mono on a virtual X display.
# Extra arguments go to xunit's console runner (e.g. -xml results.xml, -class Tests.SomeTests).
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
cd tests/bin/Release
PATH="$OLDPWD/stubs:$PATH" MONO_IOMAP=all xvfb-run -a -s "-screen 0 1024x768x24" \
  mono "$runner" Tests.exe -noshadow -parallel none "$@"
