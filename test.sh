#!/usr/bin/env bash
# Builds Suite.sln and runs the tests under mono and Xvfb. Installs what a new machine lacks first.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all

need=()
command -v mono >/dev/null 2>&1 || need+=(mono-devel)
command -v mcs >/dev/null 2>&1 || need+=(mono-devel)
command -v xvfb-run >/dev/null 2>&1 || need+=(xvfb)
command -v xauth >/dev/null 2>&1 || need+=(xauth)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi

dotnet restore Suite.sln -v q
dotnet build Suite.sln --no-restore -v q -clp:NoSummary -nologo

runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
log=$(mktemp)
set +e
timeout 1500 xvfb-run -a mono "$runner" bin/Suite.Tests.dll -parallel none -noshadow -noappdomain | tee "$log"
rc=${PIPESTATUS[0]}
set -e
summary=$(grep -aE 'Total: [0-9]+' "$log" | tail -n 1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
exit "$rc"
