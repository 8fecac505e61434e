#!/bin/bash
# Stands in for the Windows environment that AssetTracker and its services start in.
# Every start command and the tests use it:
#
#   stubs/winenv.sh INSTALL_DIR COMMAND [ARGS...]
#
# INSTALL_DIR is the install folder that holds config.cfg (created when missing).
# Windows state is kept under INSTALL_DIR/.win:
#   ProgramFiles=.win/ProgramFiles  SystemRoot=.win/Windows  tmp=.win/Temp
#   MONO_REGISTRY_PATH=.win/registry (HKEY_LOCAL_MACHINE)
#   MONO_EVENTLOG_TYPE=local:.win/eventlog (entries as files in .win/eventlog/Application/N.log)
# HKEY_CURRENT_USER stays where this Mono keeps it: $HOME/.mono/registry/CurrentUser.
# Mono keeps a registry key as a folder with lower-case name (values in values.xml) and
# looks keys up in lower case, so key names are case-insensitive as on Windows.
# It creates HKLM\SOFTWARE and HKCU\Software\Microsoft\Windows\CurrentVersion\Explorer\Advanced,
# sets HKLM\Software\AssetTracker Install_Dir to INSTALL_DIR when not set yet (the installer's
# job), puts stubs/system32 (holding wscript.exe, as Windows' System32 does) first on PATH,
# sets MONO_IOMAP=all and runs COMMAND.
# The stand-ins for what else Windows, other computers and the maker's servers give (README):
#   remote tools: stubs/system32/compmgmt.msc and mstsc.exe linked into %SystemRoot%\system32
#     (they, explorer.exe and AssetTrackerUpdater.exe, found on PATH, record their command lines
#     in .win/started.log);
#   the update server: http_proxy=http://127.0.0.1:$AT_UPDATE_PORT (default 8126), where
#     stubs/UpdateServer answers for the maker's server; no_proxy is cleared so nothing bypasses it;
#   the printer: when CUPS is installed and has no printer PDF, starts cupsd if it is not running
#     and adds the cups-pdf printer PDF as the default (PDFs are written to ~/PDF);
#   the process name: .win/bin/AssetTracker, a copy of mono on PATH. Mono names a process after
#     its executable, so `AssetTracker AssetTracker.exe` runs as "AssetTracker", as on Windows.
set -e
if [ $# -lt 2 ]; then
	echo "usage: $0 INSTALL_DIR COMMAND [ARGS...]" >&2
	exit 2
fi
stubs=$(cd "$(dirname "$0")" && pwd)
mkdir -p "$1"
install_dir=$(cd "$1" && pwd)
shift
win="$install_dir/.win"

export ProgramFiles="$win/ProgramFiles"
export SystemRoot="$win/Windows"
export tmp="$win/Temp"
export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$win/registry"
export MONO_EVENTLOG_TYPE="local:$win/eventlog"
export PATH="$stubs/system32:$PATH"
mkdir -p "$ProgramFiles" "$SystemRoot" "$tmp" "$win/eventlog/Application" \
	"$MONO_REGISTRY_PATH/LocalMachine/software" \
	"$HOME/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/explorer/advanced"

key="$MONO_REGISTRY_PATH/LocalMachine/software/assettracker"
mkdir -p "$key"
if ! grep -q 'name="Install_Dir"' "$key/values.xml" 2>/dev/null; then
	value=$(printf '%s' "$install_dir" | sed 's/&/\&amp;/g; s/</\&lt;/g; s/>/\&gt;/g')
	entry="<value name=\"Install_Dir\"
type=\"string\">$value</value>"
	if [ -f "$key/values.xml" ]; then
		rest=$(grep -v '^</values>' "$key/values.xml")
	else
		rest="<values>"
	fi
	printf '%s\n%s\n</values>\n' "$rest" "$entry" > "$key/values.xml"
fi

for f in compmgmt.msc mstsc.exe; do
	mkdir -p "$SystemRoot/system32"
	[ -e "$SystemRoot/system32/$f" ] || ln -s "$stubs/system32/$f" "$SystemRoot/system32/$f"
done
export http_proxy="http://127.0.0.1:${AT_UPDATE_PORT:-8126}"
unset no_proxy NO_PROXY
if command -v lpadmin >/dev/null && ! lpstat -p PDF >/dev/null 2>&1; then
	pgrep -x cupsd >/dev/null || /usr/sbin/cupsd || true
	for i in 1 2 3 4 5 6 7 8 9 10; do lpstat -r 2>/dev/null | grep -q "scheduler is running" && break; sleep 0.5; done
	lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null && lpadmin -d PDF || true
fi
mkdir -p "$win/bin"
[ -x "$win/bin/AssetTracker" ] || cp "$(readlink -f "$(command -v mono)")" "$win/bin/AssetTracker"
export PATH="$win/bin:$PATH"

exec "$@"
