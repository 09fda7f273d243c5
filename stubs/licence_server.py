#!/usr/bin/env python3
"""Stand-in for the vendor's licence server, which can't be had here.

The program reaches it at its fixed addresses through http_proxy, so this answers as a proxy
would: the request line carries the whole URL. It always refuses a registration: the
registration check gets the marker that Registration.checkRegistationCode reads as -1. The error
reports that Utils.sendError sends are recorded, one a line, in the log file given.
Usage: licence_server.py <port> <error log>
"""
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import urlsplit, parse_qs


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        query = parse_qs(url.query)
        if url.path.endswith("/checkRegistration.php"):
            self.answer(200, "n1n3")
        elif url.path.endswith("/send_error.php"):
            with open(sys.argv[2], "a") as log:
                log.write(" ".join(query.get("sentError", [""])).replace("\n", " ") + "\n")
            self.answer(200, "ok")
        else:
            self.answer(404, "not found")

    def answer(self, status, body):
        data = body.encode()
        self.send_response(status)
        self.send_header("Content-Type", "text/html")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == "__main__":
    HTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
