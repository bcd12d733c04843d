"""Stand-in for the online authority-checker service that Form2's lookup asks: its
/moz-rank-checker page (which hands out the session cookie) and its
/ajax/checkAuthority post. The real service computes link-index authority scores,
which no package does; this one folds a stable hash of the host name (DA) and of the
whole address (PA) into 1..100 instead. Python 3, standard library only, on
127.0.0.1 at the port given on the command line:

    python3 stubs/checker.py 8765
"""
import hashlib
import sys
import uuid
from http.cookies import SimpleCookie
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlsplit

sessions = set()


def score(text):
    return int.from_bytes(hashlib.md5(text.encode("utf-8")).digest()[:4], "big") % 100 + 1


class Checker(BaseHTTPRequestHandler):
    def reply(self, code, body, kind, cookie=None):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        if cookie:
            self.send_header("Set-Cookie", cookie)
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if urlsplit(self.path).path != "/moz-rank-checker":
            return self.reply(404, "not found", "text/plain")
        session = uuid.uuid4().hex
        sessions.add(session)
        page = "<html><body><h1>Moz Rank Checker</h1><form><input name=\"url\"></form></body></html>"
        self.reply(200, page, "text/html; charset=utf-8", "session=%s; Path=/" % session)

    def do_POST(self):
        if urlsplit(self.path).path != "/ajax/checkAuthority":
            return self.reply(404, "not found", "text/plain")
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8")
        cookie = SimpleCookie(self.headers.get("Cookie", ""))
        if "session" not in cookie or cookie["session"].value not in sessions:
            return self.reply(403, '{"error":"no session"}', "application/json")
        url = parse_qs(body).get("url", [""])[0].strip()
        host = urlsplit(url if "//" in url else "//" + url).hostname
        if not host:
            return self.reply(200, '{"error":"invalid url"}', "application/json")
        da, pa = score(host), score(url)
        self.reply(200, '{"domain_auth":"%d","page_auth":"%d","m_rank":"%d"}' % (da, pa, da // 10), "application/json")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Checker).serve_forever()
