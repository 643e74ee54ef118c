#!/usr/bin/env bash
# Plays the game in the terminal: the host (which plays Unity's part) together with the game server
# stand-in on port 5180. Builds first if the binaries are missing or older than the sources.
#   bash example/play.sh --dev                                  play by typing commands
#   bash example/play.sh --dev --script example/session.txt    play a session from a file
# Other options: --release, --wechat <openid> [nickname] [sex], --lat <lat> --lon <lon>, --data <dir>.
# The server stand-in's log (e.g. SMS codes) goes to stderr with the prefix "[server] ". To keep one server
# for several sessions, start it first: dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll --port 5180
set -euo pipefail
cd "$(dirname "$0")/.."
HOST=example/bin/Debug/net10.0/Host.dll
SERVER=stubs/GameServer/bin/Debug/net10.0/GameServer.dll

if [ ! -f "$HOST" ] || [ ! -f "$SERVER" ] || \
   [ -n "$(find src stubs example -path '*/bin' -prune -o -path '*/obj' -prune -o \( -name '*.cs' -o -name '*.xml' -o -name '*.json' -o -name '*.csproj' \) -newer "$HOST" -print -quit)" ]; then
  dotnet build example/Host.csproj -nologo -v q >&2
  dotnet build stubs/GameServer/GameServer.csproj -nologo -v q >&2
  touch "$HOST"
fi

listening() { (exec 3<>/dev/tcp/127.0.0.1/5180) 2>/dev/null; }
# A server stand-in already listening (started by hand for several sessions) is used as it is.
if ! listening; then
  dotnet "$SERVER" --port 5180 > >(sed -u 's/^/[server] /' >&2) 2>&1 &
  SERVER_PID=$!
  trap 'kill "$SERVER_PID" 2>/dev/null || true' EXIT
  for _ in $(seq 100); do listening && break; sleep 0.1; done
fi

dotnet "$HOST" "$@"
