#!/usr/bin/env python3
"""Stand-in for the 3D-model web service the program calls (webapi.partcommunity.com), which
these machines cannot reach. It answers, over HTTPS on this machine, the requests the program
makes: the part lookup (search.vbb: the part's id, or NOT FOUND), the connection check and the
preview page (cgi2pview.exe). Its parts are in parts.json."""
import json, os, ssl, sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlparse, parse_qs

HERE = os.path.dirname(os.path.abspath(__file__))
with open(os.path.join(HERE, "parts.json")) as f:
    PARTS = json.load(f)


class Handler(BaseHTTPRequestHandler):
    def send(self, body, kind="text/xml"):
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        if url.path.endswith("vbshtmlcgi.exe") and q.get("script", "").endswith("search.vbb"):
            mident = PARTS.get(q.get("code", ""), "NOT FOUND")
            self.send('<?xml version="1.0"?><result><mident>%s</mident></result>' % mident)
        elif url.path.endswith("cgi2pview.exe") and q.get("cgiaction") == "preview":
            known = q.get("part", "") in PARTS.values()
            self.send("<html><body>3D preview of part %s</body></html>" % q.get("part", ""), "text/html") if known else self.send_error(404)
        elif url.path.endswith("cgi2pview.exe"):
            self.send("<result>OK</result>")
        else:
            self.send_error(404)

    def log_message(self, *args):
        pass


server = HTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 443), Handler)
context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
context.load_cert_chain(os.path.join(HERE, "run", "server.crt"), os.path.join(HERE, "run", "server.key"))
server.socket = context.wrap_socket(server.socket, server_side=True)
server.serve_forever()
