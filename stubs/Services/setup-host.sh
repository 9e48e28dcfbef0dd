#!/usr/bin/env bash
# Points this machine's mail host at the replacement servers (run as root, safe to repeat):
# smtp.inbox.ru -> 127.0.0.1 in /etc/hosts, and the replacement's self-signed certificate trusted.
set -e
here=$(cd "$(dirname "$0")" && pwd)
grep -qxF "127.0.0.1 smtp.inbox.ru" /etc/hosts || echo "127.0.0.1 smtp.inbox.ru" >> /etc/hosts
crt=$(dotnet run --project "$here" -- --make-cert | tail -1)
cp "$crt" /usr/local/share/ca-certificates/aw-smtp.inbox.ru.crt
update-ca-certificates >/dev/null 2>&1
echo "smtp.inbox.ru -> 127.0.0.1; certificate trusted: $crt"
