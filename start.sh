#!/usr/bin/env bash
# Starts the site: the SQL Server stand-in (stubs/SqlServer) on the port that web.config names,
# fastcgi-mono-server4 for src/TALMERA, and nginx in front on http://127.0.0.1:8080/.
# Any .sql files given are run by the stand-in at start. DB names its SQLite file (default
# run/hospital.db). Ctrl-C stops all three.
set -eu
cd "$(dirname "$0")"
mkdir -p run
sql=$([ $# -eq 0 ] || realpath "$@")
port=$(grep -o '127.0.0.1,[0-9]*' src/TALMERA/web.config | cut -d, -f2)
dotnet build -c Release -o run/SqlServer stubs/SqlServer >/dev/null
trap 'kill 0' EXIT
dotnet run/SqlServer/SqlServer.dll "$port" "${DB:-run/hospital.db}" src/TALMERA/App_Data/schema.sql $sql &
until (exec 3<>/dev/tcp/127.0.0.1/"$port") 2>/dev/null; do sleep 0.2; done
fastcgi-mono-server4 /applications=/:"$PWD/src/TALMERA" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf &
wait
