#!/bin/bash
# Builds the program and its tests, then runs every test under Xvfb with the xunit console runner on Mono.
# Each test class runs in a process of its own: each test starts the program through Program.Main, and
# a class's tests share the process-wide state a real program run has (settings, the simulated drives).
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/ALRIRIO.Tests.csproj -nologo -v:q -o out/app || exit 1
# the runner sits beside the exe, so Application.StartupPath is the program's folder as at a real start
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* out/app/
cd out/app
# the installer's registry values, in a registry of the tests' own
export MONO_REGISTRY_PATH="$PWD/registry"
bash install-registry.sh || exit 1
# one X server for all classes
display=":$((100 + RANDOM % 400))"
Xvfb "$display" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
xvfb=$!
trap 'kill $xvfb 2>/dev/null' EXIT
sleep 2
export DISPLAY="$display"
failed=0
for file in ../../tests/*Tests.cs; do
  class="ALRIRIO.Tests.$(basename "$file" .cs)"
  echo "== $class"
  # a class that fails is run once more: a job that is broken fails both times; the Mono/X11 stack
  # has been seen to hang a run now and then
  for try in 1 2; do
    timeout -k 10 300 mono xunit.console.exe ALRIRIO.Tests.dll -parallel none -noappdomain -class "$class" && break
    [ $try = 2 ] && failed=1 || echo "== $class again"
  done
done
exit $failed
