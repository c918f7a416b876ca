#!/usr/bin/env bash
# Builds Program and starts it on the current display, over the Windows and mouse stand-in
# (stubs/win32; WIN32STUB_DEVICE and WIN32STUB_LOG choose the device and the log) and the local
# news and update server stand-in (stubs/server, on 127.0.0.1:47113, as the shipped settings say).
set -e
cd "$(dirname "$0")"
dotnet build Program.sln -nologo -v q
source stubs/win32/env.sh
export WIN32STUB_LOG="${WIN32STUB_LOG:-$PWD/win32stub.log}"
python3 stubs/server/server.py --port 47113 --record "$PWD/server-posts.log" &
server=$!
trap 'kill $server' EXIT
mono 002_LORVEZA/bin/Debug/net48/LORVEZA.exe "$@"
