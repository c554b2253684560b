#!/usr/bin/env python3
"""Stand-in for the 3D-model web service that the program reaches at https://webapi.partcommunity.com
(the real one can't be reached from these machines). setup.sh points that name at this machine and
starts this server on 127.0.0.1:443 with a certificate that Mono trusts. It answers, from the data
beside it (parts.json: product code -> part id; formats.xml: the CAD-format list):
  - the part lookup (vbshtmlcgi.exe ... search.vbb): <mident>part id</mident>, or NOT FOUND;
  - the CAD-format list (cadqualifier.asp);
  - cgi2pview.exe: the 3D preview page (preview), the e-mail request (generate: the mail with the
    model is written to outbox/<address>.txt instead of being sent), and the download request
    (download: the first call for a part and format answers 404, "not ready yet", as the program
    expects; the next ones the XML with ORDERNO and ZIPFILE);
  - the ZIP itself (/partserver/preview/<order>/<zip>), holding the part's model file."""
import http.server, io, json, os, ssl, urllib.parse, zipfile

HERE = os.path.dirname(os.path.abspath(__file__))
PARTS = json.load(open(os.path.join(HERE, "parts.json")))
orders = {}  # (part, format) -> order number


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, body, status=200, kind="text/xml"):
        data = body.encode() if isinstance(body, str) else body
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        q = {k.lower(): v[0] for k, v in urllib.parse.parse_qs(url.query).items()}
        part, fmt = q.get("part", ""), q.get("format", "")
        if url.path.endswith("/vbshtmlcgi.exe"):
            return self.answer('<?xml version="1.0"?><result><mident>%s</mident></result>' % PARTS.get(q.get("code"), "NOT FOUND"))
        if url.path == "/cadqualifier.asp":
            return self.answer(open(os.path.join(HERE, "formats.xml"), "rb").read())
        if url.path.endswith("/cgi2pview.exe") and part in PARTS.values():
            action = q.get("cgiaction")
            if action == "preview":
                return self.answer("<html><body><h1>3D preview of %s</h1></body></html>" % part, kind="text/html")
            if action == "generate" and "@" in q.get("email", ""):
                os.makedirs(os.path.join(HERE, "outbox"), exist_ok=True)
                with open(os.path.join(HERE, "outbox", q["email"] + ".txt"), "a") as mail:
                    mail.write("To: %s\nAttached: %s.%s\n\n" % (q["email"], part, fmt))
                return self.answer('<?xml version="1.0"?><result>OK</result>')
            if action == "download" and fmt:
                if (part, fmt) not in orders:
                    orders[(part, fmt)] = str(1000 + len(orders))
                    return self.answer("<result>in progress</result>", 404)
                return self.answer('<?xml version="1.0"?><download><ORDERNO>%s</ORDERNO><ZIPFILE>%s.zip</ZIPFILE></download>'
                                   % (orders[(part, fmt)], part))
        if url.path.startswith("/partserver/preview/"):
            order, name = (url.path.split("/") + ["", ""])[3:5]
            for (p, f), o in orders.items():
                if o == order and name == p + ".zip":
                    buffer = io.BytesIO()
                    with zipfile.ZipFile(buffer, "w") as z:
                        z.writestr("%s.%s" % (p, f), "CAD model of %s, format %s\n" % (p, f))
                    return self.answer(buffer.getvalue(), kind="application/zip")
        self.answer("<result>not found</result>", 404)


server = http.server.ThreadingHTTPServer(("127.0.0.1", 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(HERE, "certs", "server.pem"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
