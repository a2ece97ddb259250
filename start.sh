#!/bin/bash
# Starts the Tuner program with the stand-ins of stubs/ (see README.md).
# On a machine without a display: xvfb-run -a ./start.sh
set -e
ROOT="$(cd "$(dirname "$0")" && pwd)"
BIN="$ROOT/Tuner/bin/Debug/net48"
SIM="$ROOT/stubs/TrcvSim/bin/Debug/net48/TrcvSim.exe"
ANTSIM="$ROOT/stubs/AntSim/bin/Debug/net48/AntSim.exe"
BOARD="$ROOT/stubs/TunerBoardSim/bin/Debug/net48/TunerBoardSim.exe"
[ -f "$BIN/Tuner.exe" ] && [ -f "$SIM" ] && [ -f "$ANTSIM" ] && [ -f "$BOARD" ] || dotnet build "$ROOT/Tuner.sln"
cd "$BIN"
# Tuner.ini points at the example data file, only when it is missing.
[ -f Tuner.ini ] || printf '[Settings]\nPath=%s\n' "$ROOT/example/Tuner.dat" > Tuner.ini
export MONO_IOMAP=all MONO_REGISTRY_PATH="$ROOT/stubs/registry"
# The forms' Windows font "Microsoft Sans Serif" is mapped to Nimbus Sans (see stubs/fonts.conf).
export FONTCONFIG_FILE="$ROOT/stubs/fonts.conf"
# Every stand-in started here ends with the program.
PIDS=""
trap 'kill $PIDS 2>/dev/null; rm -f TrcvSim.in AntSim.in' EXIT
DAT="$(sed -n 's/^Path=//p' Tuner.ini | tr -d '\r')"
value() { sed -n "s/^$1 //p" "$DAT" | tr -d '\r '; }
# The tuner board: TunerBoardSim at the data file's Tuner_IP/Tuner_Port, logging to TunerBoardSim.log.
IP="$(value Tuner_IP)"; TPORT="$(value Tuner_Port)"
mono "$BOARD" "$TPORT" "$IP" >TunerBoardSim.log 2>&1 & PIDS="$PIDS $!"
# The radio: a socat pty pair (the data file's ComPort_TRX, e.g. COM1, for the program and COM11 for the
# stand-in), one more when the data file names a ComPort_TRX2 (PowerSDR, e.g. COM2 and COM21), and
# TrcvSim for the data file's transceiver; it reads state lines from the pipe TrcvSim.in and logs to
# TrcvSim.log.
MODEL="$(sed -n 's/^Transceiver //p' "$DAT" | tr -d '\r')"
SIMPORTS=""
for PORT in "$(value ComPort_TRX)" "$(value ComPort_TRX2)"; do
    [ -n "$PORT" ] && [ "$PORT" != "---" ] || continue
    rm -f "$PORT" "${PORT}1"
    socat pty,link="$PORT",raw,echo=0 pty,link="${PORT}1",raw,echo=0 & PIDS="$PIDS $!"
    timeout 5 sh -c "until [ -e '${PORT}1' ]; do sleep 0.1; done"
    SIMPORTS="$SIMPORTS ${PORT}1"
done
rm -f TrcvSim.in
mkfifo TrcvSim.in
exec 3<>TrcvSim.in
mono "$SIM" "$MODEL" $SIMPORTS <&3 >TrcvSim.log 2>&1 & PIDS="$PIDS $!"
exec 3>&-
# Antenna selector stand-in, when the data file (as the example does) turns the COM antenna selection on:
# the program opens COM3, stubs/AntSim sends "Antenne NN" on COM13 (a socat pty pair here); it reads a
# new antenna number from the pipe AntSim.in (echo 2 > AntSim.in). Coupler N of Koppler.dat is addressed
# at Tuner_IP's last octet + N - 1, so a board stand-in is started there too.
if grep -q '^ComPort_ANT 1,COM3,' "$DAT"; then
    rm -f COM3 COM13 AntSim.in
    socat pty,link=COM3,raw,echo=0 pty,link=COM13,raw,echo=0 & PIDS="$PIDS $!"
    timeout 5 sh -c 'until [ -e COM13 ]; do sleep 0.1; done'
    mkfifo AntSim.in
    exec 3<>AntSim.in
    mono "$ANTSIM" COM13 1 <&3 >/dev/null & PIDS="$PIDS $!"
    exec 3>&-
    for K in $(cut -d'|' -f3 "$(dirname "$DAT")/Koppler.dat" | tr -d '\r' | sort -un); do
        [ "$K" -gt 1 ] || continue
        mono "$BOARD" "$TPORT" "${IP%.*}.$(( ${IP##*.} + K - 1 ))" >"TunerBoardSim$K.log" 2>&1 & PIDS="$PIDS $!"
    done
fi
mono Tuner.exe
