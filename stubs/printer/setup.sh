#!/usr/bin/env bash
# Stand-in for a printer: CUPS with the cups-pdf printer from Debian's packages, made the default
# printer. Mono prints to the default CUPS printer; printed pages land as a PDF in ~/PDF.
set -euo pipefail
if ! command -v cupsd > /dev/null || [ ! -e /usr/lib/cups/backend/cups-pdf ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq cups printer-driver-cups-pdf > /dev/null
fi
pgrep -x cupsd > /dev/null || cupsd
for _ in $(seq 50); do lpstat -r 2> /dev/null | grep -q "is running" && break; sleep 0.2; done
lpstat -p PDF > /dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
lpstat -d
