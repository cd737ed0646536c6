#!/bin/bash
# Starts the site on a clean checkout: installs what is missing, sets up MariaDB, builds, and serves the
# site through fastcgi-mono-server4 behind nginx on 127.0.0.1. Running it again restarts the site.
# Settings: VFA_PORT (8080), VFA_FASTCGI_PORT (9000), VFA_DB_HOST (127.0.0.1), VFA_DB_PORT (3306),
# VFA_DB_USER (vfa), VFA_DB_PASSWORD (vfa).
set -e
cd "$(dirname "$0")"
: "${VFA_PORT:=8080}" "${VFA_FASTCGI_PORT:=9000}" "${VFA_DB_HOST:=127.0.0.1}" "${VFA_DB_PORT:=3306}"
: "${VFA_DB_USER:=vfa}" "${VFA_DB_PASSWORD:=vfa}"
run="$PWD/.run"
mkdir -p "$run"

missing=$(for p in mono-complete mono-fastcgi-server4 nginx-light mariadb-server; do
  dpkg -s $p >/dev/null 2>&1 || echo $p; done)
if [ -n "$missing" ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi

# MySql.Data 6.9 cannot read the NULL collation ids of MariaDB 10.10 and later.
cnf=/etc/mysql/mariadb.conf.d/90-vfa.cnf
printf '[mariadb]\nold_mode=UTF8_IS_UTF8MB3,NO_NULL_COLLATION_IDS\nport=%s\n' "$VFA_DB_PORT" > "$run/mariadb.cnf"
if ! cmp -s "$run/mariadb.cnf" $cnf; then
  cp "$run/mariadb.cnf" $cnf
  service mariadb stop >/dev/null 2>&1 || true
fi
mariadb-admin ping >/dev/null 2>&1 || service mariadb start
mariadb -e "CREATE DATABASE IF NOT EXISTS vfa;
  CREATE USER IF NOT EXISTS '$VFA_DB_USER'@'%' IDENTIFIED BY '$VFA_DB_PASSWORD';
  GRANT ALL ON vfa.* TO '$VFA_DB_USER'@'%';"
mariadb vfa < VfAccountApps.Domain.Models/vfa.sql

dotnet build web/VfAccountApps.Web.csproj -nologo -v q

db="server=$VFA_DB_HOST;port=$VFA_DB_PORT;database=vfa;user id=$VFA_DB_USER;password=$VFA_DB_PASSWORD"
cat > web/ConnectionStrings.config <<CONF
<connectionStrings>
  <add name="vfaEntities" providerName="System.Data.EntityClient" connectionString="metadata=res://VfAccountApps.Domain.Models/vfa.csdl|res://VfAccountApps.Domain.Models/vfa.ssdl|res://VfAccountApps.Domain.Models/vfa.msl;provider=MySql.Data.MySqlClient;provider connection string=&quot;$db&quot;" />
</connectionStrings>
CONF
cat > "$run/nginx.conf" <<CONF
pid $run/nginx.pid;
error_log $run/nginx.log;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:$VFA_PORT;
    root $PWD/web;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$VFA_FASTCGI_PORT;
    }
  }
}
CONF

for d in fastcgi nginx; do
  [ -f "$run/$d.pid" ] && kill "$(cat "$run/$d.pid")" 2>/dev/null && sleep 1
  rm -f "$run/$d.pid"
done
setsid fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:$VFA_FASTCGI_PORT \
  >"$run/fastcgi.log" 2>&1 < /dev/null &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"

url="http://127.0.0.1:$VFA_PORT/"
# The first request compiles the views.
for i in $(seq 120); do
  curl -sf -o /dev/null "${url}Account/LogOn" && break
  [ $i = 120 ] && { echo "the site did not answer"; tail -20 "$run/fastcgi.log"; exit 1; }
  sleep 2
done
echo "VfAccountApps is at $url"
