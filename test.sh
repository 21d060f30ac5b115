#!/usr/bin/env bash
# Installs what is missing, loads the database, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
bash setup.sh
dotnet test tests/UID08028B.Tests.csproj
