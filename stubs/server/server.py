#!/usr/bin/env python3
"""Stand-in for the outside news, update and user-information servers that Program talks to,
which can't be had here. It serves its own news (news.json) and driver list (drivers.json), the
driver files themselves, the two "what is my IP" pages with the caller's address, answers HEAD
with 200, and keeps whatever is posted to /post1 (user information) and /post2 (news clicks).

    python3 server.py [--port N] [--record FILE]

--port 0 takes a free port; the first line printed is "listening on PORT".
"""
import argparse, base64, http.server, json, os, struct, zlib
from xml.sax.saxutils import escape

HERE = os.path.dirname(os.path.abspath(__file__))
NS = ('xmlns="http://schemas.datacontract.org/2004/07/CommonEntity" '
      'xmlns:i="http://www.w3.org/2001/XMLSchema-instance"')


def load(name):
    with open(os.path.join(HERE, name), encoding="utf-8") as f:
        return json.load(f)


def picture(width, height, rgb):
    """A PNG of one colour, for the news that carry a picture (RGBA: Mono draws RGB ones blank)."""
    row = b"\0" + bytes(rgb + [255]) * width
    def chunk(kind, data):
        return struct.pack(">I", len(data)) + kind + data + struct.pack(">I", zlib.crc32(kind + data))
    return (b"\x89PNG\r\n\x1a\n" + chunk(b"IHDR", struct.pack(">IIBBBBB", width, height, 8, 6, 0, 0, 0))
            + chunk(b"IDAT", zlib.compress(row * height)) + chunk(b"IEND", b""))


def element(name, value):
    return "<%s>%s</%s>" % (name, escape(str(value)), name)


def version(text):
    return tuple(int(p) for p in text.split("."))


class Handler(http.server.BaseHTTPRequestHandler):
    record = None

    def reply(self, body, kind="text/xml; charset=utf-8"):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(200)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_HEAD(self):
        self.send_response(200)
        self.send_header("Content-Length", "0")
        self.end_headers()

    def do_GET(self):
        address = self.client_address[0]
        if self.path == "/ip1":
            # The first service's page: the address 40 characters after "您的IP", the place 25
            # characters after "<dt>来自</dt>", up to 3 characters before "<a href".
            self.reply("<html><body><dl><dt>您的IP</dt><dd><code class='your-address'>%s</code></dd>"
                       "<dt>来自</dt><dd class='c'>广东省深圳市   <a href='/'>电信</a></dd></dl></body></html>" % address,
                       "text/html; charset=utf-8")
        elif self.path == "/ip2":
            # The second service's page: the place first, then the address between a space and
            # twelve spaces.
            self.reply("广东省深圳市 电信 您的IP地址是&nbsp;&nbsp;&nbsp;&nbsp; %s            %s" % (address, "." * 100),
                       "text/html; charset=utf-8")
        elif self.path.startswith("/download/"):
            name = os.path.basename(self.path)
            for driver in load("drivers.json"):
                if driver["file"] == name:
                    return self.reply(("driver %s %s\n" % (driver["driver_name"], driver["driver_version"])).encode(),
                                      "application/octet-stream")
            self.send_error(404)
        else:
            self.send_error(404)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length") or 0)).decode("utf-8", "replace")
        if self.path == "/news":
            task = max(load("news.json"), key=lambda t: t["TaskID"])
            image = base64.b64encode(picture(265, 82, task["picture"])).decode() if task.get("picture") else ""
            fields = dict(task, Base64Img=image)
            self.reply("<TaskEntity %s>%s</TaskEntity>" % (NS, "".join(element(k, fields[k]) for k in (
                "Base64Img", "MactchDriver", "TaskID", "TaskType", "content", "creatTime", "linkUrl", "title"))))
        elif self.path == "/update":
            driver = max(load("drivers.json"), key=lambda d: version(d["driver_version"]))
            url = "http://%s:%d/download/%s" % (self.server.server_address[0], self.server.server_address[1], driver["file"])
            fields = dict(driver, down_Url=url)
            self.reply("<ArrayOfDriverEntity %s><DriverEntity>%s</DriverEntity></ArrayOfDriverEntity>" % (NS, "".join(
                element(k, fields[k]) for k in ("creat_Time", "down_Url", "driver_Memo", "driver_id", "driver_name", "driver_version"))))
        elif self.path in ("/post1", "/post2"):
            with open(self.record, "a", encoding="utf-8") as f:
                f.write("%s %s %s\n" % (self.path, self.client_address[0], " ".join(body.split())))
            self.reply("ok", "text/plain")
        else:
            self.send_error(404)

    def log_message(self, *args):
        pass


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=47113)
    parser.add_argument("--record", default="server-posts.log")
    args = parser.parse_args()
    Handler.record = os.path.abspath(args.record)
    server = http.server.ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("listening on %d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
