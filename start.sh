#!/usr/bin/env bash
# Builds LorvaFen and serves it: PostgreSQL, mono's FastCGI server and nginx, in the foreground.
# Ctrl-C stops all three. Ports and the run folder can be set (test.sh does):
#   HTTP_PORT (8080), FCGI_PORT (9000), PG_PORT (5433), RUN_DIR (run/site), FRESH_DB=1 to start a new database.
set -euo pipefail
root=$(cd "$(dirname "$0")" && pwd)
HTTP_PORT=${HTTP_PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
PG_PORT=${PG_PORT:-5433}
RUN_DIR=${RUN_DIR:-$root/run/site}
mkdir -p "$RUN_DIR"
RUN_DIR=$(cd "$RUN_DIR" && pwd)

[ "${SKIP_BUILD:-}" = 1 ] || dotnet build "$root/src/LorvaFen.csproj" -nologo -v q

# The application root: src/ itself, or a copy whose Web.config names this run's database port.
app="$root/src"
if [ "$PG_PORT" != 5433 ]; then
    app="$RUN_DIR/app"
    rm -rf "$app" && mkdir -p "$app"
    (cd "$root/src" && tar cf - --exclude=./obj .) | (cd "$app" && tar xf -)
    sed -i "s/Port=5433/Port=$PG_PORT/" "$app/Web.config"
fi

# PostgreSQL: its own cluster, run as the postgres user, on 127.0.0.1 only.
pgbin=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
pgdata="$RUN_DIR/pgdata"
if [ "${FRESH_DB:-}" = 1 ]; then rm -rf "$pgdata"; fi
as_pg() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
new=""
if [ ! -d "$pgdata" ]; then
    mkdir -p "$pgdata"; [ "$(id -u)" = 0 ] && chown postgres "$pgdata" "$RUN_DIR"
    as_pg "$pgbin/initdb" -D "$pgdata" -U postgres -A trust >/dev/null
    new=1
fi
as_pg "$pgbin/pg_ctl" -D "$pgdata" -l "$RUN_DIR/postgres.log" -w \
    -o "-p $PG_PORT -c listen_addresses=127.0.0.1 -k $pgdata" start >/dev/null
psql=(psql -h 127.0.0.1 -p "$PG_PORT" -U postgres -v ON_ERROR_STOP=1 -q)
if [ -n "$new" ]; then
    "${psql[@]}" -c "CREATE ROLE lorvafen LOGIN PASSWORD 'lorvafen'" \
        -c "CREATE DATABASE lorvafen OWNER lorvafen" \
        -c "ALTER DATABASE lorvafen SET datestyle TO 'ISO, DMY'"
    PGPASSWORD=lorvafen psql -h 127.0.0.1 -p "$PG_PORT" -U lorvafen -d lorvafen -v ON_ERROR_STOP=1 -q -f "$root/db/LorvaFen.sql" >/dev/null
fi

# nginx passes every request to the FastCGI server; the login page answers to all its spellings.
mkdir -p "$RUN_DIR/nginx"
cat > "$RUN_DIR/nginx/nginx.conf" <<CONF
daemon off;
pid $RUN_DIR/nginx/nginx.pid;
error_log $RUN_DIR/nginx/error.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN_DIR/nginx/body;
    fastcgi_temp_path $RUN_DIR/nginx/fastcgi;
    proxy_temp_path $RUN_DIR/nginx/proxy;
    uwsgi_temp_path $RUN_DIR/nginx/uwsgi;
    scgi_temp_path $RUN_DIR/nginx/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$HTTP_PORT;
        root $app;
        rewrite ^/Login\.aspx(.*)\$ /login.aspx\$1;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF

pids=()
stop() {
    trap - INT TERM EXIT
    kill "${pids[@]}" 2>/dev/null || true
    wait 2>/dev/null || true
    as_pg "$pgbin/pg_ctl" -D "$pgdata" -m fast stop >/dev/null 2>&1 || true
}
trap stop INT TERM EXIT
fastcgi-mono-server4 --applications=/:"$app" --socket=tcp:127.0.0.1:"$FCGI_PORT" \
    > "$RUN_DIR/fastcgi.log" 2>&1 &
pids+=($!)
nginx -c "$RUN_DIR/nginx/nginx.conf" -p "$RUN_DIR/nginx" &
pids+=($!)
echo "http://127.0.0.1:$HTTP_PORT/login.aspx"
wait -n "${pids[@]}"
