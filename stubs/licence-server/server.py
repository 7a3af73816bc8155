#!/usr/bin/env python3
# Stand-in for the product's licence server that QuateRen Designer asks for its licence check,
# activation, licence update, update check and the per-file keys for Open and Save.
# The real server cannot be had. This one refuses every request: it answers any path with
# {"result": false, "status": 1, "message": ...} and never issues a licence or a key.
# Usage: python3 server.py [PORT]   (default 8765, on 127.0.0.1 only)

import json
import sys
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

DEFAULT_PORT = 8765

REFUSAL = {
    "result": False,
    "status": 1,
    "message": "Refused by the stand-in licence server: it issues no license and no file key.",
}


class RefusingHandler(BaseHTTPRequestHandler):
    def _refuse(self):
        length = int(self.headers.get("Content-Length") or 0)
        if length > 0:
            self.rfile.read(length)
        body = json.dumps(REFUSAL).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    do_POST = _refuse
    do_GET = _refuse

    def log_message(self, format, *args):
        sys.stderr.write("licence-server stand-in: %s\n" % (format % args))


def main():
    port = int(sys.argv[1]) if len(sys.argv) > 1 else DEFAULT_PORT
    server = ThreadingHTTPServer(("127.0.0.1", port), RefusingHandler)
    print("licence-server stand-in refusing on http://127.0.0.1:%d/" % port, flush=True)
    try:
        server.serve_forever()
    except KeyboardInterrupt:
        pass
    finally:
        server.server_close()


if __name__ == "__main__":
    main()
