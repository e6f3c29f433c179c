#!/usr/bin/env bash
# The test command: builds everything, starts the Active Directory stand-in (stubs/ad-ldap)
# and runs the xunit tests under Mono and Xvfb, as the program runs (README).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build ADManager.sln -nologo -v q
bash stubs/ad-ldap/ad-ldap.sh start
trap 'bash stubs/ad-ldap/ad-ldap.sh stop' EXIT
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rc=0
LD_PRELOAD=libnss_wrapper.so NSS_WRAPPER_HOSTS="$PWD/stubs/ad-ldap/hosts" xvfb-run -a -s "-screen 0 1024x768x24" \
  mono "$runner" tests/ADManager.Tests/bin/Debug/net48/ADManager.Tests.dll -noshadow -parallel none 2>&1 \
  | grep -v gdip_bitmap_ensure_surface | tee /tmp/adbrowser-tests.out || rc=$?
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/adbrowser-tests.out \
  | { read -r t e f s && echo "$((t - e - f - s)) passed, $((e + f)) failed, $s skipped"; }
exit $rc
