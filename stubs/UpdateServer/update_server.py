#!/usr/bin/env python3
"""Stand-in for the update server of the updater (001_FenmeDor, FenmeDor.C_UpdateProgram).

The updater fetches fixed web addresses: the update list (update.xml, else update/update.xml) and
the installer files the list names. Point this machine's HTTP proxy at this script (for Mono:
http_proxy=http://127.0.0.1:PORT) and it answers every request, whatever host it names, with the
file of the same path under FOLDER, e.g. FOLDER/update.xml and FOLDER/download/Setup.exe.

The update list is the XML DataSet C_UpdateProgram.CheckUpdate reads, one element per entry:
  <DsUpdate><Update><ProductCode>EM</ProductCode><Enabled>true</Enabled><Status>true</Status>
  <Language></Language><FrameworkVersion>4.0</FrameworkVersion><Version>2.0.0.0</Version>
  <Message>{standard}</Message><Download>http://.../download/Setup_{version}.exe</Download>
  <Run>Setup_2_0_0_0.exe</Run></Update></DsUpdate>

Usage: update_server.py PORT FOLDER   (prints "listening on PORT" when ready)
"""
import functools
import http.server
import sys
import urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def do_GET(self):
        # A proxy request names the whole URL; only its path is looked up under FOLDER.
        self.path = urllib.parse.urlsplit(self.path).path or "/"
        super().do_GET()

    def do_HEAD(self):
        self.path = urllib.parse.urlsplit(self.path).path or "/"
        super().do_HEAD()


if __name__ == "__main__":
    port, folder = int(sys.argv[1]), sys.argv[2]
    server = http.server.ThreadingHTTPServer(("127.0.0.1", port), functools.partial(Handler, directory=folder))
    print("listening on", server.server_address[1], flush=True)
    server.serve_forever()
