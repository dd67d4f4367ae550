#!/usr/bin/env bash
# Builds the library, the PowerPacks stand-in, the example and the tests, and runs the tests
# under Mono inside Xvfb with a CUPS-PDF printer as the default queue.
# Installs what a clean Debian machine lacks. Prints "N passed, N failed" last.
set -u
cd "$(dirname "$0")"
root=$(pwd)

# 1. Debian packages
need=""
for p in mono-devel libgdiplus xvfb xauth fonts-wqy-zenhei cups printer-driver-cups-pdf poppler-utils; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq --no-install-recommends $need >/dev/null || { echo "apt-get install failed"; echo "0 passed, 1 failed"; exit 1; }
fi

# 2. X server
export DISPLAY=${TEST_DISPLAY:-:71}
n=${DISPLAY#:}
pid=$(tr -d ' \n' < "/tmp/.X$n-lock" 2>/dev/null)
if [ -z "$pid" ] || ! grep -qs "^Xvfb$" "/proc/$pid/comm" || grep -qs "^State:[[:space:]]*Z" "/proc/$pid/status"; then
  rm -f "/tmp/.X$n-lock" "/tmp/.X11-unix/X$n"   # left by a server that was killed (or is a zombie)
  Xvfb "$DISPLAY" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  for i in $(seq 50); do [ -S "/tmp/.X11-unix/X$n" ] && break; sleep 0.2; done
fi

# 3. CUPS with the PDF printer as the default queue
up() { lpstat -r 2>/dev/null | grep -qx "scheduler is running"; }
up || cupsd
for i in $(seq 50); do up && break; sleep 0.2; done
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_noopt.ppd
lpadmin -d PDF

# 4. Build (NuGet restore included)
dotnet build example/InvoiceLayoutExample.csproj -nologo -v q >/tmp/example-build.log 2>&1 || { cat /tmp/example-build.log; echo "0 passed, 1 failed"; exit 1; }
dotnet build tests/InvoiceLayout.Tests.csproj -nologo -v q >/tmp/tests-build.log 2>&1 || { cat /tmp/tests-build.log; echo "0 passed, 1 failed"; exit 1; }

# 5. Tests
runner=$(ls "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
out=$(mktemp)
timeout 1500 mono "$runner" tests/bin/Debug/net48/InvoiceLayout.Tests.dll -parallel none -noshadow 2>&1 | grep -v "^SendMessage (" | tee "$out"
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+" "$out" | tail -1)
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/'); errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/'); skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
if [ -z "$summary" ]; then echo "0 passed, 1 failed"; exit 1; fi
passed=$((total - failed - skipped)); failed=$((failed + errors))
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
