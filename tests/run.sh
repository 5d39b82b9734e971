#!/usr/bin/env bash
# Builds everything, runs the xunit tests under Mono and Xvfb, and ends with "N passed, M failed".
set -u
cd "$(dirname "$0")/.."
dotnet build tests/ExcelExport.Tests/ExcelExport.Tests.csproj -c Release -nologo -v q -clp:ErrorsOnly || { echo "0 passed, 1 failed"; exit 1; }
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
xvfb-run -a mono "$runner" tests/ExcelExport.Tests/bin/Release/net48/ExcelExport.Tests.dll -noshadow -parallel none 2>&1 | tee "$log"
line=$(grep -E "Total: [0-9]+" "$log" | tail -n 1)
total=$(echo "$line" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$line" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$line" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$line" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
rm -f "$log"
if [ -z "$line" ]; then echo "0 passed, 1 failed"; exit 1; fi
failed=$((failed + errors))
echo "$((total - failed - skipped)) passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
