#!/usr/bin/env bash
# Starts the backend stand-in (stubs/Backend) in the background, waits until it answers, then runs the host
# example against it; the backend stops when the host exits. Arguments go to the host (e.g. --fresh).
set -u
cd "$(dirname "$0")/.."
url=http://127.0.0.1:5080
log="${TMPDIR:-/tmp}/cydero-backend.log"

if curl -fs "$url/v1.3/Version" >/dev/null 2>&1; then
    echo "Something already answers at $url: stop it first." >&2
    exit 1
fi
echo "Starting the backend stand-in at $url; its log (registration codes, reset passwords): $log"
setsid dotnet run --project stubs/Backend -- --urls "$url" >"$log" 2>&1 &
backend=$!
trap 'kill -- -$backend 2>/dev/null; wait $backend 2>/dev/null' EXIT
for _ in $(seq 1 240); do
    curl -fs "$url/v1.3/Version" >/dev/null 2>&1 && break
    if ! kill -0 "$backend" 2>/dev/null; then
        echo "The backend stand-in stopped; see $log" >&2
        exit 1
    fi
    sleep 0.5
done
curl -fs "$url/v1.3/Version" >/dev/null 2>&1 || { echo "The backend stand-in does not answer; see $log" >&2; exit 1; }

dotnet run --project host -- --backend "$url" "$@"
