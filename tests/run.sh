#!/usr/bin/env bash
# Builds the program and the tests, runs the tests under mono and ends with "N passed, N failed".
# Needs a display: run it under xvfb-run (as .ci/run does).
set -u
cd "$(dirname "$0")/.."
dotnet build tests/BRARITIA.Tests/BRARITIA.Tests.csproj -nologo -v q || exit 1
runner=$(find ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472 -name xunit.console.exe | head -n 1)
cd tests/BRARITIA.Tests/bin/Debug/net48
MONO_IOMAP=all mono "$runner" BRARITIA.Tests.dll -noshadow -parallel none -xml results.xml
code=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
exit $code
