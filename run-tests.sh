#!/usr/bin/env bash
# Builds Terminal and its tests and runs them under Mono, with the stand-ins of stubs/ and inside
# a virtual X display with a window manager (icewm), as the README says.
set -e
cd "$(dirname "$0")"
. stubs/setup.sh
xvfb-run -a -s "-screen 0 1024x768x24" bash -c 'icewm >/dev/null 2>&1 & sleep 1; dotnet test tests --logger "console;verbosity=normal" "$@"' run-tests "$@"
