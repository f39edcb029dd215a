#!/usr/bin/env python3
"""Stand-in for the licence server asked by the program's licence client (C_UsLib.C_UsLibClientPublic
in 001_FenmeDor). It refuses every request: the answer is always <License><Valid>false</Valid></License>,
so the program runs in the edition a refusal gives (Free), with all its limits.

Point the client at it with the user setting LicenseServerUrl = http://localhost:PORT/
(HKCU\\Software\\<company>\\<exe name>\\Settings, under Mono in ~/.mono/registry).

Usage: license_server.py PORT   (prints "listening on PORT" when ready)
"""
import http.server
import sys

REFUSAL = b'<?xml version="1.0" encoding="utf-8"?>\n<License><Valid>false</Valid></License>\n'


class Handler(http.server.BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def refuse(self):
        length = int(self.headers.get("Content-Length") or 0)
        if length:
            self.rfile.read(length)
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(REFUSAL)))
        self.end_headers()
        self.wfile.write(REFUSAL)

    do_GET = refuse
    do_POST = refuse


if __name__ == "__main__":
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    print("listening on", server.server_address[1], flush=True)
    server.serve_forever()
