#!/usr/bin/env bash
# Stand-in for a real printer: a CUPS queue "PDF" (Debian's printer-driver-cups-pdf) that writes
# each printed job as a PDF file into the printing user's ~/PDF (for root, root's own ~/PDF).
# Idempotent; run as root. Needs: apt-get install cups cups-bsd printer-driver-cups-pdf
set -euo pipefail

# No systemd here: start the scheduler directly (it puts itself in the background).
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
    /usr/sbin/cupsd
    for i in $(seq 50); do
        lpstat -r 2>/dev/null | grep -q "is running" && break
        sleep 0.2
    done
    lpstat -r | grep -q "is running"
fi

if ! lpstat -v PDF >/dev/null 2>&1; then
    lpadmin -p PDF -E -v cups-pdf:/ -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
fi
lpadmin -d PDF
