#!/usr/bin/env bash
# Builds everything and runs the tests against the services that setup.sh starts.
set -e
cd "$(dirname "$0")"
source ./setup.sh
dotnet build -nologo
dotnet test --no-build -nologo
