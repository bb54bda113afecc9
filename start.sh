#!/usr/bin/env bash
# Starts the chat server replacement on 127.0.0.1 and the program (Chat.Host) on this console; type 'help' in it for the commands.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
port="${CHAT_SERVER_PORT:-8443}"
out="${CHAT_START_ARTIFACTS:-${TMPDIR:-/tmp}/chat-start}"
export CHAT_SERVER="127.0.0.1:$port" CHAT_SERVER_PORT="$port"

"$root/stubs/ChatServer/make-cert.sh"
dotnet build "$root/stubs/ChatServer/ChatServer.csproj" -o "$out/server" -v q -nologo >&2
dotnet build "$root/Chat.Host/Chat.Host.csproj" -o "$out/host" -v q -nologo >&2

dotnet "$out/server/ChatServer.dll" > "$out/server.log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; wait $server 2>/dev/null || true' EXIT
for i in $(seq 1 100); do
  (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break
  kill -0 $server 2>/dev/null || { cat "$out/server.log" >&2; exit 1; }
  sleep 0.2
done
echo "chat server on 127.0.0.1:$port (log: $out/server.log)" >&2

# 'restart' in the program exits with 75: the program starts again on the same data, the server keeps its accounts.
rc=75
while [ $rc -eq 75 ]; do
  set +e
  dotnet "$out/host/Chat.Host.dll" "$@"
  rc=$?
  set -e
done
exit $rc
