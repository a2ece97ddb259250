#!/bin/bash
# Starts the Tuner program with the stand-ins of stubs/ (see README.md).
# On a machine without a display: xvfb-run -a ./start.sh
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN="$ROOT/002_Tuner/bin/Debug/net48"
[ -f "$BIN/Tuner.exe" ] || dotnet build "$ROOT/Tuner.sln"
SIM="$ROOT/stubs/TrcvSim/bin/Debug/net48/TrcvSim.exe"
[ -f "$SIM" ] || dotnet build "$ROOT/Tuner.sln"
cd "$BIN"
# Tuner.ini points at the example data file, only when it is missing.
[ -f Tuner.ini ] || printf '[Settings]\nPath=%s\n' "$ROOT/example/Tuner.dat" > Tuner.ini
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry"
# The radio: a socat pty pair (the data file's ComPort_TRX, e.g. COM1, for the program and COM11 for the
# stand-in) and TrcvSim for the data file's transceiver; it reads state lines from the pipe TrcvSim.in
# and logs to TrcvSim.log. Both end with the program.
DAT="$(sed -n 's/^Path=//p' Tuner.ini | tr -d '\r')"
MODEL="$(sed -n 's/^Transceiver //p' "$DAT" | tr -d '\r')"
PORT="$(sed -n 's/^ComPort_TRX //p' "$DAT" | tr -d '\r ')"
rm -f "$PORT" "${PORT}1" TrcvSim.in
socat pty,link="$PORT",raw,echo=0 pty,link="${PORT}1",raw,echo=0 & SOCAT_PID=$!
mkfifo TrcvSim.in
exec 3<>TrcvSim.in
for i in $(seq 50); do [ -e "${PORT}1" ] && break; sleep 0.1; done
mono "$SIM" "$MODEL" "${PORT}1" <&3 >TrcvSim.log 2>&1 & SIM_PID=$!
exec 3>&-
trap 'kill $SIM_PID $SOCAT_PID 2>/dev/null; rm -f TrcvSim.in' EXIT
mono Tuner.exe
