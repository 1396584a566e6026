#!/bin/bash
# Starts the site as the README does and drives it as the grid would.
cd "$(dirname "$0")/.." && dotnet build -o bin -v q || exit 1
fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 & mono=$!
nginx -c "$PWD/nginx.conf"
trap 'kill $mono; nginx -c "$PWD/nginx.conf" -s stop' EXIT
until : </dev/tcp/127.0.0.1/9000; do sleep 1; done 2>/dev/null
jar=$(mktemp) pass=0 fail=0
post() { curl -s -b $jar -c $jar 127.0.0.1:8080/BatchData/$@; }
page() { post DataSource -H Content-Type:application/json -d "{\"skip\":$1,\"take\":$2}"; }
check() { [ "$2" = "$3" ] && ((++pass)) || { ((++fail)); echo "FAIL $1: $2"; }; }

check "before import" "$(page 0 12)" '{"result":[],"count":0}'
post Import -F file=@tests/orders.xlsx
check "row 2 of 3, no date" "$(page 1 1)" '{"result":[{"OrderID":2,"EmployeeID":1,"CustomerID":"B","OrderDate":"\/Date(-59011459200000)\/","ShipCity":"b","Freight":2.5}],"count":3}'
echo "$pass passed, $fail failed"
((!fail))
