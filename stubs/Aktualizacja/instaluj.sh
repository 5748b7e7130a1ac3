#!/bin/sh
# Stand-in for the program's installer on the update server: installs nothing, it only appends
# one line saying it ran to $HOME/aktualizacja.log.
echo "Instalator wersji 1.1.0 uruchomiony $(date '+%Y-%m-%d %H:%M:%S')" >> "$HOME/aktualizacja.log"
