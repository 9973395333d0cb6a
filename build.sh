#!/usr/bin/env bash
# Installs what is missing (Debian's packages, as root), then builds everything in Release.
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-devel xvfb xauth xdotool libx11-dev gcc make"
missing=""
for p in $packages; do dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"; done
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build AIHotKey.slnx -c Release
