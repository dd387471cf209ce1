#!/usr/bin/env bash
# Starts the program in the console host (the stand-in for the Xamarin.Forms platform).
set -e
cd "$(dirname "$0")"
source ./setup.sh
dotnet build stubs/Host -nologo -v q >/dev/null
exec mono stubs/Host/bin/Debug/net48/DravoTec.Host.exe
