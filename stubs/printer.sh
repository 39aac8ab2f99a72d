#!/usr/bin/env bash
# Stand-in for a printer, a device this machine does not have. Mono prints through CUPS, which
# refuses to print with no printer, so this installs Debian's cups and printer-driver-cups-pdf
# where missing, starts cupsd and adds one default queue, PDF, on the cups-pdf backend: a print
# lands as a PDF file in $HOME/PDF.
set -euo pipefail
if ! command -v cupsd >/dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y cups printer-driver-cups-pdf
fi
pgrep -x cupsd >/dev/null || cupsd
until lpstat -r >/dev/null 2>&1; do sleep 1; done
lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_noopt.ppd
lpadmin -d PDF
