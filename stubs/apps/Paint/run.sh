#!/bin/sh
# Stand-in app: a launch leaves launched.txt beside it.
echo "Paint ran" > "$(dirname "$0")/launched.txt"
