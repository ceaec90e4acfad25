#!/usr/bin/env bash
# 安裝缺少的套件、啟動PostgreSQL、載入資料表與範例資料、建置並啟動網站(nginx + fastcgi-mono-server4)
#   bash run.sh test   再執行 dotnet test，結束時停止網站
#   bash run.sh serve  網站留在前景執行
set -euo pipefail
cd "$(dirname "$0")"
root=$(pwd)
export MONO_IOMAP=all

if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || [ ! -x /usr/lib/postgresql/15/bin/postgres ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete mono-fastcgi-server4 nginx-light postgresql-15 >/dev/null
fi

pg_ctlcluster 15 main start 2>/dev/null || pg_lsclusters | grep -q "15 *main.*online"
su postgres -c "psql -tAc \"select 1 from pg_roles where rolname='tsb'\"" | grep -q 1 \
    || su postgres -c "psql -c \"create role tsb login password 'tsb'\""
su postgres -c "psql -tAc \"select 1 from pg_database where datname='tsbreceipt'\"" | grep -q 1 \
    || su postgres -c "createdb -O tsb tsbreceipt"
for f in schema seed; do
    PGOPTIONS="-c client_min_messages=warning" PGPASSWORD=tsb psql -q -v ON_ERROR_STOP=1 -h localhost -U tsb -d tsbreceipt -f "src/App_Data/$f.sql"
done

dotnet build -nologo -v q src/tsbReceiptT.Web.csproj

mkdir -p .run
[ -f .run/nginx.pid ] && kill "$(cat .run/nginx.pid)" 2>/dev/null || true
pkill -f "fastcgi-mono-server4.exe /applications=/:$root/src" || true
sleep 1
fastcgi-mono-server4 /applications=/:"$root/src" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
fcgi=$!
stop() { kill "$(cat .run/nginx.pid)" "$fcgi" 2>/dev/null || true; }
trap stop EXIT
nginx -p "$root/" -c nginx.conf
url="http://127.0.0.1:8080/stubs/SignIn.aspx?UserSysNo=1&UserName=admin&UnitNo=A01&DefYear=115&ReturnUrl=/FrmtsbReceiptT_tsbReceipt/Default.aspx%3FMenuID%3DTSB01"
for i in $(seq 1 120); do
    curl -sf -o /dev/null -L -c .run/cookies "$url" && break
    sleep 2
done

if [ "${1:-test}" = serve ]; then
    echo "網站已啟動，請開啟: $url"
    wait "$fcgi"
else
    dotnet test tests/tsbReceiptT.Tests.csproj
fi
