#!/usr/bin/env bash
# Builds Terminal and starts it under Mono with its stand-ins (see README); arguments such as
# /debug go to the program. The working folder is stubs/, where the updater stand-in lies.
set -e
cd "$(dirname "$0")"
dotnet build src -c Release -nologo -v q -clp:ErrorsOnly
. stubs/setup.sh
cd stubs
mono ../src/bin/Release/net48/Terminal.exe "$@"
