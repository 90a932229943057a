#!/usr/bin/env bash
# Builds, serves LorvaFen on ports of its own with a fresh database, runs the tests, stops
# what it started, and ends with the line "N passed, N failed".
set -uo pipefail
root=$(cd "$(dirname "$0")" && pwd)
export HTTP_PORT=${TEST_HTTP_PORT:-8180} FCGI_PORT=${TEST_FCGI_PORT:-9180} PG_PORT=${TEST_PG_PORT:-5533}
export RUN_DIR="$root/run/test" FRESH_DB=1
mkdir -p "$RUN_DIR"
dotnet build "$root/src/LorvaFen.csproj" -nologo -v q && dotnet build "$root/tests/LorvaFen.Tests" -nologo -v q \
    || { echo "0 passed, 1 failed"; exit 1; }
# The rule tests reach the test database through the test assembly's config.
sed -i "s/Port=[0-9]*/Port=$PG_PORT/" "$root"/tests/LorvaFen.Tests/bin/Debug/net48/LorvaFen.Tests.dll.config
SKIP_BUILD=1 "$root/start.sh" > "$root/run/test.log" 2>&1 &
site=$!
trap 'kill $site 2>/dev/null; wait $site 2>/dev/null' EXIT
export LORVAFEN_URL="http://127.0.0.1:$HTTP_PORT/"
for i in $(seq 1 120); do
    curl -s -o /dev/null "${LORVAFEN_URL}login.aspx" && break
    kill -0 $site 2>/dev/null || { cat "$root/run/test.log"; echo "0 passed, 1 failed"; exit 1; }
    sleep 1
done
out="$root/run/test-results"
rm -rf "$out"
dotnet test "$root/tests/LorvaFen.Tests" --no-build -nologo --logger "trx;LogFileName=results.trx" --results-directory "$out"
rc=$?
trx="$out/results.trx"
passed=$(grep -o 'passed="[0-9]*"' "$trx" 2>/dev/null | head -1 | tr -dc 0-9)
failed=$(grep -o 'failed="[0-9]*"' "$trx" 2>/dev/null | head -1 | tr -dc 0-9)
[ -n "$passed" ] || { passed=0; failed=1; }
[ "$rc" = 0 ] || [ "${failed:-0}" != 0 ] || failed=1
echo "$passed passed, ${failed:-0} failed"
exit $rc
