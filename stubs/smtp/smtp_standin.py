#!/usr/bin/env python3
# Stand-in for the SMTP server: a tiny SMTP receiver on 127.0.0.1 that saves each message it is
# given as a .eml file in a folder, so a run can read the mails the program sends.
# Usage: smtp_standin.py [--port 2525] [--dir run/tmp/mail]
import argparse
import datetime
import os
import socketserver

HEADER = "X-Stand-In: saved by stubs/smtp, a stand-in for the SMTP server (nothing was delivered)\r\n"


class Handler(socketserver.StreamRequestHandler):
    def reply(self, line):
        self.wfile.write((line + "\r\n").encode())

    def handle(self):
        self.reply("220 localhost SMTP stand-in")
        sender, rcpts = "", []
        while True:
            line = self.rfile.readline()
            if not line:
                return
            cmd = line.decode("utf-8", "replace").strip()
            verb = cmd[:4].upper()
            if verb in ("HELO", "EHLO"):
                self.reply("250 localhost")
            elif verb == "MAIL":
                sender, rcpts = cmd[10:].strip(), []
                self.reply("250 OK")
            elif verb == "RCPT":
                rcpts.append(cmd[8:].strip())
                self.reply("250 OK")
            elif verb == "DATA":
                self.reply("354 End data with <CR><LF>.<CR><LF>")
                body = []
                while True:
                    data = self.rfile.readline()
                    if not data or data in (b".\r\n", b".\n"):
                        break
                    body.append(data[1:] if data.startswith(b"..") else data)
                self.save(sender, rcpts, b"".join(body))
                self.reply("250 OK saved")
            elif verb == "QUIT":
                self.reply("221 Bye")
                return
            else:  # RSET, NOOP and anything else
                self.reply("250 OK")

    def save(self, sender, rcpts, message):
        stamp = datetime.datetime.now().strftime("%Y%m%d-%H%M%S-%f")
        path = os.path.join(self.server.folder, stamp + ".eml")
        head = HEADER + "X-Envelope-From: " + sender + "\r\nX-Envelope-To: " + ", ".join(rcpts) + "\r\n"
        with open(path, "wb") as f:
            f.write(head.encode() + message)


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument("--port", type=int, default=2525)
    parser.add_argument("--dir", default="run/tmp/mail")
    args = parser.parse_args()
    os.makedirs(args.dir, exist_ok=True)
    with Server(("127.0.0.1", args.port), Handler) as server:
        server.folder = args.dir
        server.serve_forever()


if __name__ == "__main__":
    main()
