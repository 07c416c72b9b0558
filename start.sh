#!/bin/bash
# Starts the platform: the SQL Server stand-in, the SMS gateway stand-in, the Office service stand-in, the task-service engine stand-in, then fastcgi-mono-server4 serving site/ behind nginx; prints the URL.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
PORT="${PORT:-8080}"
FASTCGI_PORT="${FASTCGI_PORT:-$((PORT + 1000))}"
RUN="$(mktemp -d)"
PIDS=()

stop() {
    trap - EXIT INT TERM
    for p in "${PIDS[@]}"; do pkill -P "$p" 2>/dev/null || true; kill "$p" 2>/dev/null || true; done
    [ -f "$RUN/nginx.pid" ] && kill "$(cat "$RUN/nginx.pid")" 2>/dev/null || true
    wait 2>/dev/null || true
    rm -rf "$RUN"
}
trap stop EXIT INT TERM

if [ ! -f "$ROOT/site/bin/Enterprise.dll" ]; then
    dotnet build "$ROOT/src/Enterprise.csproj" -nologo -v q
fi

# SQL Server 替身: 端口取自 site/Web.config 的连接串, 数据在 data/ (git 不跟踪)
SQL_PORT="$(grep -o 'Data Source=127.0.0.1,[0-9]*' "$ROOT/site/Web.config" | head -1 | cut -d, -f2)"
mkdir -p "$ROOT/data"
dotnet build "$ROOT/stubs/SqlServer" -nologo -v q > "$RUN/sqlserver-build.log" 2>&1 || { cat "$RUN/sqlserver-build.log"; exit 1; }
dotnet run --no-build --project "$ROOT/stubs/SqlServer" -- --port "$SQL_PORT" \
    --data "$ROOT/data/JALSALIAApplication.db" --schema "$ROOT/db" > "$RUN/sqlserver.log" 2>&1 &
PIDS+=($!)
for i in $(seq 1 120); do
    [ -s "$RUN/sqlserver.log" ] && break
    sleep 1
done
echo "SQL Server stand-in: $(head -1 "$RUN/sqlserver.log")"
grep -q "^ready" "$RUN/sqlserver.log" || { cat "$RUN/sqlserver.log"; exit 1; }

# 短信网关 (亿美) 的替身: 端口取自 site/Web.config 的 SMS 节 (ChannelInterface 的 Url)
SMS_PORT="$(grep -o 'http://127.0.0.1:[0-9]*/sdkproxy/' "$ROOT/site/Web.config" | head -1 | cut -d: -f3 | cut -d/ -f1)"
python3 "$ROOT/stubs/SmsGateway/gateway.py" --port "$SMS_PORT" > "$RUN/smsgateway.log" 2>&1 &
PIDS+=($!)
for i in $(seq 1 30); do
    [ -s "$RUN/smsgateway.log" ] && break
    sleep 1
done
echo "SMS gateway stand-in: $(head -1 "$RUN/smsgateway.log")"
grep -q "^ready" "$RUN/smsgateway.log" || { cat "$RUN/smsgateway.log"; exit 1; }

# Office 文档服务的替身: 端口取自 site/Web.config 的 OfficeExtensions
OFFICE_PORT="$(grep -o 'key="OfficeExtensions" value="http://127.0.0.1:[0-9]*' "$ROOT/site/Web.config" | head -1 | cut -d: -f3)"
python3 "$ROOT/stubs/OfficeService/service.py" --port "$OFFICE_PORT" > "$RUN/officeservice.log" 2>&1 &
PIDS+=($!)
for i in $(seq 1 30); do
    [ -s "$RUN/officeservice.log" ] && break
    sleep 1
done
echo "Office service stand-in: $(head -1 "$RUN/officeservice.log")"
grep -q "^ready" "$RUN/officeservice.log" || { cat "$RUN/officeservice.log"; exit 1; }

# 任务服务引擎的替身: 端口取自 site/Web.config 的 TaskServiceEnginePort
ENGINE_PORT="$(grep -o 'key="TaskServiceEnginePort" value="[0-9]*"' "$ROOT/site/Web.config" | grep -o '[0-9]*')"
python3 "$ROOT/stubs/TaskServiceEngine/engine.py" --port "$ENGINE_PORT" > "$RUN/engine.log" 2>&1 &
PIDS+=($!)
for i in $(seq 1 30); do
    [ -s "$RUN/engine.log" ] && break
    sleep 1
done
echo "Task-service engine stand-in: $(head -1 "$RUN/engine.log")"
grep -q "^ready" "$RUN/engine.log" || { cat "$RUN/engine.log"; exit 1; }

# 在 site/ 中启动: Web.config 的 FileSavePath (".") 即站点的物理路径
(cd "$ROOT/site" && exec fastcgi-mono-server4 --applications="/:$ROOT/site" --socket="tcp:127.0.0.1:$FASTCGI_PORT" \
    > "$RUN/fastcgi.log" 2>&1) &
PIDS+=($!)
# 站点的地址在 fastcgi-mono-server4 接受连接后才给出 (之前 nginx 回答 502)
for i in $(seq 1 60); do
    (echo > "/dev/tcp/127.0.0.1/$FASTCGI_PORT") 2>/dev/null && break
    sleep 1
done

cat > "$RUN/nginx.conf" <<CONF
user root;
worker_processes 1;
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN/body;
    fastcgi_temp_path $RUN/fastcgi;
    proxy_temp_path $RUN/proxy;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:$PORT;
        root $ROOT/site;
        index Default.aspx;
        location / {
            fastcgi_index Default.aspx;
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
        }
    }
}
CONF
nginx -p "$RUN" -c "$RUN/nginx.conf" &
PIDS+=($!)

echo "Site: http://127.0.0.1:$PORT/Default.aspx"
wait
