#!/usr/bin/env bash
# Builds every project in Program.sln and runs every test: the calculation library's under
# dotnet test, the logon dialog's under Mono and Xvfb with HOME in a fresh temp folder, so that the
# user's own settings are never touched.
set -e
cd "$(dirname "$0")"
dotnet build Program.sln
dotnet test 001_CalcLibrary/tests --no-build
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
HOME="$(mktemp -d)" xvfb-run -a mono "$runner" 002_DBLogonDialod/tests/bin/Debug/net48/DBLogonDialod.Tests.dll -noshadow
