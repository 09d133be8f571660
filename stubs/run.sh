#!/usr/bin/env bash
# Runs the program against the stand-in server: builds it if needed, starts stubs/server.py with
# stubs/data.json (or $DATA) on a free port, starts the program with http_proxy pointing at it
# (under xvfb-run -a when no display is set) and stops the server when the program ends.
# Server log: ${TMPDIR:-/tmp}/stubs-server.log. The sign-in PIN is printed here and on the
# http://twitter.com/oauth/authorize page.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
root="$(dirname "$here")"
exe="$root/src/bin/Debug/net48/WindowsFormsApplication1.exe"
[ -f "$exe" ] || dotnet build "$root/src/WindowsFormsApplication1.csproj"

log="${TMPDIR:-/tmp}/stubs-server.log"
exec 3< <(exec python3 -u "$here/server.py" --port 0 --data "${DATA:-$here/data.json}" 2>"$log")
srv=$!
trap 'kill "$srv" 2>/dev/null || true' EXIT
trap 'exit 1' INT TERM HUP
read -r line <&3 || { echo "server did not start, see $log" >&2; exit 1; }
port="${line#PORT=}"
cat <&3 &  # passes on the server's PIN lines
echo "stand-in server on 127.0.0.1:$port (log: $log)"

export http_proxy="http://127.0.0.1:$port" MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  xvfb-run -a mono "$exe" "$@"
else
  mono "$exe" "$@"
fi
