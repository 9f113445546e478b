#!/bin/sh
# One test a job through bin/キャラ追加.exe; run as: xvfb-run -a ./test.sh
./build.sh || exit 1
pass=0 fail=0
# Waits up to 20 s for a window titled $1, then closes it with Enter.
box() {
	for i in $(seq 100); do
		for w in $(xdotool search --onlyvisible --name .); do
			[ "$(xdotool getwindowname $w)" = "$1" ] && xdotool windowfocus --sync $w key Return && return
		done
		sleep 0.2
	done
	return 1
}
check() {
	if [ $2 = 0 ]; then pass=$((pass+1)); echo "ok: $1"; else fail=$((fail+1)); echo "FAIL: $1"; fi
}

timeout 30 mono bin/キャラ追加.exe 甲 乙 & p=$!
box キャラクターインストーラー.rdrx && wait $p
check "start shows the script with its arguments and exits 0" $?

cat > obj/crash.cs <<'CS'
class Crash {
	static void Main() {
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(System.Reflection.Assembly.LoadFrom("bin/キャラ追加.exe").GetType("MainClass").TypeHandle);
		throw new System.Exception("unhandled");
	}
}
CS
mcs -out:obj/crash.exe obj/crash.cs && { timeout 30 mono obj/crash.exe 2>/dev/null & p=$!; }
box キャラ追加
check "an unhandled exception is shown titled キャラ追加" $?
wait $p

echo "$pass passed, $fail failed"
[ $fail = 0 ]
