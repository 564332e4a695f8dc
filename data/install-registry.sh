#!/bin/bash
# Writes the registry values an installer writes: which drive models each region enables
# (the HKLM key ending in \EnableInverter that the program names, read from ALRIRIO.exe beside this
# script; values Inverter<region>_<model>, regions 0..5, one per model of XLoader.ini [KISYUINF]). The program reads them through
# Microsoft.Win32.Registry, which under Mono keeps HKLM in files: one folder per key (names in
# lower case) holding a values.xml, under $MONO_REGISTRY_PATH/LocalMachine, or
# /etc/mono/registry/LocalMachine when MONO_REGISTRY_PATH is unset (writing there needs root).
#
# A model is enabled (1) in a region when one of the model's regions ([InverterType]
# RegionSpec<model>_<n>) is among the region's names ([Region] RegionSpec<region>, comma
# separated); otherwise 0. Nothing else is written (no Param values).
#
# usage: install-registry.sh [path/to/XLoader.ini]   (default: XLoader.ini beside this script)
set -euo pipefail

ini="${1:-$(dirname "$0")/XLoader.ini}"
if [ ! -f "$ini" ]; then
    echo "install-registry.sh: $ini not found" >&2
    exit 1
fi

store="${MONO_REGISTRY_PATH:-/etc/mono/registry}"
exe="$(dirname "$ini")/ALRIRIO.exe"
key=$(strings -el "$exe" | grep -m1 '\\EnableInverter$' || true)
if [ -z "$key" ]; then
    echo "install-registry.sh: no EnableInverter key found in $exe" >&2
    exit 1
fi
keydir="$store/LocalMachine/$(printf '%s' "$key" | tr 'A-Z\\' 'a-z/')"

# value of key $2 in section $1 (case-insensitive names, CR and spaces trimmed)
ini_get() {
    awk -v sec="$1" -v key="$2" '
        { sub(/\r$/, "") }
        /^[ \t]*\[/ { s = $0; gsub(/^[ \t]*\[|\][ \t]*$/, "", s); insec = (tolower(s) == tolower(sec)); next }
        insec && index($0, "=") > 0 {
            k = substr($0, 1, index($0, "=") - 1); v = substr($0, index($0, "=") + 1)
            gsub(/^[ \t]+|[ \t]+$/, "", k); gsub(/^[ \t]+|[ \t]+$/, "", v)
            if (tolower(k) == tolower(key)) { print v; exit }
        }' "$ini"
}

models=$(ini_get KISYUINF NumofKisyuInf)
models=${models:-0}

mkdir -p "$keydir" || { echo "install-registry.sh: cannot write $store (run as root or set MONO_REGISTRY_PATH)" >&2; exit 1; }

{
    echo "<values>"
    for ((r = 0; r < 6; r++)); do
        regionNames=",$(ini_get Region "RegionSpec$r"),"
        for ((i = 0; i < models; i++)); do
            enabled=0
            for ((n = 0; n < 6; n++)); do
                spec=$(ini_get InverterType "RegionSpec${i}_$n")
                [ -z "$spec" ] && break
                if [ "$regionNames" != ",," ] && [[ "$regionNames" == *",$spec,"* ]]; then
                    enabled=1
                fi
            done
            printf '<value name="Inverter%d_%d"\ntype="int">%d</value>\n' "$r" "$i" "$enabled"
        done
    done
    echo "</values>"
} > "$keydir/values.xml.tmp"
mv "$keydir/values.xml.tmp" "$keydir/values.xml"
echo "registry: $keydir/values.xml ($models model(s))"
