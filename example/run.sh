#!/usr/bin/env bash
# Builds the example, starts the SQL Server stand-in (unless one already listens on the port of App.config),
# starts the example on the current display (or under Xvfb when there is none), and stops the stand-in it started.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build example/Example.csproj -nologo -v q
out=example/bin/Debug/net48
port=$(grep -o '127\.0\.0\.1,[0-9]*' "$out/ProductionCommon.Example.exe.config" | cut -d, -f2)
started=""
if ! (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null; then
  mono "$out/SqlServerStandIn.exe" "$port" "$out/dane.xml" &
  started=$!
  trap 'kill "$started" 2>/dev/null || true' EXIT
  for _ in $(seq 50); do (exec 3<>"/dev/tcp/127.0.0.1/$port") 2>/dev/null && break; sleep 0.2; done
fi
if [ -n "${DISPLAY:-}" ]; then
  mono "$out/ProductionCommon.Example.exe"
else
  xvfb-run -a mono "$out/ProductionCommon.Example.exe"
fi
