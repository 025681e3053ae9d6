#!/usr/bin/env bash
# Starts the stand-in game server, then the game against it; stops the server when the game ends.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo >/dev/null
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$@" >server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
sleep 1
dotnet start/bin/Debug/net10.0/Start.dll --server-list http://127.0.0.1:7101/IP.html
