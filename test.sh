#!/usr/bin/env bash
# Builds every add-in, stand-in and the host runner, then runs all tests under Mono (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
if [ -z "${DISPLAY:-}" ]; then exec xvfb-run -a -s "-screen 0 1280x1024x24" "$0" "$@"; fi
export MONO_IOMAP=all
# Mono's WinForms crashed once in libX11's XFilterEvent (X input method) under Xvfb; the tests type no text through one.
export MONO_WINFORMS_XIM_STYLE=disabled
dotnet build GpAddIns.slnx -nologo -v quiet
console="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0
for dll in tests/*/bin/Debug/*.Tests.dll; do
  # Written to a file: a stand-in server left by a crashed run must not hold the output open.
  timeout 1500 mono "$console" "$dll" -noshadow -noappdomain > "$dll.log" 2>&1 || true
  out=$(cat "$dll.log")
  echo "$out"
  summary=$(echo "$out" | grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" | tail -1 || true)
  if [ -z "$summary" ]; then echo "no test summary for $dll"; failed=$((failed + 1)); continue; fi
  total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
  errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
  fails=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
  skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
  passed=$((passed + total - fails - skipped)); failed=$((failed + fails + errors))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
