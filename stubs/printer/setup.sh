#!/bin/bash
# Stand-in for the printer: no printer is attached to these machines, so CUPS with its PDF printer
# (cups-pdf) takes the program's printouts. Installs them, starts the CUPS daemon when it is not
# running, adds the queue "PDF" and makes it the default; each printout lands as a PDF file in
# /var/spool/cups-pdf/<user> (set here as cups-pdf's output folder, whatever the job's HOME).
set -e
need=""
for p in cups cups-pdf cups-client; do dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"; done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
sed -i 's|^Out .*|Out /var/spool/cups-pdf/${USER}|' /etc/cups/cups-pdf.conf
lpstat -r 2>/dev/null | grep -q "is running" || { /usr/sbin/cupsd; sleep 2; }
lpstat -p PDF >/dev/null 2>&1 || lpadmin -p PDF -v cups-pdf:/ -E -P /usr/share/ppd/cups-pdf/CUPS-PDF_opt.ppd
lpadmin -d PDF
