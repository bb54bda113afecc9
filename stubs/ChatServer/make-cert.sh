#!/usr/bin/env bash
# Replacement of the chat server that can't be had here: makes its certificate (a local CA and a 127.0.0.1/localhost cert) and makes the machine trust the CA.
set -euo pipefail
dir="$(cd "$(dirname "$0")" && pwd)/cert"
mkdir -p "$dir"
cd "$dir"

if [ ! -f server.pfx ] || ! openssl x509 -in server.crt -noout -checkend 86400 >/dev/null 2>&1; then
  openssl req -x509 -newkey rsa:2048 -nodes -days 3650 -subj "/CN=Chat Server Local CA" \
    -addext "basicConstraints=critical,CA:TRUE" -addext "keyUsage=critical,keyCertSign,cRLSign" \
    -keyout ca.key -out ca.crt 2>/dev/null
  openssl req -newkey rsa:2048 -nodes -subj "/CN=localhost" -keyout server.key -out server.csr 2>/dev/null
  printf 'basicConstraints=CA:FALSE\nkeyUsage=critical,digitalSignature,keyEncipherment\nextendedKeyUsage=serverAuth\nsubjectAltName=IP:127.0.0.1,DNS:localhost\n' > server.ext
  openssl x509 -req -in server.csr -CA ca.crt -CAkey ca.key -CAcreateserial -days 825 -extfile server.ext -out server.crt 2>/dev/null
  openssl pkcs12 -export -inkey server.key -in server.crt -certfile ca.crt -passout pass: -out server.pfx
  rm -f server.csr server.ext ca.srl
fi

target=/usr/local/share/ca-certificates/chat-server-$(openssl x509 -in ca.crt -noout -fingerprint -sha256 | cut -d= -f2 | tr -d : | cut -c1-16).crt
if ! cmp -s ca.crt "$target"; then
  mkdir -p "$(dirname "$target")"
  cp ca.crt "$target"
  update-ca-certificates >/dev/null 2>&1
fi
echo "chat server certificate: $dir/server.pfx (CA trusted as $target)"
