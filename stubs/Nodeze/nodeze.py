#!/usr/bin/env python3
# Stand-in for the outside order-intake service (Nodeze action script endpoint) that
# CustomerOrderServiceAsync.SendCustomerOrderDataToNodeze and SalesInvoiceServiceAsync.SendDispatchDataToNodeze
# post to; Web.config's NodezeApiUrl points them here. It stores every JSON array it receives, one line per
# post, and answers {"success":true,...} as the callers expect. GET on the same path lists what it stored.
#   python3 stubs/Nodeze/nodeze.py [--host 127.0.0.1] [--port 8091] [--store run/nodeze-received.jsonl]
import argparse, json, os, threading
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlparse, parse_qs

PATH = "/api/actionscripts/run"
lock = threading.Lock()


class Handler(BaseHTTPRequestHandler):
    def answer(self, code, body):
        data = json.dumps(body, separators=(",", ":")).encode()
        self.send_response(code)
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        url = urlparse(self.path)
        if url.path != PATH:
            return self.answer(404, {"success": False, "error": "unknown path"})
        try:
            records = json.loads(self.rfile.read(int(self.headers.get("Content-Length") or 0)) or b"null")
        except ValueError:
            return self.answer(400, {"success": False, "error": "body is not JSON"})
        if not isinstance(records, list):
            return self.answer(400, {"success": False, "error": "body must be a JSON array"})
        query = parse_qs(url.query)
        entry = {"script": query.get("script", [""])[0], "deploy": query.get("deploy", [""])[0], "records": records}
        with lock, open(self.server.store, "a") as f:
            f.write(json.dumps(entry) + "\n")
        self.answer(200, {"success": True, "received": len(records)})

    def do_GET(self):
        if urlparse(self.path).path != PATH:
            return self.answer(404, {"success": False, "error": "unknown path"})
        with lock:
            lines = open(self.server.store).read().splitlines() if os.path.exists(self.server.store) else []
        self.answer(200, [json.loads(line) for line in lines])

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    ap = argparse.ArgumentParser()
    ap.add_argument("--host", default="127.0.0.1")
    ap.add_argument("--port", type=int, default=8091)
    ap.add_argument("--store", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..", "run", "nodeze-received.jsonl"))
    args = ap.parse_args()
    os.makedirs(os.path.dirname(os.path.abspath(args.store)), exist_ok=True)
    server = ThreadingHTTPServer((args.host, args.port), Handler)
    server.store = args.store
    server.serve_forever()
