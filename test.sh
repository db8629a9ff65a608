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
# Mono's net.tcp listener can throw on a pool thread when it accepts a client while its host closes, which would
# end the whole run: the runner runs from a copy whose config keeps such a throw to its own thread.
tools=$(mktemp -d)
cp "$(dirname "$runner")"/*.dll "$(dirname "$runner")"/xunit.console.exe* "$tools"/
sed -i 's|<runtime>|<runtime><legacyUnhandledExceptionPolicy enabled="1" />|' "$tools/xunit.console.exe.config"
log=$(mktemp)
set +e
setsid timeout 1500 xvfb-run -a mono "$tools/xunit.console.exe" bin/Suite.Tests.dll -parallel none -noshadow -noappdomain >"$log" 2>&1 &
pid=$!
tail -n +1 -f --pid=$pid "$log" &
# A thread a test leaves behind can keep mono up after the summary: it gets a minute to end, then the run is ended.
while kill -0 $pid 2>/dev/null && ! grep -aqE 'Total: [0-9]+' "$log"; do sleep 2; done
for i in $(seq 30); do kill -0 $pid 2>/dev/null || break; sleep 2; done
kill -- -$pid 2>/dev/null
wait $pid
rc=$?
sleep 1
set -e
summary=$(grep -aE 'Total: [0-9]+' "$log" | tail -n 1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
[ -n "$summary" ] && rc=$(( failed + errors > 0 ? 1 : 0 ))
exit "$rc"
