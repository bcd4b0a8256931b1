#!/bin/sh
# Writes HKLM\SOFTWARE\agilent\MassHunter\Workstation\ChemStation Integration\Home into Mono's registry
# (/etc/mono/registry/LocalMachine/..., or $MONO_REGISTRY_PATH): the ChemStation Integration folder of
# this repository, whose bin/ holds translation_config.xml and the method schemas the ChemStation
# translation (CSToArcherTranslation) reads. Needs write access to the registry folder and csharp (Mono).
home="$(cd "$(dirname "$0")/.." && pwd)/005_OpenSource/src/OpenSource/CSToArcher/ChemStation Integration"
csharp -e "Microsoft.Win32.Registry.SetValue(@\"HKEY_LOCAL_MACHINE\\SOFTWARE\\agilent\\MassHunter\\Workstation\\ChemStation Integration\", \"Home\", @\"$home\");"
