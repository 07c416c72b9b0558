#!/usr/bin/env python3
"""Stand-in for the OfficeExtensions SOAP service, the outside Office document renderer (Word to image,
document lock, Excel reports, Word documents filled from bookmark XML, the XML data of a template) that
ServiceTool.WebServiceHelper calls at the address of the appSetting OfficeExtensions (no such renderer can
be had on this machine). Nothing is rendered: each call gets a plain answer that lets the platform's code run.

    python3 stubs/OfficeService/service.py --port P

Listens on 127.0.0.1:P and answers SOAP 1.1 document/literal calls (namespace http://tools.example/) on any
path, each with <{Op}Response><{Op}Result>...</{Op}Result></{Op}Response>:
    WordToImage(FilePath)                                      writes a 1x1 PNG beside the document, returns its path
    LockDoc(FilePath, LockWindow)                              nothing
    BuildExcelReport(TemplateFileName, SaveAsFilePath, XmlSource)  copies the template to SaveAsFilePath
    BuildWordContent(strTemplateFilePath, outFileName, sourceContent)  copies the template to outFileName, returns outFileName
    GetXMLSourceNames(TemplateFileName)                        "" (a template with no XML sources)
    UpdateXmlData(vConnect, vSQL, FullData)                    "<Root />" (no data)
Any other operation gets a SOAP fault (HTTP 500).
"""
import base64
import os
import shutil
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape

NS = "http://tools.example/"
PNG = base64.b64decode("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8DwHwAFBQIAX8jx0gAAAABJRU5ErkJggg==")


def copy(source, target):
    if os.path.isfile(source):
        os.makedirs(os.path.dirname(target) or ".", exist_ok=True)
        shutil.copyfile(source, target)


def word_to_image(a):
    image = os.path.splitext(a["FilePath"])[0] + ".png"
    if os.path.isdir(os.path.dirname(image) or "."):
        with open(image, "wb") as f:
            f.write(PNG)
    return image


OPS = {
    "WordToImage": word_to_image,
    "LockDoc": lambda a: None,
    "BuildExcelReport": lambda a: copy(a["TemplateFileName"], a["SaveAsFilePath"]),
    "BuildWordContent": lambda a: (copy(a["strTemplateFilePath"], a["outFileName"]), a["outFileName"])[1],
    "GetXMLSourceNames": lambda a: "",
    "UpdateXmlData": lambda a: "<Root />",
}


def envelope(body):
    return ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
            "<soap:Body>%s</soap:Body></soap:Envelope>" % body).encode("utf-8")


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        try:
            call = ET.fromstring(self.rfile.read(int(self.headers.get("Content-Length", 0)))).find(
                "{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
            op = call.tag.replace("{%s}" % NS, "")
            result = OPS[op]({e.tag.replace("{%s}" % NS, ""): e.text or "" for e in call})
            body = '<%sResponse xmlns="%s">%s</%sResponse>' % (
                op, NS, "" if result is None else "<%sResult>%s</%sResult>" % (op, escape(result), op), op)
            code = 200
        except Exception as e:
            body = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>%s</faultstring></soap:Fault>" % escape(repr(e))
            code = 500
        data = envelope(body)
        self.send_response(code)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def log_message(self, fmt, *args):
        sys.stderr.write("%s\n" % (fmt % args))


if __name__ == "__main__":
    port = int(sys.argv[sys.argv.index("--port") + 1]) if "--port" in sys.argv else 14350
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("ready on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
