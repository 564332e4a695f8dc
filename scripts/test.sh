#!/bin/bash
# Builds the program and its tests, then runs every test (or those its xunit filter arguments name) under Xvfb with the xunit console runner on Mono.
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
# an X server of its own for each class run (one that has gone or hung takes no other class with it)
xvfb=
start_x() {
  [ -n "$xvfb" ] && kill "$xvfb" 2>/dev/null
  local n
  for _ in 1 2 3 4 5; do
    n=$((100 + RANDOM % 400))
    while [ -e "/tmp/.X11-unix/X$n" ] || [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
    Xvfb ":$n" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
    xvfb=$!
    # ready once it answers; one that has not answered in 10 s (or has ended) is given up for another number
    for _ in $(seq 50); do
      kill -0 "$xvfb" 2>/dev/null || break
      xdpyinfo -display ":$n" >/dev/null 2>&1 && { export DISPLAY=":$n"; sleep 0.5; return; }
      sleep 0.2
    done
    kill "$xvfb" 2>/dev/null
  done
  export DISPLAY=":$n"
}
trap 'kill $xvfb 2>/dev/null' EXIT
failed=0
display_retries=0
# with arguments (xunit filters such as -method ALRIRIO.Tests.TraceTests.Name), one run of just those
runs=(); [ $# -eq 0 ] || runs=("$*")
[ $# -gt 0 ] || for file in ../../tests/*Tests.cs; do runs+=("-class ALRIRIO.Tests.$(basename "$file" .cs)"); done
for run in "${runs[@]}"; do
  echo "== $run"
  # a class passes when its results say so: Mono has been seen to abort on the way out, after the
  # results were written, while it stops the program's background threads. A class that fails is
  # run once more (a job that is broken fails both times), a hung run ends after 5 minutes.
  try=0
  while [ $((try += 1)) -le 2 ]; do
    rm -rf result.xml home tmp
    # a home and temp folder of the run's own: the user settings, link settings and the model folder
    # the program keeps there start from nothing in each class, and the user's own stay untouched
    mkdir home tmp
    start_x
    HOME="$PWD/home" XDG_CONFIG_HOME="$PWD/home/.config" TMPDIR="$PWD/tmp" \
    timeout -k 10 300 mono xunit.console.exe ALRIRIO.Tests.dll -parallel none -noappdomain $run -xml result.xml 2>&1 | tee run.log
    grep -q '<assembly .* failed="0" .*errors="0"' result.xml 2>/dev/null && break
    # Mono now and then fails to open a display that answers other clients: that run does not count
    if grep -q "Could not open display" run.log && [ $((display_retries += 1)) -le 3 ]; then
      try=$((try - 1))
    fi
    [ $try = 2 ] && failed=1 || echo "== $run again"
  done
done
exit $failed
