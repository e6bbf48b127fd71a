#!/usr/bin/env python3
"""Stand-in for the maker's update server, which can't be had here.

Answers GET /com/checkVersion.php with "VERSION|https://updates.example/download/NAME" (the version
and the file to offer come from the command line; --download offers another URL instead), serves that
file at /download/NAME (on HTTP too), and appends
each POST to /com/diag.php to a file, one line of name=value pairs a post. HTTPS on 443 with a
certificate for updates.example that it makes at start (openssl) and has mono trust through
`cert-sync --user` under the XDG_CONFIG_HOME it is given; HTTP on 80 for diag.

    updateserver.py --version 0.0.3 --file upgrade.exe --diag diag.log --cert-home DIR
"""
import argparse, os, shutil, ssl, subprocess, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

HOST = 'updates.example'


def make_handler(args):
    name = os.path.basename(args.file) if args.file else ''

    class Handler(BaseHTTPRequestHandler):
        def reply(self, body, ctype='text/plain'):
            self.send_response(200)
            self.send_header('Content-Type', ctype)
            self.send_header('Content-Length', str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def do_GET(self):
            path = urllib.parse.urlsplit(self.path).path
            if path == '/com/checkVersion.php':
                url = args.download or 'https://%s/download/%s' % (HOST, name)
                self.reply(('%s|%s' % (args.version, url)).encode())
            elif name and path == '/download/' + name:
                with open(args.file, 'rb') as f:
                    self.reply(f.read(), 'application/octet-stream')
            else:
                self.send_error(404)

        def do_POST(self):
            body = self.rfile.read(int(self.headers.get('Content-Length', 0))).decode()
            if urllib.parse.urlsplit(self.path).path != '/com/diag.php':
                self.send_error(404)
                return
            fields = urllib.parse.parse_qsl(body, keep_blank_values=True)
            with open(args.diag, 'a') as f:
                f.write(' '.join('%s=%s' % kv for kv in fields) + '\n')
            self.reply(b'OK')

    return Handler


def make_certificate(home):
    """A self-signed certificate for updates.example, trusted by mono runs under XDG_CONFIG_HOME=home."""
    os.makedirs(home, exist_ok=True)
    key, cert = os.path.join(home, 'updates-key.pem'), os.path.join(home, 'updates-cert.pem')
    subprocess.run(['openssl', 'req', '-x509', '-newkey', 'rsa:2048', '-nodes', '-keyout', key, '-out', cert,
                    '-days', '30', '-subj', '/CN=' + HOST, '-addext', 'subjectAltName=DNS:' + HOST],
                   check=True, capture_output=True)
    # a second sync of a certificate with the same subject drops it: start the store afresh
    shutil.rmtree(os.path.join(home, '.mono'), ignore_errors=True)
    subprocess.run(['cert-sync', '--quiet', '--user', cert], check=True, capture_output=True,
                   env=dict(os.environ, XDG_CONFIG_HOME=home))
    return key, cert


def main():
    p = argparse.ArgumentParser()
    p.add_argument('--version', required=True)
    p.add_argument('--file', default='')
    p.add_argument('--download', default='')
    p.add_argument('--diag', required=True)
    p.add_argument('--cert-home', required=True)
    p.add_argument('--https-port', type=int, default=443)
    p.add_argument('--http-port', type=int, default=80)
    args = p.parse_args()

    key, cert = make_certificate(args.cert_home)
    handler = make_handler(args)

    https = ThreadingHTTPServer(('127.0.0.1', args.https_port), handler)
    context = ssl.SSLContext(ssl.PROTOCOL_TLS_SERVER)
    context.load_cert_chain(cert, key)
    https.socket = context.wrap_socket(https.socket, server_side=True)
    http = ThreadingHTTPServer(('127.0.0.1', args.http_port), handler)

    threading.Thread(target=http.serve_forever, daemon=True).start()
    print('ready', flush=True)
    https.serve_forever()


if __name__ == '__main__':
    main()
