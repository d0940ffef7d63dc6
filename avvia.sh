#!/usr/bin/env bash
# Starts the program with the stand-ins: builds, runs the video-site stand-in on 127.0.0.1:PORTA
# (8080 by default) in the background, and runs the program from its output folder with the
# browser-engine stand-in and http_proxy pointing the site's fixed host names at this machine.
# Uses xvfb-run when there is no DISPLAY; the site stops when the program closes.
set -e
cd "$(dirname "$0")"
PORTA=${PORTA:-8080}
dotnet build -v q -nologo ZeroRicerkeYoutube.slnx
mono stubs/VideoSite/bin/Debug/net48/VideoSite.exe "$PORTA" &
trap "kill $!" EXIT
export MONO_BROWSER_ENGINE=webkit MONO_PATH="$PWD/stubs/MonoWebKit/bin/Debug/net48" http_proxy="http://127.0.0.1:$PORTA"
cd src/bin/Debug/net48
if [ -z "$DISPLAY" ]; then xvfb-run -a -s "-screen 0 1024x768x24" mono ZeroRicerkeYoutube.exe; else mono ZeroRicerkeYoutube.exe; fi
