#!/bin/sh
# Stand-in app: a launch leaves launched.txt beside it.
echo "Notes ran" > "$(dirname "$0")/launched.txt"
