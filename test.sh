#!/bin/bash
# Builds everything and runs all tests under Mono and Xvfb (see README.md).
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$ROOT/Tuner.sln"
cd "$ROOT/Tests/bin/Debug/net48"
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry"
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono xunit.console.exe Tuner.Tests.dll -appdomains denied -parallel none > test-output.txt 2>&1
rc=$?
cat test-output.txt
# The closing line in the plain form "N passed, N failed".
awk '/Total:/ { gsub(",", ""); for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Errors:") e = $(i+1); if ($i == "Failed:") f = $(i+1) } }
     END { if (t == "") t = 0; print "Tests: " (t - e - f) " passed, " (e + f) " failed" }' test-output.txt
exit $rc
