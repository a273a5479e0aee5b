#!/usr/bin/env bash
# Installs (when missing) and starts the local Redis that the login store and the cache use.
set -euo pipefail
if ! command -v redis-server >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq redis-server >/dev/null
fi
redis-cli ping >/dev/null 2>&1 || redis-server --daemonize yes --bind 127.0.0.1 --save '' --appendonly no --dir /tmp >/dev/null
for _ in $(seq 30); do redis-cli ping >/dev/null 2>&1 && break; sleep 1; done
# The tests need writes even when a server started elsewhere cannot save its snapshots.
redis-cli config set stop-writes-on-bgsave-error no >/dev/null
