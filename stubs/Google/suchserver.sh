#!/usr/bin/env bash
# Startet den Platzhalter für den Suchserver, führt den übergebenen Befehl mit
# http_proxy auf ihn aus und beendet den Platzhalter danach wieder.
port=18080
mono "$(dirname "$0")/bin/Debug/net48/Google.exe" $port &
server=$!
sleep 1
http_proxy=http://127.0.0.1:$port "$@"
ergebnis=$?
kill $server
exit $ergebnis
