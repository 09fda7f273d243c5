#!/usr/bin/env bash
# Starts the program here with the stand-ins of stubs/: it builds, installs with the installer
# stand-in into .run/ (the registry lives in .run/registry), runs the licence server stand-in on
# 127.0.0.1:8642 and points the program's fixed server addresses at it through http_proxy.
# Uses the display in DISPLAY, or starts one with xvfb-run when there is none.
set -e
cd "$(dirname "$0")/.."
RUN="$PWD/.run"
mkdir -p "$RUN/registry"
dotnet build src/KidSafeBrowser.csproj -nologo -v q
dotnet build stubs/Installer/Installer.csproj -nologo -v q
export MONO_REGISTRY_PATH="$RUN/registry" MONO_IOMAP=all
mono stubs/Installer/bin/Debug/net48/Installer.exe "$RUN/BriviNia/KidSafeBrowser"
python3 stubs/licence_server.py 8642 "$RUN/error-reports.log" &
trap "kill $!" EXIT
export http_proxy=http://127.0.0.1:8642 no_proxy=127.0.0.1,localhost
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/KidSafeBrowser.exe
else
    xvfb-run -a -s "-screen 0 1280x1024x24" mono src/bin/Debug/net48/KidSafeBrowser.exe
fi
