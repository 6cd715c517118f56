#!/usr/bin/env python3
"""Stand-in web-WeChat server for trying BRARITIA and for its tests. It is not WeChat.

It answers the web-WeChat calls of the program's client (src/webtool/wxAction.cs) on
127.0.0.1 only, from a data file of one account: its friends and its groups with their members
(see account.json). The sign-in is a plain "confirm" stand-in: jslogin hands out a uuid, the first
login poll confirms it at once and webwxnewloginpage opens a session. Every session gives each
person a new "@..." UserName and each group a new "@@..." one.

The rest does real work on that state: webwxinit, webwxgetcontact, webwxbatchgetcontact,
synccheck/webwxsync (the messages and contact changes below), webwxsendmsg, webwxupdatechatroom
(delmember/addmember/invitemember, only in groups the account owns), webwxverifyuser (needs the
ticket of a pending friend request), webwxuploadmedia + webwxsendmsgimg and webwxgetmsgimg.
It keeps what the account sent and changed.

A person acts through the control API or the page at "/":
  GET  /control/state   people, groups with members, pending requests, what the account did
  POST /control/post    {"chat": group or person key, "from": person key (the account's own key
                        posts its own text, as typed on another device), "kind": "text" |
                        "image" | "request" | "invite", "text": ..., "form": "cmd" | "nick" | "mod" | "log",
                        "image": base64 bytes, "who": "key1,key2" (for invite)}
The message texts are the forms the program's chat code parses (src/bll/MyAnalysisMsgClass*.cs):
group text "cmd" = "@<sender UserName>\u2005<text>" (commands in a monitored group), "nick" =
"群昵称:<sender UserName> 消息内容:<text>" (commands in another group), "mod" = "@<sender><msgsource>
<atuserlist><sender></atuserlist></msgsource>:<br/><text>" (moderation), "log" = "<msg>...
<atuserlist><sender></atuserlist>...<sender>:<br/><text></msg>" (log and auto-reply; images use
it); friend text is the plain text; an invite is the MsgType 10000 notice
'"A" 邀请"B、C" 加入群聊'; a friend request is MsgType 37 with RecommendInfo and Ticket.

Start: python3 stubs/wechat/server.py --port 8091 --data stubs/wechat/account.json
"""
import argparse
import base64
import html
import json
import random
import re
import threading
import time
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

API = "/cgi-bin/mmwebwx-bin/"


def rid(n=32):
    return "".join(random.choice("0123456789abcdef") for _ in range(n))


