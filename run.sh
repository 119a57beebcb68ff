#!/bin/bash
# ./run.sh test : cài những gì còn thiếu, build, khởi động site, chạy tests rồi dừng
# ./run.sh start: cài, build và chạy site trên http://127.0.0.1:8080/ cho đến khi Ctrl+C
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
export MONO_IOMAP=all
export BUSMAP_DB_SOCKET=$RUN/mysql.sock
# nạp lại dữ liệu (tests cũng chạy lệnh này sau khi đổi dữ liệu)
export BUSMAP_LOAD_DATA="mariadb --socket=$BUSMAP_DB_SOCKET -u root < $ROOT/src/App_Data/BUS_demo.sql"

install() {
    local missing=""
    for p in mono-complete mono-fastcgi-server4 nginx mariadb-server mariadb-client python3-pymysql; do
        dpkg -s $p >/dev/null 2>&1 || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $missing
    fi
}

wait_port() {
    for i in $(seq 1 60); do
        (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null && return 0
        sleep 1
    done
    echo "port $1 did not open" >&2; return 1
}

start() {
    stop
    mkdir -p $RUN
    # MariaDB trong thư mục riêng, nạp lại BUS_demo.sql, rồi stand-in SQL Server trên cổng 1433
    [ -d $RUN/mysql/mysql ] || mariadb-install-db --no-defaults --datadir=$RUN/mysql --user=root \
        --auth-root-authentication-method=normal > $RUN/mariadb-install.log
    rm -f $BUSMAP_DB_SOCKET
    mariadbd --no-defaults --datadir=$RUN/mysql --socket=$BUSMAP_DB_SOCKET --skip-networking --user=root > $RUN/mariadb.log 2>&1 &
    echo $! > $RUN/mariadb.pid
    for i in $(seq 1 60); do [ -S $BUSMAP_DB_SOCKET ] && break; sleep 1; done
    bash -c "$BUSMAP_LOAD_DATA"
    /usr/bin/python3 stubs/sqlserver/tds_server.py 1433 $BUSMAP_DB_SOCKET BUS_demo > $RUN/tds.log 2>&1 &
    echo $! > $RUN/tds.pid
    fastcgi-mono-server4 /applications=/:$ROOT/src /socket=tcp:127.0.0.1:9000 > $RUN/fastcgi.log 2>&1 &
    echo $! > $RUN/fastcgi.pid
    nginx -p $ROOT/ -c host/nginx.conf > $RUN/nginx.log 2>&1 &
    wait_port 1433; wait_port 9000; wait_port 8080
    curl -s -o /dev/null http://127.0.0.1:8080/GUI/AdminPackage/LoginUI.aspx || true
}

stop() {
    for f in $RUN/*.pid; do
        pid=$(cat $f 2>/dev/null) || continue
        kill $pid 2>/dev/null && while kill -0 $pid 2>/dev/null; do sleep 0.2; done
        rm -f $f
    done
    return 0
}

install
dotnet build src -v q -nologo
case "$1" in
    test)
        trap stop EXIT
        start
        dotnet test tests -nologo ;;
    start)
        trap stop EXIT INT TERM
        start
        echo "Site: http://127.0.0.1:8080/ (Ctrl+C dừng)"
        wait ;;
    *) echo "usage: ./run.sh test|start"; exit 2 ;;
esac
