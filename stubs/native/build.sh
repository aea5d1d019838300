#!/bin/sh
# Builds the native stand-ins (small C libraries for Windows DLLs that a job's path P/Invokes).
# .ci/run calls it before the build; each project copies the library it needs when it exists.
set -e
cd "$(dirname "$0")"
lib() { mkdir -p "$1/bin" && cc -shared -fPIC -O2 -o "$1/bin/$2" "$1/$3" $4; }
lib shlwapi libshlwapi.so shlwapi.c
lib advapi32 libadvapi32.so advapi32.c
lib user32 libUser32.so user32.c
lib CsharpWrapper libCsharpWrapper.so CsharpWrapper.c
lib commonclasses libcommonclasses.so commonclasses.c -lcrypto
