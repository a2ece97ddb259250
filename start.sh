#!/bin/bash
# Starts the Tuner program with the stand-ins of stubs/ (see README.md).
# On a machine without a display: xvfb-run -a ./start.sh
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN="$ROOT/002_Tuner/bin/Debug/net48"
SIM="$ROOT/stubs/TunerBoardSim/bin/Debug/net48/TunerBoardSim.exe"
[ -f "$BIN/Tuner.exe" ] && [ -f "$SIM" ] || dotnet build "$ROOT/Tuner.sln"
cd "$BIN"
# Tuner.ini points at the example data file, only when it is missing.
[ -f Tuner.ini ] || printf '[Settings]\nPath=%s\n' "$ROOT/example/Tuner.dat" > Tuner.ini
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry"
# The tuner-board stand-in at the example data file's Tuner_IP/Tuner_Port, stopped on exit.
mono "$SIM" 54123 127.0.0.2 &
trap "kill $!" EXIT
mono Tuner.exe
