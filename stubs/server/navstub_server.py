#!/usr/bin/env python3
# Stand-in for the vendor's web servers, which cannot be had here:
# - the registration web service (IMPULSWEBSERVICE, RegistrationWS/service1.asmx):
#   answers the SOAP call RegisterGarrinoApplication, always with a refusal (<error>);
# - the update server (http://updates.example/impulschecktool13/): serves the files
#   of the folder given on the command line for GET /impulschecktool13/<file>, 404 otherwise.
# The programs reach it as their HTTP proxy: http_proxy=http://127.0.0.1:PORT
# Usage: navstub_server.py PORT [UPDATE_FOLDER]
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, unquote
from xml.sax.saxutils import escape

SOAP = "http://schemas.xmlsoap.org/soap/envelope/"
TEMPURI = "http://tempuri.org/"
UPDATE_DIR = "/impulschecktool13/"


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, ctype):
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        path = unquote(urlsplit(self.path).path)
        name = path[len(UPDATE_DIR):]
        folder = self.server.update_folder
        if folder and path.startswith(UPDATE_DIR) and name and "/" not in name:
            file = os.path.join(folder, name)
            if os.path.isfile(file):
                with open(file, "rb") as f:
                    return self.reply(200, f.read(), "application/octet-stream")
        self.reply(404, b"not found", "text/plain")

    def do_POST(self):
        data = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        call = ET.fromstring(data).find("{%s}Body/{%s}RegisterGarrinoApplication" % (SOAP, TEMPURI))
        if call is None:
            return self.reply(404, b"not found", "text/plain")
        request = ET.fromstring(call.find("{%s}request" % TEMPURI).text)
        result = "<galnevelresponse><error>No licence found for Customer ID %s. Registration refused.</error></galnevelresponse>" % escape(request.findtext("customerid", ""))
        body = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="%s"><soap:Body>'
                '<RegisterGarrinoApplicationResponse xmlns="%s"><RegisterGarrinoApplicationResult>%s'
                '</RegisterGarrinoApplicationResult></RegisterGarrinoApplicationResponse></soap:Body></soap:Envelope>'
                % (SOAP, TEMPURI, escape(result)))
        self.reply(200, body.encode("utf-8"), "text/xml; charset=utf-8")


if __name__ == "__main__":
    server = ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler)
    server.update_folder = sys.argv[2] if len(sys.argv) > 2 else None
    server.serve_forever()
