#!/usr/bin/env bash
# Stand-in for a printer: installs Debian's CUPS and its PDF driver, starts cupsd and makes a PDF
# printer, "PDF", the default. Mono's printing finds no printer without one. Printed pages land
# as PDF files in the printing user's ~/PDF (as root, /root/PDF).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive
apt-get install -y cups printer-driver-cups-pdf
pgrep -x cupsd > /dev/null || /usr/sbin/cupsd
lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
