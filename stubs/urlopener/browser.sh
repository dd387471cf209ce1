#!/bin/sh
# Stand-in for the desktop's web browser ($BROWSER): prints the URL it is asked to open and,
# when BROWSER_LOG names a file, appends the URL to it.
echo "browser: $1"
if [ -n "$BROWSER_LOG" ]; then echo "$1" >> "$BROWSER_LOG"; fi
