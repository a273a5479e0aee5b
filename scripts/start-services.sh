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
# RabbitMQ, for CalreRex with SignalR.Intermediate.RabbitMq=true (and its tests).
if ! command -v rabbitmq-server >/dev/null 2>&1; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq rabbitmq-server >/dev/null
fi
rabbitmqctl -q status >/dev/null 2>&1 || rabbitmq-server -detached >/dev/null 2>&1
for _ in $(seq 60); do rabbitmqctl -q status >/dev/null 2>&1 && break; sleep 1; done
