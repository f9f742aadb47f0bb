#!/usr/bin/env bash
# Builds the suite and runs its tests under mono (windows on an Xvfb display).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PriviZo.sln -nologo -v:q
if [ -z "${DISPLAY:-}" ]; then
  N=97
  while [ -e /tmp/.X$N-lock ]; do N=$((N + 1)); done
  Xvfb :$N -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  XVFB=$!
  trap 'kill $XVFB 2>/dev/null || true' EXIT
  export DISPLAY=:$N
  sleep 1
fi
export MONO_IOMAP=all
RUNNER=$(ls ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
LOG=$(mktemp)
set +e
# -noappdomain: mono now and then hangs unloading the tests' AppDomain after the last test; the timeout
# stops a run that hangs all the same (its results stand when the summary was already printed).
timeout -k 10 1800 mono "$RUNNER" tests/PriviZo.Tests/bin/Debug/PriviZo.Tests.dll -noshadow -noappdomain -parallel none "$@" 2>&1 | tee "$LOG"
RC=${PIPESTATUS[0]}
set -e
if [ "$RC" -ge 124 ] && grep -q 'Errors: 0, Failed: 0' "$LOG"; then RC=0; fi
# The plain closing line: N passed, N failed.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' "$LOG" | tail -1 |
  { read -r TOTAL ERRORS FAILED SKIPPED && echo "tests: $((TOTAL - FAILED - SKIPPED)) passed, $((FAILED + ERRORS)) failed, $SKIPPED skipped"; } || true
rm -f "$LOG"
exit $RC
