#!/bin/bash
# ./run.sh test : cài những gì còn thiếu, build, khởi động site, chạy tests rồi dừng
# ./run.sh start: cài, build và chạy site trên http://127.0.0.1:8080/ cho đến khi Ctrl+C
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
export MONO_IOMAP=all

install() {
    local missing=""
    for p in mono-complete mono-fastcgi-server4 nginx; do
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
    fastcgi-mono-server4 /applications=/:$ROOT/src /socket=tcp:127.0.0.1:9000 > $RUN/fastcgi.log 2>&1 &
    echo $! > $RUN/fastcgi.pid
    nginx -p $ROOT/ -c host/nginx.conf > $RUN/nginx.log 2>&1 &
    wait_port 9000; wait_port 8080
    curl -s -o /dev/null http://127.0.0.1:8080/GUI/AdminPackage/LoginUI.aspx || true
}

stop() {
    for f in $RUN/*.pid; do
        [ -f $f ] && kill $(cat $f) 2>/dev/null; rm -f $f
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
