#!/bin/bash
# Builds the program, writes the installer's registry values, and starts ALRIRIO.exe under Mono:
# on the current display, or under Xvfb when there is none.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ALRIRIO.csproj -nologo -v:q -o out/app
cd out/app
SUDO=""; [ "$(id -u)" = 0 ] || [ -n "${MONO_REGISTRY_PATH:-}" ] || SUDO=sudo
$SUDO bash install-registry.sh
if [ -n "${DISPLAY:-}" ]; then
  exec mono ALRIRIO.exe
else
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono ALRIRIO.exe
fi
