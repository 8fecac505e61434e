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

exec "$@"
