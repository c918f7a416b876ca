# Sourced by test.sh and start.sh: builds the Windows and mouse stand-in (win32.c) and writes the
# Mono config that maps the Windows DLLs to it, then points Mono at that config.
out="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)/bin"
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libwin32stub.so" "$(dirname "${BASH_SOURCE[0]}")/win32.c" -lpthread
lib="$out/libwin32stub.so"
{
  sed '/<dllmap dll="i:kernel32.dll">/,/<\/dllmap>/d; /<\/configuration>/d' /etc/mono/config
  for dll in kernel32 kernel32.dll user32 user32.dll "user32.dll " setupapi.dll hid.dll wininet.dll; do
    echo "  <dllmap dll=\"i:$dll\" target=\"$lib\"/>"
  done
  echo "  <dllmap dll=\"i:gdi32.dll\" target=\"libgdiplus.so.0\"><dllentry dll=\"$lib\" name=\"CreateRoundRectRgn\" target=\"CreateRoundRectRgn\"/></dllmap>"
  echo "</configuration>"
} > "$out/mono.config"
export MONO_CONFIG="$out/mono.config"
export MONO_IOMAP=all
