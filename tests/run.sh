#!/usr/bin/env bash
# Runs the built program as its users do, in a new working folder, on device lists written here.
root=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$root/Program.csproj" >/dev/null || exit 1
dir=$(mktemp -d)
trap 'rm -rf "$dir"' EXIT
pass=0 fail=0

check()
{
    printf '%s\n' "${@:2}" > "$dir/devices.txt"
    out=$(cd "$dir" && PNP_DEVICES=devices.txt dotnet "$root/bin/Debug/net10.0/Program.dll")
    # The status file is checked whole, so a longer answer left from the run before fails.
    if [ "$out" = "$1" ] && [ "$(cat "$dir/viveStatus.txt")" = "$1" ]; then
        pass=$((pass + 1))
    else
        fail=$((fail + 1))
        echo "FAIL: expected '$1', printed '$out'"
    fi
}

check "not connected" "USB Root Hub" "Vive Pro Audio"
check connected "USB Root Hub" "HTC Vive Pro Multimedia Camera #2" "Vive Pro Audio"
echo "$pass passed, $fail failed"
[ "$fail" -eq 0 ]
