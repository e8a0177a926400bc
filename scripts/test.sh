#!/bin/bash
# Builds the program and its tests, starts the program, runs the tests with xunit.console under
# mono, stops the program, and ends with a line "N passed, N failed". The program runs under a
# German culture, as on a server whose month names are not English.
root=$(cd "$(dirname "$0")/.." && pwd)
export EDMS_URL="http://127.0.0.1:${EDMS_PORT:-8080}/"
export EDMS_DATABASE="$root/src/App_Data/EDMS.db"
dotnet build "$root/tests/EDMSAPI.Tests/EDMSAPI.Tests.csproj" -nologo -v q -clp:ErrorsOnly || exit 1
LC_ALL=de_DE.UTF-8 bash "$root/scripts/start.sh" || { bash "$root/scripts/stop.sh"; exit 1; }
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472" -name xunit.console.exe)
mono "$runner" "$root/tests/EDMSAPI.Tests/bin/EDMSAPI.Tests.dll" 2>&1 | tee /tmp/edms-tests.log
status=${PIPESTATUS[0]}
bash "$root/scripts/stop.sh"
awk '/Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+/ { gsub(",", ""); total = $3; failed = $5 + $7 }
     END { if (total == "") print "0 passed, 1 failed"; else print total - failed " passed, " failed " failed" }' /tmp/edms-tests.log
exit $status
