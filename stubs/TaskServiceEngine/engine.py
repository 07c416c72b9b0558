#!/usr/bin/env python3
"""Stand-in for the workflow task-service engine, the outside server at
http://{TaskServiceEngineAddress}:{TaskServiceEnginePort}/ (appSettings) to which
JALSALIA.Extensions.Workflow.FrameworkUtility.UploadForm posts a task's form when a step has an
OnSubmitBeforeEvent / OnSubmitAfterEvent or asks for archiving (ArchiveExternalDocument).

    python3 stubs/TaskServiceEngine/engine.py --port P

Listens on 127.0.0.1:P. Accepts a form (application/x-www-form-urlencoded) POSTed to any path,
keeps it in memory with its path and answers 200. For checks:
    GET /test/forms    what it was sent: <forms><form path time><field name>value</field>...</form></forms>
"""
import sys
import threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qsl, urlparse
from xml.sax.saxutils import escape, quoteattr

lock = threading.Lock()
forms = []


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, kind="text/plain; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if urlparse(self.path).path != "/test/forms":
            return self.reply(404, "not found")
        with lock:
            items = "".join("<form path=%s time=%s>%s</form>" % (quoteattr(f["path"]), quoteattr(f["time"]),
                            "".join("<field name=%s>%s</field>" % (quoteattr(k), escape(v)) for k, v in f["fields"])) for f in forms)
        self.reply(200, "<forms>%s</forms>" % items, "text/xml; charset=utf-8")

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        fields = parse_qsl(self.rfile.read(length).decode("utf-8"), keep_blank_values=True)
        with lock:
            forms.append({"path": urlparse(self.path).path, "time": datetime.now().isoformat(), "fields": fields})
        self.reply(200, "ok")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.address_string(), fmt % args))


if __name__ == "__main__":
    port = int(sys.argv[sys.argv.index("--port") + 1]) if "--port" in sys.argv else 14360
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("ready on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