class World:
    def __init__(self, data):
        self.cond = threading.Condition()
        acc = dict(data["account"], friend=False)
        self.people = {p["key"]: dict(p) for p in [acc] + data["people"]}
        self.bot = self.people[acc["key"]]
        self.groups = {g["key"]: dict(g, members=[dict(m) for m in g["members"]]) for g in data["groups"]}
        self.requests = {}   # person key -> ticket of a pending friend request
        self.sent = []       # what the account did
        self.images = {}     # MsgId -> (bytes, content type)
        self.media = {}      # MediaId -> bytes
        self.uuids = set()
        self.session = None
        self.events = []     # (seq, kind, payload)
        self.seq = 0
        self.msgid = 100000
        self.new_names()

    def new_names(self):
        for p in self.people.values():
            p["UserName"] = "@" + rid()
        for g in self.groups.values():
            g["UserName"] = "@@" + rid()

    # ---- lookups and JSON shapes
    def by_name(self, username):
        for p in self.people.values():
            if p["UserName"] == username:
                return p
        for g in self.groups.values():
            if g["UserName"] == username:
                return g
        return None

    def member(self, g, m):
        p = self.people[m["key"]]
        return {"UserName": p["UserName"], "NickName": p["NickName"], "DisplayName": m.get("DisplayName", ""),
                "AttrStatus": p.get("AttrStatus", 0), "Uin": p["Uin"], "Alias": p.get("Alias", ""), "KeyWord": ""}

    def contact(self, c, group=None):
        if "members" in c:
            owner = self.people[c["owner"]]
            return {"UserName": c["UserName"], "NickName": c["NickName"], "ChatRoomId": c["ChatRoomId"],
                    "EncryChatRoomId": "", "ChatRoomOwner": owner["UserName"], "OwnerUin": owner["Uin"], "Uin": 0,
                    "MemberCount": len(c["members"]), "MemberList": [self.member(c, m) for m in c["members"]],
                    "ContactFlag": 3, "HeadImgUrl": API + "webwxgetheadimg?username=" + c["UserName"]}
        return {"UserName": c["UserName"], "NickName": c["NickName"], "Alias": c.get("Alias", ""), "Uin": c["Uin"],
                "Sex": c.get("Sex", 0), "RemarkName": "", "DisplayName": "", "AttrStatus": c.get("AttrStatus", 0),
                "ContactFlag": 3 if c.get("friend") else 0, "VerifyFlag": 0, "MemberList": [],
                "EncryChatRoomId": group["UserName"] if group else "",
                "HeadImgUrl": API + "webwxgeticon?username=" + c["UserName"]}

    def in_group(self, g, key):
        return any(m["key"] == key for m in g["members"])

    # ---- sync events
    def push(self, kind, payload):
        with self.cond:
            self.seq += 1
            self.events.append((self.seq, kind, payload))
            self.cond.notify_all()

    def add_msg(self, msgtype, frm, to, content, **extra):
        with self.cond:
            self.msgid += 1
            msgid = str(self.msgid)
        msg = {"MsgId": msgid, "FromUserName": frm, "ToUserName": to, "MsgType": msgtype, "Content": content,
               "CreateTime": int(time.time()), "Status": 3, "AppInfo": {"AppID": "", "Type": 0}, "Ticket": "",
               "RecommendInfo": {"UserName": "", "NickName": "", "Content": "", "Ticket": ""}}
        msg.update(extra)
        self.push("msg", msg)
        return msgid

    def record(self, **what):
        what["time"] = time.strftime("%H:%M:%S")
        with self.cond:
            self.sent.append(what)

    # ---- what a person does
    def post(self, req):
        kind = req.get("kind", "text")
        sender = self.people.get(req.get("from", ""))
        if sender is None:
            return {"ok": False, "error": "unknown sender"}
        text = req.get("text", "")
        if sender is self.bot:
            # The account's own text typed on another device (the operator's phone): web-WeChat
            # syncs it back to the web client as a message from the account, without a prefix.
            chat = self.groups.get(req.get("chat", "")) or self.people.get(req.get("chat", ""))
            if chat is None or chat is self.bot or kind != "text":
                return {"ok": False, "error": "the account posts text into a group or a friend chat"}
            return {"ok": True, "MsgId": self.add_msg(1, self.bot["UserName"], chat["UserName"], text)}
        if kind == "request":
            if sender.get("friend"):
                return {"ok": False, "error": "already a friend"}
            ticket = rid(24)
            self.requests[sender["key"]] = ticket
            content = '<msg fromusername="%s" encryptusername="%s" fromnickname="%s" content="%s" ticket="%s" scene="30" />' % (
                sender["UserName"], sender["UserName"], html.escape(sender["NickName"]), html.escape(text), ticket)
            info = {"UserName": sender["UserName"], "NickName": sender["NickName"], "Alias": sender.get("Alias", ""),
                    "Content": text, "Ticket": ticket, "Sex": sender.get("Sex", 0), "Scene": 30, "OpCode": 2,
                    "QQNum": 0, "AttrStatus": 0, "VerifyFlag": 0, "Province": "", "City": "", "Signature": ""}
            return {"ok": True, "MsgId": self.add_msg(37, "fmessage", self.bot["UserName"], content,
                                                      RecommendInfo=info, Ticket=ticket)}
        chat = self.groups.get(req.get("chat", "")) or self.people.get(req.get("chat", ""))
        if chat is None:
            return {"ok": False, "error": "unknown chat"}
        if "members" not in chat:
            if chat is not sender or not sender.get("friend") or kind not in ("text", "image"):
                return {"ok": False, "error": "a friend chat takes text or image from that friend"}
            msgtype, content = (1, text) if kind == "text" else (3, text or "[图片]")
        else:
            if not self.in_group(chat, sender["key"]):
                return {"ok": False, "error": "sender is not a member"}
            if kind == "invite":
                return self.invite(chat, sender, [w.strip() for w in req.get("who", "").split(",") if w.strip()])
            un = sender["UserName"]
            form = req.get("form") or ("cmd" if kind == "text" else "log")
            if form == "cmd":
                content = "@" + un + "\u2005" + text
            elif form == "nick":
                content = "群昵称:" + un + " 消息内容:" + text
            elif form == "mod":
                content = "@" + un + "<msgsource><atuserlist>" + un + "</atuserlist></msgsource>:<br/>" + text
            else:
                content = "<msg><msgsource><atuserlist>" + un + "</atuserlist></msgsource>" + un + ":<br/>" + (
                    text or "[图片]") + "</msg>"
            msgtype = 1 if kind == "text" else 3
        if kind not in ("text", "image"):
            return {"ok": False, "error": "unknown kind"}
        msgid = self.add_msg(msgtype, chat["UserName"], self.bot["UserName"], content)
        if kind == "image":
            self.images[msgid] = base64.b64decode(req.get("image", "") or "")
        return {"ok": True, "MsgId": msgid}

    def invite(self, g, inviter, keys):
        people = [self.people.get(k) for k in keys]
        if not people or None in people or any(self.in_group(g, p["key"]) for p in people):
            return {"ok": False, "error": "unknown person or already a member"}
        g["members"].extend({"key": p["key"]} for p in people)
        self.push("mod", g["key"])
        # The notice names the inviter by the group card (DisplayName) where one is set.
        card = next((m.get("DisplayName") for m in g["members"] if m["key"] == inviter["key"]), "")
        notice = '"%s" 邀请"%s" 加入群聊' % (card or inviter["NickName"], "、".join(p["NickName"] for p in people))
        return {"ok": True, "MsgId": self.add_msg(10000, g["UserName"], self.bot["UserName"], notice)}

    # ---- what the account does
    def send_text(self, msg):
        to = self.by_name(msg.get("ToUserName", ""))
        if msg.get("ToUserName") == "filehelper":
            to = {"key": "filehelper", "NickName": "文件传输助手"}
        if to is None or not msg.get("Content"):
            return 1204
        self.record(kind="text", to=to["key"], to_name=to["NickName"], content=msg["Content"])
        return 0

    def update_chatroom(self, fun, body):
        g = self.by_name(body.get("ChatRoomName", ""))
        if g is None or "members" not in g:
            return 1
        if g["owner"] != self.bot["key"]:
            return -2
        names = (body.get("DelMemberList") or body.get("AddMemberList") or body.get("InviteMemberList") or "").split(",")
        people = [self.by_name(n) for n in names if n]
        if not people or any(p is None or "members" in p for p in people):
            return 1
        if fun == "delmember":
            if not all(self.in_group(g, p["key"]) for p in people):
                return 1
            g["members"] = [m for m in g["members"] if m["key"] not in [p["key"] for p in people]]
        elif fun in ("addmember", "invitemember"):
            if not all(p.get("friend") and not self.in_group(g, p["key"]) for p in people):
                return 1
            g["members"].extend({"key": p["key"]} for p in people)
        else:
            return 1
        for p in people:
            self.record(kind="remove" if fun == "delmember" else "add", group=g["key"], group_name=g["NickName"],
                        member=p["key"], member_name=p["NickName"])
        self.push("mod", g["key"])
        return 0

    def verify(self, body):
        ok = 0
        for v in body.get("VerifyUserList") or []:
            p = self.by_name(v.get("Value", ""))
            if p is None or self.requests.get(p["key"]) != v.get("VerifyUserTicket") or body.get("Opcode") != 3:
                return 1
            del self.requests[p["key"]]
            p["friend"] = True
            self.record(kind="accept", to=p["key"], to_name=p["NickName"])
            self.push("mod", p["key"])
            self.add_msg(10000, p["UserName"], self.bot["UserName"], "你已添加了%s，现在可以开始聊天了。" % p["NickName"])
            ok += 1
        return 0 if ok else 1

    def sync(self, after):
        with self.cond:
            events = [e for e in self.events if e[0] > after]
            seq = self.seq
        reply = {"AddMsgList": [], "ModContactList": [], "DelContactList": [], "ModChatRoomMemberList": []}
        for _, kind, payload in events:
            if kind == "msg":
                reply["AddMsgList"].append(payload)
            else:
                c = self.groups.get(payload) or self.people.get(payload)
                reply["ModContactList"].append(self.contact(c))
        for k in list(reply):
            reply[k.replace("List", "Count")] = len(reply[k])
        reply.update({"BaseResponse": {"Ret": 0, "ErrMsg": ""}, "ContinueFlag": 0, "SKey": self.session["skey"],
                      "SyncKey": synckey(seq), "SyncCheckKey": synckey(seq)})
        return reply

    def state(self):
        return {"logged_in": self.session is not None,
                "account": {"key": self.bot["key"], "NickName": self.bot["NickName"], "UserName": self.bot["UserName"]},
                "people": [{"key": p["key"], "NickName": p["NickName"], "UserName": p["UserName"], "Alias": p.get("Alias", ""),
                            "friend": bool(p.get("friend")), "request": p["key"] in self.requests}
                           for p in self.people.values() if p is not self.bot],
                "groups": [{"key": g["key"], "NickName": g["NickName"], "UserName": g["UserName"], "owner": g["owner"],
                            "members": [{"key": m["key"], "NickName": self.people[m["key"]]["NickName"],
                                         "DisplayName": m.get("DisplayName", "")} for m in g["members"]]}
                           for g in self.groups.values()],
                "sent": self.sent}


