#!/bin/bash
# Builds torneLinBatch, installs it into \PROGRAM FILES\torneLinBatch\ (with MONO_IOMAP=all that is
# "/PROGRAM FILES/torneLinBatch"), starts the stand-in back office for GET and runs the program there
set -e
cd "$(dirname "$0")"
dotnet build src -c Release
folder="/PROGRAM FILES/torneLinBatch"
mkdir -p "$folder"
cp src/bin/Release/net48/torneLinBatch.exe src/bin/Release/net48/*.dll "$folder/"
# A config that is already installed holds the saved settings: keep it
cp -n src/bin/Release/net48/torneLinBatch.exe.config "$folder/"
python3 -m http.server 8765 --bind 127.0.0.1 --directory stubs/server >/dev/null 2>&1 &
pids=$!
if [ -z "$DISPLAY" ]; then
  export DISPLAY=:99
  Xvfb :99 -screen 0 800x600x24 >/dev/null 2>&1 &
  pids="$pids $!"
  sleep 1
  # Forms are activated only under a window manager
  openbox >/dev/null 2>&1 &
  pids="$pids $!"
fi
trap "kill $pids" EXIT
cd "$folder"
MONO_IOMAP=all LANG=C.UTF-8 mono torneLinBatch.exe
