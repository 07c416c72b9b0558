#!/usr/bin/env python3
"""Stand-in for the Emay (亿美) SMS HTTP gateway, http://sdkhttp.eucp.b2m.cn/sdkproxy/, which the SMS
channel Applications.SMS.HttpUrlChannelInterface calls (no such gateway can be had on this machine).

    python3 stubs/SmsGateway/gateway.py --port P

Listens on 127.0.0.1:P. POST /sdkproxy/{sendsms,getmo,regist,registdetailinfo,logout}.action with the
form fields that the channel sends, answered with the XML that it parses:
<response><error>N</error><message>...</message></response>, N = 0 on success, else the
gateway's error code (the channel's GetReturnDescribeByReturn names them): 100 no serial number or
password, 104 registration details missing, 107 no phone number or more than 1000, 110 message empty
or too long, 111 extension (addserial) too long. getmo serves each queued
reply once: <message><srctermid/><msgcontent/><addSerialRev/></message>. It keeps in memory what it
was sent and the replies queued to it. For tests:
    GET  /test/sent                               what sendsms accepted: <sent><sms cdkey phone addserial>message</sms></sent>
    POST /test/mo     phone, message, addserial   queue a reply (addserial: the extension it answers)
"""
import sys
import threading
from datetime import datetime
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse
from xml.sax.saxutils import escape, quoteattr

lock = threading.Lock()
sent, replies = [], []

REQUIRED = {"registdetailinfo": ["ename", "linkman", "phonenum", "mobile", "email", "fax", "address", "postcode"]}


def answer(error):
    return '<?xml version="1.0" encoding="UTF-8"?>\n<response><error>%d</error><message></message></response>' % error


def gateway(action, form):
    if not form.get("cdkey") or not form.get("password"):
        return answer(100)  # 序列号码为空或无效
    if any(not form.get(f) for f in REQUIRED.get(action, [])):
        return answer(104)  # 注册信息填写不完整
    if action == "sendsms":
        phones = [p for p in form.get("phone", "").split(",") if p]
        if not phones or len(phones) > 1000:
            return answer(107)  # 手机号码为空或者超过1000个
        if not form.get("message") or len(form["message"]) > 500:
            return answer(110)  # 短信内容为空或超长
        if len(form.get("addserial", "")) > 15:
            return answer(111)  # 附加号码过长
        sent.append(dict(form, time=datetime.now().isoformat()))
    elif action == "getmo":
        mos = "".join("<message><srctermid>%s</srctermid><msgcontent>%s</msgcontent><addSerial></addSerial>"
                      "<addSerialRev>%s</addSerialRev><sendTime>%s</sendTime></message>"
                      % (escape(m["phone"]), escape(m["message"]), escape(m.get("addserial", "")), m["time"]) for m in replies)
        replies.clear()
        return '<?xml version="1.0" encoding="UTF-8"?>\n<response><error>0</error>%s</response>' % mos
    return answer(0)


class Handler(BaseHTTPRequestHandler):
    def reply(self, code, body, kind="text/xml; charset=utf-8"):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", kind)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        if urlparse(self.path).path != "/test/sent":
            return self.reply(404, "not found", "text/plain")
        with lock:
            items = "".join("<sms cdkey=%s phone=%s addserial=%s>%s</sms>" % (quoteattr(s.get("cdkey", "")), quoteattr(s.get("phone", "")),
                            quoteattr(s.get("addserial", "")), escape(s.get("message", ""))) for s in sent)
        self.reply(200, "<sent>%s</sent>" % items)

    def do_POST(self):
        length = int(self.headers.get("Content-Length") or 0)
        form = {k: v[0] for k, v in parse_qs(self.rfile.read(length).decode("utf-8"), keep_blank_values=True).items()}
        path = urlparse(self.path).path
        with lock:
            if path.startswith("/sdkproxy/") and path.endswith(".action"):
                return self.reply(200, gateway(path[len("/sdkproxy/"):-len(".action")], form))
            if path == "/test/mo":
                replies.append(dict(form, time=datetime.now().strftime("%Y%m%d%H%M%S")))
                return self.reply(200, "queued", "text/plain")
        self.reply(404, "not found", "text/plain")

    def log_message(self, fmt, *args):
        sys.stderr.write("%s %s\n" % (self.address_string(), fmt % args))


if __name__ == "__main__":
    port = int(sys.argv[sys.argv.index("--port") + 1]) if "--port" in sys.argv else 8090
    server = ThreadingHTTPServer(("127.0.0.1", port), Handler)
    print("ready on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
