#!/bin/sh
# Starts the storage-array stand-in (server.py) in the background: makes its certificate, has Mono
# trust it (cert-sync --user), waits until it answers and writes its pid to $ALVIVIA_ARRAY_DIR/server.pid.
set -e
DIR="${ALVIVIA_ARRAY_DIR:-$HOME/.alvivia-array}"
ADDRESS="${ALVIVIA_ARRAY_ADDRESS:-127.0.0.1}"
PORT="${ALVIVIA_ARRAY_PORT:-5392}"
HERE="$(cd "$(dirname "$0")" && pwd)"
mkdir -p "$DIR"
if [ -f "$DIR/server.pid" ] && kill -0 "$(cat "$DIR/server.pid")" 2>/dev/null; then
    echo "array stand-in already runs (pid $(cat "$DIR/server.pid"))"; exit 0
fi
# A new certificate when there is none or it ends within a day. Its subject differs each time, as
# cert-sync names its BTLS store files by subject. Mono checks an IP host against the DNS names.
if ! openssl x509 -checkend 86400 -noout -in "$DIR/cert.pem" >/dev/null 2>&1; then
    openssl req -x509 -newkey rsa:2048 -nodes -days 365 -subj "/CN=$ADDRESS/O=Alvivia array stand-in/OU=$(date +%s)" \
        -addext "subjectAltName=IP:$ADDRESS,DNS:$ADDRESS,DNS:localhost" -addext "basicConstraints=critical,CA:TRUE" \
        -keyout "$DIR/key.pem" -out "$DIR/cert.pem" 2>/dev/null
fi
# cert-sync drops what its bundle lacks: the bundle keeps every unexpired certificate already trusted.
cp "$DIR/cert.pem" "$DIR/trust.pem"
for f in "$HOME"/.config/.mono/certs/Trust/*.cer; do
    if openssl x509 -inform der -in "$f" -checkend 0 -noout >/dev/null 2>&1; then
        openssl x509 -inform der -in "$f" >>"$DIR/trust.pem"
    fi
done
cert-sync --quiet --user "$DIR/trust.pem" >/dev/null
/usr/bin/python3 "$HERE/server.py" >>"$DIR/server.log" 2>&1 &
echo $! > "$DIR/server.pid"
for i in $(seq 1 50); do
    if /usr/bin/python3 -c "import ssl,urllib.request,sys; urllib.request.urlopen('https://$ADDRESS:$PORT/versions', context=ssl.create_default_context(cafile='$DIR/cert.pem'), timeout=2)" 2>/dev/null; then
        echo "array stand-in runs on https://$ADDRESS:$PORT (pid $(cat "$DIR/server.pid"), state in $DIR)"; exit 0
    fi
    kill -0 "$(cat "$DIR/server.pid")" 2>/dev/null || break
    sleep 0.2
done
echo "array stand-in did not start, see $DIR/server.log" >&2; exit 1
