#!/usr/bin/python3
"""Stand-in for the vendor's server server.example, on loopback only.

Usage: /usr/bin/python3 stubs/server.py FOLDER [HTTP_PORT [FTP_PORT]]   (defaults 8080 and 2121)

HTTP  GET /cgi-bin/anymessages.exw  answers the text of FOLDER/announcement.txt, or "none".
      GET /cgi-bin/errorlog.exw?program=&version=&desc=  appends them to FOLDER/errorlog.txt.
FTP   the program's two users download and upload files in FOLDER.
Needs Debian's python3-pyftpdlib.
"""
import os
import sys
import threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer

USERS = {"MESSAGE_FTP_USER": "MESSAGE_FTP_PASSWORD", "UPDATER_FTP_USER": "UPDATER_FTP_PASSWORD"}
LOOPBACK = "127.0.0.1"


class CgiHandler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/cgi-bin/anymessages.exw":
            path = os.path.join(FOLDER, "announcement.txt")
            body = open(path, encoding="utf-8").read() if os.path.exists(path) else "none"
        elif url.path == "/cgi-bin/errorlog.exw":
            query = parse_qs(url.query)
            fields = [query.get(name, [""])[0] for name in ("program", "version", "desc")]
            with open(os.path.join(FOLDER, "errorlog.txt"), "a", encoding="utf-8") as log:
                log.write("\t".join(fields) + "\n")
            body = "ok"
        else:
            self.send_error(404)
            return
        data = body.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    global FOLDER
    FOLDER = os.path.abspath(sys.argv[1])
    http_port = int(sys.argv[2]) if len(sys.argv) > 2 else 8080
    ftp_port = int(sys.argv[3]) if len(sys.argv) > 3 else 2121
    authorizer = DummyAuthorizer()
    for user, password in USERS.items():
        authorizer.add_user(user, password, FOLDER, perm="elradfmw")
    FTPHandler.authorizer = authorizer
    web = ThreadingHTTPServer((LOOPBACK, http_port), CgiHandler)
    threading.Thread(target=web.serve_forever, daemon=True).start()
    FTPServer((LOOPBACK, ftp_port), FTPHandler).serve_forever()


if __name__ == "__main__":
    main()
