#!/usr/bin/env bash
# Builds the library and runs every test: MariaDB, a pty pair for the serial line, and real
# windows under Xvfb with openbox. Exits non-zero when the build or a test fails.
set -eu
cd "$(dirname "$0")/.."
racine=$(pwd)

# Ce qui manque sur la machine
paquets=""
for p in mono-devel libmono-system-windows-forms4.0-cil xvfb xauth openbox socat mariadb-server gcc; do
    dpkg -s "$p" >/dev/null 2>&1 || paquets="$paquets $p"
done
if [ -n "$paquets" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $paquets >/dev/null
fi

# MariaDB, la base et l'utilisateur touchpanel
if ! mysqladmin ping >/dev/null 2>&1; then
    mkdir -p /run/mysqld
    chown mysql:mysql /run/mysqld
    (mysqld_safe >/dev/null 2>&1 &)
    for i in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql <<SQL
DROP DATABASE IF EXISTS touchpanel;
CREATE DATABASE touchpanel;
CREATE OR REPLACE USER 'touchpanel'@'localhost' IDENTIFIED BY 'touchpanel';
GRANT ALL ON touchpanel.* TO 'touchpanel'@'localhost';
SQL
mysql touchpanel < src/MIVENIX/schema.sql

dotnet build tests/Tests.csproj -nologo -v q
dotnet build examples/Example/Example.csproj -nologo -v q
sortie=tests/bin/Debug/net48
gcc -shared -fPIC -O2 -o "$sortie/libmodemctl.so" stubs/modemctl/modemctl.c -ldl
runner=$(find "$(dotnet nuget locals global-packages -l | sed "s/^global-packages: //")xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe)

# La ligne série : COM7 pour le port, COM7.peer pour l'autre bout
cd "$sortie"
rm -f COM7 COM7.peer
socat pty,raw,echo=0,link=COM7 pty,raw,echo=0,link=COM7.peer &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null || true' EXIT
for i in $(seq 20); do [ -e COM7.peer ] && break; sleep 0.2; done

timeout 900 xvfb-run -a sh -c "openbox & sleep 1; LD_PRELOAD=$racine/$sortie/libmodemctl.so mono $runner Tests.dll -parallel none -noshadow"
