#!/usr/bin/env python3
"""Stand-in for the content server and the registration key service, on 127.0.0.1 only.

GET /<file> serves stubs/content/<file> (the update file Version.xml and the feeds
LessonContent.xml and LanguageContent.xml in the form GlobalDatabase.SyncData reads).
POST to any path is the key service: it always refuses and answers "null".
Usage: python3 stubs/content_server.py [port]   (port 0 picks a free one; the first line
printed is "port N").
"""
import http.server, os, sys

CONTENT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "content")


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, status, body, kind):
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = os.path.join(CONTENT, os.path.basename(self.path.split("?")[0]))
        if not os.path.isfile(path):
            return self.answer(404, b"not found", "text/plain")
        with open(path, "rb") as f:
            self.answer(200, f.read(), "application/xml")

    def do_POST(self):
        self.rfile.read(int(self.headers.get("Content-Length") or 0))
        self.answer(200, b"null", "text/plain")

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    server = http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1]) if len(sys.argv) > 1 else 8000), Handler)
    print("port", server.server_address[1], flush=True)
    server.serve_forever()
