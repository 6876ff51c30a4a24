#!/bin/sh
# Stand-in for the maker's program installer (served by stubs/UpdateServer): installs nothing.
echo "Tiger 1.0.1.0 installer stand-in: nothing is installed."
