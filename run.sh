#!/bin/bash
# 启动 QuadeZo：先启动服务器替身（stubs/Server），把替身程序（stubs/programs）放到 PATH，
# 经 http_proxy 把客户端的网络请求交给服务器替身；程序退出后停止服务器替身。
HERE=$(cd "$(dirname "$0")" && pwd)
BIN=$HERE/src/bin/Debug/net48
PORT=${PORT:-8369}
export QUADEZO_STUB_LOG=${QUADEZO_STUB_LOG:-$HERE/stub.log}
export PATH=$HERE/stubs/programs:$PATH
export MONO_IOMAP=all
export http_proxy=http://127.0.0.1:$PORT
[ -f "$BIN/QuadeZo.exe" ] || dotnet build "$HERE/QuadeZo.slnx" || exit 1
mono "$HERE/stubs/Server/bin/Debug/net48/Server.exe" "$PORT" &
SERVER=$!
trap 'kill $SERVER' EXIT
for i in $(seq 100); do (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
cd "$BIN"
if [ -n "$DISPLAY" ]; then mono QuadeZo.exe; else xvfb-run -a -s "-screen 0 1024x768x24" mono QuadeZo.exe; fi