def synckey(seq):
    return {"Count": 2, "List": [{"Key": 1, "Val": seq}, {"Key": 2, "Val": seq}]}


def parse_multipart(body, ctype):
    """Reads what it can of an upload: named fields by name, unnamed parts by position; the file
    is the part with a filename, else the last part."""
    m = re.search(r"boundary=([^;]+)", ctype or "")
    if not m:
        return None
    parts = []
    for chunk in body.split(b"--" + m.group(1).strip('"').encode())[1:]:
        if chunk.startswith(b"--"):
            break
        head, _, data = (chunk[2:] if chunk.startswith(b"\r\n") else chunk).partition(b"\r\n\r\n")
        parts.append((head.decode("utf-8", "replace"), data[:-2] if data.endswith(b"\r\n") else data))
    files = [d for h, d in parts if "filename=" in h]
    return files[0] if files else (parts[-1][1] if parts else None)


class Handler(BaseHTTPRequestHandler):
    world = None

    def log_message(self, fmt, *args):
        pass

    def reply(self, body, ctype="application/json; charset=utf-8", code=200, headers=()):
        if isinstance(body, (dict, list)):
            body = json.dumps(body, ensure_ascii=False)
        if isinstance(body, str):
            body = body.encode("utf-8")
        try:
            self.send_response(code)
            self.send_header("Content-Type", ctype)
            self.send_header("Content-Length", str(len(body)))
            for k, v in headers:
                self.send_header(k, v)
            self.end_headers()
            self.wfile.write(body)
        except (BrokenPipeError, ConnectionResetError):
            pass  # the client gave up waiting (it stops or aborts its long poll)

    def body(self):
        n = int(self.headers.get("Content-Length") or 0)
        return self.rfile.read(n) if n else b""

    def do_GET(self):
        self.route("GET", b"")

    def do_POST(self):
        self.route("POST", self.body())

    def route(self, method, raw):
        w = self.world
        url = urlparse(self.path)
        q = {k: v[0] for k, v in parse_qs(url.query).items()}
        path = url.path
        try:
            js = json.loads(raw.decode("utf-8")) if raw and method == "POST" and not path.endswith("webwxuploadmedia") else {}
        except ValueError:
            return self.reply({"BaseResponse": {"Ret": 1, "ErrMsg": "bad json"}})
        if path == "/":
            return self.reply(PAGE, "text/html; charset=utf-8")
        if path == "/control/state":
            return self.reply(w.state())
        if path == "/control/post":
            return self.reply(w.post(js))
        if path == "/jslogin":
            uuid = rid(12)
            w.uuids.add(uuid)
            return self.reply('window.QRLogin.code = 200; window.QRLogin.uuid = "%s";' % uuid, "text/javascript")
        if path == API + "login":
            if q.get("uuid") not in w.uuids:
                return self.reply("window.code=400;", "text/javascript")
            w.uuids.discard(q["uuid"])
            ticket = rid(16)
            w.uuids.add("t" + ticket)
            uri = "http://%s%swebwxnewloginpage?ticket=%s&uuid=%s&lang=zh_CN&scan=%d" % (
                self.headers.get("Host"), API, ticket, q["uuid"], int(time.time()))
            return self.reply('window.code=200;\nwindow.redirect_uri="%s";' % uri, "text/javascript")
        if path == API + "webwxnewloginpage":
            if "t" + q.get("ticket", "") not in w.uuids:
                return self.reply("<error><ret>1</ret><message>ticket</message></error>", "text/xml")
            w.uuids.discard("t" + q["ticket"])
            with w.cond:
                w.new_names()
                w.events = []
                w.session = {"uin": str(w.bot["Uin"]), "sid": rid(16), "skey": "@crypt_" + rid(8), "pass_ticket": rid(20)}
                w.cond.notify_all()
            s = w.session
            xml = ("<error><ret>0</ret><message></message><skey>%s</skey><wxsid>%s</wxsid><wxuin>%s</wxuin>"
                   "<pass_ticket>%s</pass_ticket><isgrayscale>1</isgrayscale></error>") % (s["skey"], s["sid"], s["uin"], s["pass_ticket"])
            return self.reply(xml, "text/xml", headers=[("Set-Cookie", "webwx_data_ticket=%s; Path=/" % rid(16)),
                                                        ("Set-Cookie", "wxuin=%s; Path=/" % s["uin"]),
                                                        ("Set-Cookie", "wxsid=%s; Path=/" % s["sid"])])
        if not path.startswith(API):
            return self.reply({"error": "not found"}, code=404)
        s = w.session
        br = js.get("BaseRequest") or {}
        ok = s is not None and ((br.get("Sid") == s["sid"] and str(br.get("Uin")) == s["uin"]) or
                                 q.get("skey") == s["skey"] or (q.get("sid") == s["sid"] and q.get("uin") == s["uin"]))
        name = path[len(API):]
        if name == "synccheck":
            if not ok:
                return self.reply('window.synccheck={retcode:"1101",selector:"0"}', "text/javascript")
            after = int(dict(kv.split("_") for kv in q.get("synckey", "1_0").split("|")).get("1", 0))
            with w.cond:
                w.cond.wait_for(lambda: w.seq > after or w.session is not s, timeout=10)
                sel = "2" if w.seq > after else "0"
                code = "0" if w.session is s else "1101"
            return self.reply('window.synccheck={retcode:"%s",selector:"%s"}' % (code, sel), "text/javascript")
        if not ok:
            return self.reply({"BaseResponse": {"Ret": 1101, "ErrMsg": "not signed in"}})
        if name == "webwxgetmsgimg":
            img = w.images.get(q.get("MsgID", ""))
            return self.reply(img, "image/png") if img else self.reply(b"", "image/png", 404)
        if name == "webwxuploadmedia":
            data = parse_multipart(raw, self.headers.get("Content-Type"))
            if not data:
                return self.reply({"BaseResponse": {"Ret": 1, "ErrMsg": "no file part"}, "MediaId": "", "StartPos": 0})
            mid = "@crypt_media_" + rid(16)
            w.media[mid] = data
            return self.reply({"BaseResponse": {"Ret": 0, "ErrMsg": ""}, "MediaId": mid, "StartPos": len(data),
                               "CDNThumbImgHeight": 100, "CDNThumbImgWidth": 100})
        if name == "webwxinit":
            c = [{"UserName": "filehelper", "NickName": "文件传输助手", "MemberList": []}] + [
                w.contact(g) for g in w.groups.values()]
            return self.reply({"BaseResponse": {"Ret": 0, "ErrMsg": ""}, "User": w.contact(w.bot), "Count": len(c),
                               "ContactList": c, "SyncKey": synckey(w.seq), "SKey": s["skey"], "InviteStartCount": 40,
                               "SystemTime": int(time.time()), "ChatSet": "filehelper", "MPSubscribeMsgList": []})
        if name == "webwxgetcontact":
            c = [w.contact(p) for p in w.people.values() if p.get("friend")] + [w.contact(g) for g in w.groups.values()]
            return self.reply({"BaseResponse": {"Ret": 0, "ErrMsg": ""}, "MemberCount": len(c), "MemberList": c, "Seq": 0})
        if name == "webwxbatchgetcontact":
            out = []
            for item in js.get("List") or []:
                c = w.by_name(item.get("UserName", ""))
                if c is not None:
                    out.append(w.contact(c, w.by_name(item.get("EncryChatRoomId") or item.get("ChatRoomId") or "")))
            ret = 0 if out else 1
            return self.reply({"BaseResponse": {"Ret": ret, "ErrMsg": ""}, "Count": len(out), "ContactList": out})
        if name == "webwxsync":
            after = {int(k["Key"]): int(k["Val"]) for k in (js.get("SyncKey") or {}).get("List", [])}.get(1, 0)
            return self.reply(w.sync(after))
        if name == "webwxsendmsg":
            ret = w.send_text(js.get("Msg") or {})
            return self.reply({"BaseResponse": {"Ret": ret, "ErrMsg": ""}, "MsgID": rid(10), "LocalID": (js.get("Msg") or {}).get("LocalID", "")})
        if name == "webwxsendmsgimg":
            msg = js.get("Msg") or {}
            to = w.by_name(msg.get("ToUserName", ""))
            ret = 0 if to is not None and msg.get("MediaId") in w.media else 1
            if ret == 0:
                w.record(kind="image", to=to["key"], to_name=to["NickName"], size=len(w.media[msg["MediaId"]]))
            return self.reply({"BaseResponse": {"Ret": ret, "ErrMsg": ""}, "MsgID": rid(10), "LocalID": msg.get("LocalID", "")})
        if name == "webwxupdatechatroom":
            return self.reply({"BaseResponse": {"Ret": w.update_chatroom(q.get("fun", ""), js), "ErrMsg": ""}})
        if name == "webwxverifyuser":
            return self.reply({"BaseResponse": {"Ret": w.verify(js), "ErrMsg": ""}})
        return self.reply({"BaseResponse": {"Ret": 1, "ErrMsg": "unknown call " + name}})


