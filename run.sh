#!/usr/bin/env bash
# Starts a program of the Release build under Mono: ./run.sh AIHotKeyPreSetupStarter.exe or
# ./run.sh aihotkey.exe. The desktop's opener stand-in (stubs/xdg-open) comes first on PATH.
set -euo pipefail
cd "$(dirname "$0")"
PATH="$PWD/stubs:$PATH" MONO_IOMAP=all exec mono "bin/Release/${1:-AIHotKeyPreSetupStarter.exe}"
