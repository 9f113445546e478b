#!/bin/sh
# Builds bin/キャラ追加.exe; the stand-in runtime assemblies but Produire.Core go only to obj/ and the resources.
set -e
mkdir -p bin obj
mcs -sdk:4.8 -t:library -out:bin/Produire.Core.dll stubs/Produire.Core.cs
mcs -sdk:4.8 -t:library -out:obj/Produire.WinControl.dll -r:bin/Produire.Core.dll -r:System.Windows.Forms stubs/Produire.WinControl.cs
for n in utopiat.Host utopiat.Control; do mcs -sdk:4.8 -t:library -out:obj/$n.dll stubs/$n.cs; done
resgen src/PApplication.resx obj/キャラ追加.PApplication.resources
mcs -sdk:4.8 -t:winexe -out:bin/キャラ追加.exe -r:bin/Produire.Core.dll -r:System.Windows.Forms -resource:obj/キャラ追加.PApplication.resources -resource:src/キャラクターインストーラー.rdrx,キャラ追加.キャラクターインストーラー.rdrx src/MainClass.cs
