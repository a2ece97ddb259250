#!/bin/bash
# Starts the Tuner program with the stand-ins of stubs/ (see README.md).
# On a machine without a display: xvfb-run -a ./start.sh
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN="$ROOT/002_Tuner/bin/Debug/net48"
[ -f "$BIN/Tuner.exe" ] || dotnet build "$ROOT/Tuner.sln"
cd "$BIN"
# Tuner.ini points at the example data file, only when it is missing.
[ -f Tuner.ini ] || printf '[Settings]\nPath=%s\n' "$ROOT/example/Tuner.dat" > Tuner.ini
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry"
# Antenna selector stand-in, when the example data file turns the COM antenna selection on: the
# program opens COM3, stubs/AntSim sends "Antenne NN" on COM13 (a socat pty pair here); it reads a
# new antenna number from the pipe AntSim.in (echo 2 > AntSim.in). Both stop when the program ends.
if grep -q '^ComPort_ANT 1,COM3,' "$ROOT/example/Tuner.dat"; then
    ANTSIM="$ROOT/stubs/AntSim/bin/Debug/net48/AntSim.exe"
    [ -f "$ANTSIM" ] || dotnet build "$ROOT/Tuner.sln"
    rm -f COM3 COM13
    socat pty,link=COM3,raw,echo=0 pty,link=COM13,raw,echo=0 & ANT_PIDS="$!"
    timeout 5 sh -c 'until [ -e COM13 ]; do sleep 0.1; done'
    [ -p AntSim.in ] || mkfifo AntSim.in
    exec 3<>AntSim.in
    mono "$ANTSIM" COM13 1 <AntSim.in >/dev/null & ANT_PIDS="$ANT_PIDS $!"
    trap 'kill $ANT_PIDS 2>/dev/null' EXIT
fi
mono Tuner.exe
