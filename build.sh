#!/usr/bin/env bash
# Builds the stand-ins in stubs/ and the site (src/bin/BrilaBex.dll).
set -euo pipefail
cd "$(dirname "$(readlink -f "$0")")"
for p in stubs/SqlServer stubs/SmtpSink stubs/MessageBus stubs/RemoteCallback stubs/OpenJobService stubs/PaymentGateway; do
  dotnet build -c Release "$p" -v q -nologo; done
dotnet build BrilaBex.csproj -v q -nologo
