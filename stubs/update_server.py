#!/usr/bin/env python3
"""Stand-in for the launcher's update server, which is not part of this project.

Usage: update_server.py GAME_FOLDER VERSION PORT

Computes from the files of GAME_FOLDER what the launcher reads and serves it over HTTP on 127.0.0.1:PORT:
  /update/current.txt        the launcher version, with no newline
  /update/filelist.txt       one "md5|name" line a file
  /update/zipped/BASE.zip    every file whose name before its first dot is BASE
Start it again to publish a change."""
import hashlib, http.server, io, os, sys, zipfile

folder, version, port = sys.argv[1], sys.argv[2], int(sys.argv[3])
names = sorted(n for n in os.listdir(folder) if os.path.isfile(os.path.join(folder, n)))
files = {
    "/update/current.txt": version.encode(),
    "/update/filelist.txt": "".join(
        hashlib.md5(open(os.path.join(folder, n), "rb").read()).hexdigest() + "|" + n + "\n" for n in names).encode(),
}
for base in {n.split(".")[0] for n in names}:
    buffer = io.BytesIO()
    with zipfile.ZipFile(buffer, "w", zipfile.ZIP_DEFLATED) as archive:
        for n in names:
            if n.split(".")[0] == base:
                archive.write(os.path.join(folder, n), n)
    files["/update/zipped/" + base + ".zip"] = buffer.getvalue()


class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        body = files.get(self.path)
        if body is None:
            self.send_error(404)
            return
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)


http.server.ThreadingHTTPServer(("127.0.0.1", port), Handler).serve_forever()
