#!/usr/bin/env bash
# Starts the whole program on 127.0.0.1: the stand-ins in stubs/, fastcgi-mono-server4 with the
# site (src/, at /en) and nginx. Ctrl-C (or SIGTERM) stops them all.
# Settings (environment): PORT (web, 8080), DB_PORT (14330), SMTP_PORT (2525), FCGI_PORT (9000),
# OPENJOBS_PORT (8090, the open-jobs web-service stand-in; its URL goes into $SITE/Web.config),
# PAYMENT_PORT (billing stand-in, 8091),
# DATA (folder of this run's database, mail and files, /tmp/brilabex), NO_BUILD=1 to skip the build,
# LIMIT_BROWSER=true to send browsers other than IE and Firefox to BrowserNotSupported.aspx,
# SITE (the site folder to serve, src/; the tests serve a copy of it).
set -euo pipefail
cd "$(dirname "$(readlink -f "$0")")"
ROOT=$PWD
PORT=${PORT:-8080}; DB_PORT=${DB_PORT:-14330}; SMTP_PORT=${SMTP_PORT:-2525}; FCGI_PORT=${FCGI_PORT:-9000}
OPENJOBS_PORT=${OPENJOBS_PORT:-8090}; PAYMENT_PORT=${PAYMENT_PORT:-8091}
DATA=${DATA:-/tmp/brilabex}; SITE=$(readlink -f "${SITE:-src}")
if [ "${NO_BUILD:-}" != 1 ]; then bash build.sh >/dev/null; fi
mkdir -p "$DATA"/{ResumeViewed,ResumeSaved,CompanyImages,Temp,mail,nginx-body,nginx-fastcgi,nginx-proxy}
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait 2>/dev/null' EXIT INT TERM
wait_line() { # file, text: wait until a stand-in says it listens
  for _ in $(seq 200); do grep -q "$2" "$1" 2>/dev/null && return 0; sleep 0.1; done
  echo "not started: $1" >&2; cat "$1" >&2; exit 1
}
dotnet stubs/SqlServer/bin/Release/net10.0/SqlServer.dll --port "$DB_PORT" --schema db/schema.sql \
  --db "$DATA/brilabex.db" >"$DATA/sqlserver.log" 2>&1 & pids+=($!)
dotnet stubs/SmtpSink/bin/Release/net10.0/SmtpSink.dll --port "$SMTP_PORT" --dir "$DATA/mail" \
  >"$DATA/smtp.log" 2>&1 & pids+=($!)
dotnet stubs/OpenJobService/bin/Release/net10.0/OpenJobService.dll --port "$OPENJOBS_PORT" --db "$DATA/brilabex.db" \
  >"$DATA/openjobs.log" 2>&1 & pids+=($!)
dotnet stubs/PaymentGateway/bin/Release/net10.0/PaymentGateway.dll "$PAYMENT_PORT" >"$DATA/payment.log" 2>&1 & pids+=($!)
wait_line "$DATA/payment.log" listening
wait_line "$DATA/sqlserver.log" listening
wait_line "$DATA/smtp.log" listening
wait_line "$DATA/openjobs.log" listening
OPENJOBS_URL="http://127.0.0.1:$OPENJOBS_PORT/OpenJobWebService/service1.asmx" # applicationSettings can't go in local.config
grep -q "<value>$OPENJOBS_URL</value>" "$SITE/Web.config" ||
  sed -i "s#<value>http://[^<]*/OpenJobWebService/service1.asmx</value>#<value>$OPENJOBS_URL</value>#" "$SITE/Web.config"
SITE_URL="http://127.0.0.1:$PORT"
cat >"$SITE/local.config" <<XML
<appSettings>
  <add key="SiteURL" value="$SITE_URL" />
  <add key="RedirectSiteURL" value="$SITE_URL" />
  <add key="ConnectionString" value="Data Source=127.0.0.1,$DB_PORT;Initial Catalog=BrilaBex;User ID=sa;Password=brilabex" />
  <add key="PayPalUrl" value="http://127.0.0.1:$PAYMENT_PORT/cgi-bin/webscr" />
  <add key="AlipayGateway" value="http://127.0.0.1:$PAYMENT_PORT/gateway.do?" />
  <add key="smtpServerName" value="127.0.0.1" />
  <add key="smtpPort" value="$SMTP_PORT" />
  <add key="ResumeViewedPath" value="$DATA/ResumeViewed" />
  <add key="ResumeSavedPath" value="$DATA/ResumeSaved" />
  <add key="CompanyImagePath" value="$DATA/CompanyImages/" />
  <add key="TempFileLocation" value="$DATA/Temp" />
  <add key="LimitBrowserToInternetExplorer" value="${LIMIT_BROWSER:-false}" />
</appSettings>
XML
export MONO_IOMAP=all MONO_URI_DOTNETRELATIVEORABSOLUTE=true # .NET's reading of "/en/..." as a relative URI
# en-US is the culture of a request without a Lingo cookie (Global.asax sets it from the cookie).
LANG=en_US.UTF-8 fastcgi-mono-server4 /applications=/en:"$SITE" /socket=tcp:127.0.0.1:"$FCGI_PORT" \
  >"$DATA/mono.log" 2>&1 & pids+=($!)
sed -e "s#@PORT@#$PORT#; s#@FCGI_PORT@#$FCGI_PORT#; s#@DATA@#$DATA#g; s#@SRC@#$SITE#" \
  host/nginx.conf >"$DATA/nginx.conf"
nginx -c "$DATA/nginx.conf" -p "$DATA" >"$DATA/nginx.log" 2>&1 & pids+=($!)
for i in $(seq 600); do  # until the application answers (302 to the landing page)
  [ "$(curl -s -o /dev/null -w '%{http_code}' "$SITE_URL/en/default.aspx")" = 302 ] && break
  [ "$i" = 600 ] && { echo "the site did not answer; see $DATA/*.log" >&2; exit 1; }; sleep 0.2; done
echo "BrilaBex is ready: $SITE_URL/en/default.aspx"
wait -n "${pids[@]}"
