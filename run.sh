#!/usr/bin/env bash
# BuscaSIP-Triada: builds the site and serves it on 127.0.0.1 with its stand-ins.
#   bash run.sh start   build, start the stand-ins, the host and nginx; print the address
#   bash run.sh stop    stop them
#   bash run.sh test    start, run the tests, stop
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
SITE=$ROOT/site
PORT=8088
FASTCGI_PORT=9088
SIP_PORT=8089
SQL_PORT=14330

install() {
    if ! command -v mono >/dev/null || ! command -v fastcgi-mono-server4 >/dev/null || ! command -v nginx >/dev/null || ! command -v curl >/dev/null; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx-light curl
    fi
}

build() {
    dotnet build -nologo -v q BuscaSIP-Triada.csproj
    dotnet build -nologo -v q SIP/Ejemplo/Ejemplo.csproj
}

stop() {
    for name in nginx host sip sql; do
        if [ -f "$RUN/$name.pid" ]; then
            kill "$(cat "$RUN/$name.pid")" 2>/dev/null || true
            rm -f "$RUN/$name.pid"
        fi
    done
    sleep 1
}

start() {
    install
    build
    stop
    mkdir -p "$RUN/tmp" "$RUN/C:/Inetpub/wwwroot" "$SITE/Logs"
    # The code's C:\Inetpub\wwwroot\PruebasSip paths lead to the site folder (MONO_IOMAP=all).
    ln -sfn "$SITE" "$RUN/C:/Inetpub/wwwroot/PruebasSip"
    python3 stubs/sip/sip_registry.py "$SIP_PORT" > "$RUN/sip.log" 2>&1 & echo $! > "$RUN/sip.pid"
    python3 stubs/triada/triada_sql.py "$SQL_PORT" > "$RUN/sql.log" 2>&1 & echo $! > "$RUN/sql.pid"
    (cd "$RUN" && MONO_IOMAP=all exec fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FASTCGI_PORT > "$RUN/host.log" 2>&1) &
    echo $! > "$RUN/host.pid"
    cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_body_temp_path $RUN/tmp/body;
    fastcgi_temp_path $RUN/tmp/fastcgi;
    proxy_temp_path $RUN/tmp/proxy;
    uwsgi_temp_path $RUN/tmp/uwsgi;
    scgi_temp_path $RUN/tmp/scgi;
    include /etc/nginx/mime.types;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            index Default.aspx;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
    nginx -c "$RUN/nginx.conf"
    for i in $(seq 1 120); do
        if curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx"; then
            echo "BuscaSIP-Triada: http://127.0.0.1:$PORT/Default.aspx"
            return 0
        fi
        sleep 1
    done
    echo "the site did not answer; see $RUN/host.log" >&2
    return 1
}

case "${1:-start}" in
    start) start ;;
    stop) stop ;;
    test)
        start
        PYTHON=python3
        if ! $PYTHON -c "import pytest" 2>/dev/null; then
            PYTHON=/usr/bin/python3
            $PYTHON -c "import pytest" 2>/dev/null || DEBIAN_FRONTEND=noninteractive apt-get install -y -q python3-pytest
        fi
        set +e
        $PYTHON -m pytest -q tests
        status=$?
        stop
        exit $status
        ;;
    *) echo "usage: bash run.sh start|stop|test" >&2; exit 2 ;;
esac
