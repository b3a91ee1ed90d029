#!/usr/bin/env python3
"""Stand-in for the cloud file server that ALTALINFrmCloud talks to.

It serves a folder laid out as ROOT/<device number>/<project>/<file> on 127.0.0.1:
POST /file/checkMacId (macId), /file/projectList (macId), /file/fileList (macId, project,
pageIndex, pageSize), /file/delete (id), and GET /download/<device>/<project>/<file>.
Replies are JSON {code, msg, data}; code "0" is success, "-1" an unknown device.
Usage: cloud_server.py ROOT [PORT]  (port 0 picks a free one; the port is printed first).
"""
import json, os, sys, time, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

ROOT = os.path.abspath(sys.argv[1])
ids = {}  # file path -> id, stable while the server runs


def file_id(path):
    return ids.setdefault(path, len(ids) + 1)


def device_dir(mac):
    path = os.path.join(ROOT, mac)
    return path if mac and os.path.isdir(path) and os.path.dirname(path) == ROOT else None


class Handler(BaseHTTPRequestHandler):
    def reply(self, body, status=200, kind="application/json; charset=utf-8"):
        data = body if isinstance(body, bytes) else json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(status)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0))
        form = {k: v[0] for k, v in urllib.parse.parse_qs(self.rfile.read(length).decode("utf-8")).items()}
        command = self.path.rsplit("/", 1)[-1]
        device = device_dir(form.get("macId", ""))
        if command == "delete":
            for path, number in list(ids.items()):
                if str(number) == form.get("id") and os.path.isfile(path):
                    os.remove(path)
                    return self.reply({"code": "0", "msg": "", "data": None})
            return self.reply({"code": "1", "msg": "file not found", "data": None})
        if command not in ("checkMacId", "projectList", "fileList"):
            return self.reply({"code": "1", "msg": "unknown command", "data": None}, 404)
        if device is None:
            return self.reply({"code": "-1", "msg": "unknown device", "data": None})
        if command == "checkMacId":
            return self.reply({"code": "0", "msg": "", "data": None})
        if command == "projectList":
            projects = sorted(p for p in os.listdir(device) if os.path.isdir(os.path.join(device, p)))
            return self.reply({"code": "0", "msg": "", "data": [{"project": p} for p in projects]})
        folder = os.path.join(device, form.get("project", ""))
        names = sorted(os.listdir(folder)) if os.path.isdir(folder) else []
        size, index = int(form.get("pageSize", 20)), int(form.get("pageIndex", 1))
        page = names[(index - 1) * size:index * size]
        host = "http://%s:%d" % self.server.server_address
        files = [{"id": file_id(os.path.join(folder, n)), "name": n,
                  "url": host + "/download/" + "/".join(urllib.parse.quote(p) for p in (form["macId"], form["project"], n)),
                  "updateTime": time.strftime("%Y-%m-%d %H:%M:%S", time.localtime(os.path.getmtime(os.path.join(folder, n))))}
                 for n in page]
        return self.reply({"code": "0", "msg": "", "data": {"total": len(names), "list": files}})

    def do_GET(self):
        parts = [urllib.parse.unquote(p) for p in self.path.split("/")[2:]]
        path = os.path.join(ROOT, *parts)
        if not self.path.startswith("/download/") or len(parts) != 3 or not os.path.isfile(path) \
                or os.path.commonpath([ROOT, os.path.abspath(path)]) != ROOT:
            return self.reply({"code": "1", "msg": "not found", "data": None}, 404)
        with open(path, "rb") as f:
            self.reply(f.read(), kind="application/octet-stream")

    def log_message(self, *args):
        pass


server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[2]) if len(sys.argv) > 2 else 9526), Handler)
print(server.server_address[1], flush=True)
server.serve_forever()