PAGE = """<!doctype html><meta charset="utf-8"><title>web-WeChat stand-in</title>
<style>body{font:14px sans-serif;margin:1em}td,th{border:1px solid #ccc;padding:2px 6px}table{border-collapse:collapse}</style>
<h3>web-WeChat stand-in (not WeChat)</h3>
<p>As <select id=from></select> in <select id=chat></select>
<select id=kind><option>text<option>image<option>request<option>invite</select>
form <select id=form><option value="">default<option>cmd<option>nick<option>mod<option>log</select>
who <input id=who size=10 placeholder="key,key"> <input id=text size=40 placeholder="text">
<input id=image type=file accept="image/*"> <button onclick="post()">post</button> <span id=res></span></p>
<h4>Groups</h4><div id=groups></div><h4>People</h4><div id=people></div><h4>What the account did</h4><div id=sent></div>
<script>
let filled=false;
function esc(s){return String(s).replace(/[&<>]/g,c=>({'&':'&amp;','<':'&lt;','>':'&gt;'}[c]))}
function table(rows,cols){return '<table><tr>'+cols.map(c=>'<th>'+c+'</th>').join('')+'</tr>'+rows.map(r=>'<tr>'+cols.map(c=>'<td>'+esc(r[c]===undefined?'':r[c])+'</td>').join('')+'</tr>').join('')+'</table>'}
async function refresh(){
 const s=await (await fetch('/control/state')).json();
 if(!filled){filled=true;
  for(const p of s.people) from.add(new Option(p.NickName+' ('+p.key+')',p.key));
  for(const g of s.groups) chat.add(new Option(g.NickName+' ('+g.key+')',g.key));
  for(const p of s.people) chat.add(new Option('chat with '+p.NickName,p.key));}
 groups.innerHTML=table(s.groups.map(g=>({group:g.NickName,key:g.key,owner:g.owner,members:g.members.map(m=>m.NickName+(m.DisplayName?'/'+m.DisplayName:'')).join(', ')})),['group','key','owner','members']);
 people.innerHTML=table(s.people,['key','NickName','Alias','friend','request']);
 sent.innerHTML=table(s.sent.slice().reverse(),['time','kind','to_name','group_name','member_name','content','size']);}
async function post(){
 const f=image.files[0];let b64='';
 if(f){b64=await new Promise(r=>{const fr=new FileReader();fr.onload=()=>r(fr.result.split(',')[1]);fr.readAsDataURL(f)})}
 const r=await fetch('/control/post',{method:'POST',body:JSON.stringify({from:from.value,chat:chat.value,kind:kind.value,form:form.value,who:who.value,text:text.value,image:b64})});
 res.textContent=JSON.stringify(await r.json());refresh();}
refresh();setInterval(refresh,2000);
</script>"""


def main():
    ap = argparse.ArgumentParser(description="stand-in web-WeChat server (127.0.0.1 only)")
    ap.add_argument("--port", type=int, default=8091)
    ap.add_argument("--data", default="stubs/wechat/account.json")
    a = ap.parse_args()
    with open(a.data, encoding="utf-8") as f:
        Handler.world = World(json.load(f))
    srv = ThreadingHTTPServer(("127.0.0.1", a.port), Handler)
    srv.daemon_threads = True
    print("web-WeChat stand-in on http://127.0.0.1:%d/" % srv.server_address[1], flush=True)
    srv.serve_forever()


if __name__ == "__main__":
    main()
