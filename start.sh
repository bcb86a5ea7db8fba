#!/bin/bash
# Startet das Hauptprogramm DS_Uzv.exe so, wie ein Benutzer es hier startet: Mono auf dem Bildschirm
# in DISPLAY, mit MONO_IOMAP=all und LANG=de_DE.UTF-8. Vorher trägt es
# in Monos Registry unter HKLM die Ordner ein, die der Windows-Installer schreibt und
# UZV_Environment.ReadFromRegistry liest. Ein Argument (eine Projektdatei) wird durchgereicht.
set -e
ROOT=$(cd "$(dirname "$0")" && pwd)
PROG="$ROOT/NorviRio/bin/Debug/net48"
[ -f "$PROG/DS_Uzv.exe" ] || dotnet build "$ROOT/NorviRio/DS_Uzv.csproj"
# Help.ShowHelp startet unter Mono den Hilfebetrachter in MONO_HELP_VIEWER: hier der Ersatz aus stubs/HelpViewer.
VIEWER="$ROOT/stubs/HelpViewer/bin/Debug/net48/HelpViewer.exe"
[ -f "$VIEWER" ] || dotnet build "$ROOT/stubs/HelpViewer/HelpViewer.csproj"

# HKLM\SOFTWARE\BririTra\UZVerw50\Folders; Mono legt HKLM unter /etc/mono/registry ab, oder unter
# MONO_REGISTRY_PATH. Wer dort nicht schreiben darf, bekommt eine eigene Maschinen-Registry.
KEY="LocalMachine/software/briritra/uzverw50/folders"
if ! mkdir -p "${MONO_REGISTRY_PATH:-/etc/mono/registry}/$KEY" 2>/dev/null; then
	export MONO_REGISTRY_PATH="$HOME/.mono/registry-machine"
	mkdir -p "$MONO_REGISTRY_PATH/$KEY"
fi
cat > "${MONO_REGISTRY_PATH:-/etc/mono/registry}/$KEY/values.xml" <<EOF
<values>
<value name="Preset_Std" type="string">$PROG/Vorlagen/</value>
<value name="Help_Std" type="string">$PROG/</value>
<value name="Data_Std" type="string">$HOME/EasyTime-Unterrichtsverteilungen/</value>
</values>
EOF

# der Datenordner, den Data_Std nennt; in ihm schreibt das Programm beim Beenden die Einstellungen
mkdir -p "$HOME/EasyTime-Unterrichtsverteilungen"

export MONO_IOMAP=all LANG=de_DE.UTF-8 MONO_HELP_VIEWER="$VIEWER"
exec mono "$PROG/DS_Uzv.exe" "$@"
