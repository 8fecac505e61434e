#!/bin/bash
# Stands in for the collector AssetTracker.vbs, the VBScript that asks a remote computer over
# WMI and writes ASSETFOLDER\COMPUTER.AT.
#
#   AssetTracker.vbs COMPUTER ASSETFOLDER
#
# Here it writes COMPUTER.AT from this machine's own facts, read at each run, as lines
# <TYPE>value< (the format AssetTracker and the services read). When COMPUTER's name does not
# resolve (looked up in /etc/hosts only, so no name query leaves the machine) the file holds a
# SYSTEM.Error line instead of the data. Backslashes in ASSETFOLDER are taken as '/'.
# The environment variables diffUsername, diffUserPass and diffUserDomain are ignored.
computer=$1
dir=${2//\\//}
export LC_ALL=C
tmpfile=$(mktemp "$dir/.$computer.XXXXXX")
chmod 644 "$tmpfile"

lscpu_field() {
	lscpu | sed -n "s/^$1: *//p" | head -n 1
}

collect() {
	echo "<SYSTEM>$computer<"
	ip=$(getent -s files hosts "$computer" | awk '{ print $1; exit }')
	if [ -z "$ip" ]; then
		echo "<SYSTEM.Error>The computer $computer could not be reached.<"
		return
	fi
	echo "<SYSTEM.Manufacturer>$(cat /sys/class/dmi/id/sys_vendor 2>/dev/null || echo Unknown)<"
	echo "<SYSTEM.Model>$(cat /sys/class/dmi/id/product_name 2>/dev/null || uname -m)<"
	# chassis types 8, 9, 10 and 14 are portable, laptop, notebook and sub notebook
	type=Desktop
	case "$(cat /sys/class/dmi/id/chassis_type 2>/dev/null)" in
		8|9|10|14) type=Laptop ;;
	esac
	ls /sys/class/power_supply/BAT* >/dev/null 2>&1 && type=Laptop
	echo "<SYSTEM.Type>$type<"
	echo "<SYSTEM.IP>$ip<"

	cpu="$(lscpu_field 'Vendor ID') $(lscpu_field 'Model name')"
	mhz=$(lscpu_field 'CPU max MHz')
	[ -n "$mhz" ] || mhz=$(lscpu_field 'CPU MHz')
	[ -n "$mhz" ] || mhz=0
	for ((i = 0; i < $(nproc); i++)); do
		echo "<CPU>$cpu<"
		echo "<CPU.ClockSpeed>${mhz%.*}<"
	done

	echo "<MEM>Physical memory<"
	echo "<MEM.Physical>$(awk '/^MemTotal:/ { print int($2 / 1024) }' /proc/meminfo)<"

	df -P -m -l -x tmpfs -x devtmpfs -x overlay 2>/dev/null | awk 'NR > 1 {
		print "<HD>" $1 "<"; print "<HD.Mount>" $6 "<"
		print "<HD.PartitionSize>" $2 "<"; print "<HD.FreeSpace>" $4 "<" }'

	. /etc/os-release
	echo "<OS>$PRETTY_NAME<"
	echo "<OS.Version>$(uname -sr)<"
	# Windows names the language by its LCID
	case "${LANG%%.*}" in
		de*) lcid=1031 ;;
		en_GB) lcid=2057 ;;
		fr*) lcid=1036 ;;
		es*) lcid=3082 ;;
		it*) lcid=1040 ;;
		nl*) lcid=1043 ;;
		*) lcid=1033 ;;
	esac
	echo "<OS.Language>$lcid<"
	echo "<OS.LastBootUpTime>$(date -d "@$(awk '/^btime/ { print $2 }' /proc/stat)" +%Y%m%d%H%M%S)<"

	ip -o link show | awk -F': ' '$2 != "lo" { sub(/@.*/, "", $2); print $2 }' | while read -r nic; do
		echo "<NET>$nic<"
		echo "<NET.MAC>$(cat "/sys/class/net/$nic/address")<"
		addr=$(ip -o -4 addr show dev "$nic" | awk '{ sub(/\/.*/, "", $4); print $4; exit }')
		echo "<NET.IP>${addr:-0.0.0.0}<"
	done

	echo "<USER>$(id -un)<"
	echo "<USER.Name>$(getent passwd "$(id -un)" | cut -d: -f5 | cut -d, -f1)<"

	dpkg-query -W -f '<SOFTWARE>${Package}<\n' 2>/dev/null
}

collect > "$tmpfile"
mv "$tmpfile" "$dir/$computer.AT"
