#!/usr/bin/env bash
# Builds ClearServiceData, then runs it under Mono in fresh platform root folders, answering on standard input.
cd "$(dirname "$0")/.." && dotnet build src -c Release -o out -nologo -v q >/dev/null || exit 1
exe=$PWD/out/ClearServiceData.exe log=$(mktemp) pass=0 fail=0
check() { if eval "$2"; then pass=$((pass+1)); else fail=$((fail+1)); echo "FAIL: $1"; fi; }
root() { cd "$(mktemp -d)" && mkdir -p $1 Web/Logs Other && touch Other/f Web/Logs/f; }
run() { printf '%s\n\n' "$1" | MONO_IOMAP=all mono "$exe" >"$log" 2>&1; }

root 'Service/A/Logs/x_tmp Service/B/wwwroot Service/C Web/tmp Sim/信号仿真'; run ' Y '
check 'Y deletes every matching folder, nested ones too' '[ -z "$(find . -name "*Logs" -o -name "*wwwroot" -o -name "*tmp" -o -name "*信号仿真")" ]'
check 'Y keeps other folders and files' '[ -f Other/f ] && [ -d Service/C ]'
check 'Y prints each deleted folder once, then the closing line' '[ "$(grep -cE "(A/Logs|B/wwwroot|Web/tmp|Web/Logs|Sim/信号仿真)$" "$log")" = 5 ] && [ "$(wc -l <"$log")" = 7 ] && grep -qx "清理完成,回车结束!" "$log"'

root Service/Logs; run ''
check 'another answer deletes nothing' '[ -d Service/Logs ] && [ -d Web/Logs ]'

root ''; run Y; rc=$?
check 'no Service folder: still cleans below .\' '[ $rc = 0 ] && [ ! -d Web/Logs ] && [ -f Other/f ]'

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
