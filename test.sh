#!/bin/bash
# Builds and starts the service with start.sh, calls its web methods over HTTP and checks each answer.
cd "$(dirname "$0")"
u=http://127.0.0.1:8080/WebService1.asmx
log=$(mktemp)
./start.sh > "$log" 2>&1 &
start=$!
for i in $(seq 120)
do
    curl -sf $u/HelloWorld > /dev/null && break
    kill -0 $start 2> /dev/null && sleep 1 || { cat "$log"; break; }
done
pass=0
fail=0
check() # name, expected, got
{
    if [ "$2" == "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: expected [$2], got [$3]"; fi
}
text() # the values of one element in a method's answer
{
    echo $(curl -s "$u/$1" | sed -n "s/.*<$2[^>]*>\(.*\)<\/$2>.*/\1/p")
}
db=src/App_Data/Annikdb.db
sql()
{
    echo $(sqlite3 $db "$1")
}
rows="select Username, Date, Attendance, statuss, Findreq, ReqType from AttendanceTbl where Username in ('ta', 'tb') order by Username, Date"
clean="delete from AttendanceTbl where Username in ('ta', 'tb')"

check HelloWorld "Hello World" "$(text HelloWorld string)"
check getname alex "$(text getname string)"

sqlite3 $db "$clean; insert into AttendanceTbl values ('ta', '1900-01-01', 'absent', 'Pending', '', ''), ('ta', '1900-01-02', 'absent', 'Pending', '', ''), ('tb', '1900-01-01', 'absent', 'Pending', '', '')"
before=$(sql "$rows")
curl -s -d "s=Reject&date=1900-01-01" $u/givestatusbymager > /dev/null
check "givestatusbymager other than Approve" "$before" "$(sql "$rows")"
curl -s -d "s=Approve&date=1900-01-01" $u/givestatusbymager > /dev/null
check "givestatusbymager Approve" "ta|1900-01-01|present|Approve|| ta|1900-01-02|absent|Pending|| tb|1900-01-01|present|Approve||" "$(sql "$rows")"
curl -s -d "s=Leave&date=1900-01-02&reqtype=Sick&ManagerName=m" $u/GetAllreqforleavebymanager > /dev/null
check GetAllreqforleavebymanager "ta|1900-01-01|present|Approve|| ta|1900-01-02|absent|Pending|Leave|Sick tb|1900-01-01|present|Approve||" "$(sql "$rows")"
for m in getalldata getallreqofEmployee GetAllEmployeereq
do
    check "$m of a user" "1900-01-01 1900-01-02" "$(text "$m?username=ta" Date)"
    check "$m of no user" "" "$(text "$m?username=" Date)"
done
sqlite3 $db "$clean"

kill $start 2> /dev/null
wait $start 2> /dev/null
rm -f "$log"
echo "$pass passed, $fail failed"
[ $fail == 0 ]
