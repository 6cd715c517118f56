#!/usr/bin/env python3
"""Stand-in for the Alimama affiliate service (pub.alimama) used by BRARITIA.

Listens on 127.0.0.1 only (port: --port, default 8092 = Settings.AliServerPath) and answers
from its data file (--data, default data.json next to this script): the account's orders,
the products with their click counts and campaigns, the guide sites and the ad zones.
The sign-in (POST /login) is a plain confirm stand-in: any account gets session cookies.

  python3 stubs/alimama/server.py [--port 8092] [--data stubs/alimama/data.json]
"""
import argparse
import json
import os
import secrets
import threading
from datetime import date, datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, urlparse

OK_INFO = {"message": None, "ok": True}


def load(path):
    with open(path, encoding="utf-8") as f:
        data = json.load(f)
    today = date.today()
    for o in data["orders"]:
        day = today - timedelta(days=o.pop("daysAgo", 0))
        o["createTime"] = day.strftime("%Y-%m-%d ") + o.pop("time", "10:00:00")
    return data


def page_of(items, query, size_key="perPageSize", default_size=40):
    page = max(int(query.get("toPage", ["1"])[0] or 1), 1)
    size = max(int(query.get(size_key, [str(default_size)])[0] or default_size), 1)
    last = max((len(items) + size - 1) // size, 1)
    part = items[(page - 1) * size: page * size]
    paginator = {"page": page, "items": len(items), "itemsPerPage": size, "pages": last, "lastPage": last,
                 "firstPage": 1, "previousPage": max(page - 1, 1), "nextPage": min(page + 1, last),
                 "beginIndex": (page - 1) * size + 1, "endIndex": (page - 1) * size + len(part),
                 "offset": (page - 1) * size, "length": size, "slider": list(range(1, last + 1))}
    return part, paginator


def parse_day(text):
    for fmt in ("%Y-%m-%d", "%Y-%m-%d %H:%M:%S", "%Y/%m/%d %H:%M:%S", "%Y/%m/%d"):
        try:
            return datetime.strptime(text.strip(), fmt).date()
        except (ValueError, AttributeError):
            pass
    return None


class Handler(BaseHTTPRequestHandler):
    data = None
    sessions = set()
    applied = set()
    lock = threading.Lock()

    def log_message(self, fmt, *args):
        pass

    def reply(self, body, cookies=()):
        raw = json.dumps(body, ensure_ascii=False).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "application/json; charset=utf-8")
        self.send_header("Content-Length", str(len(raw)))
        for c in cookies:
            self.send_header("Set-Cookie", c + "; Path=/")
        self.end_headers()
        self.wfile.write(raw)

    def signed_in(self):
        jar = dict(p.strip().split("=", 1) for p in self.headers.get("Cookie", "").split(";") if "=" in p)
        return jar.get("cookie2") in self.sessions

    def do_GET(self):
        self.route(parse_qs(urlparse(self.path).query))

    def do_POST(self):
        length = int(self.headers.get("Content-Length", 0) or 0)
        form = parse_qs(self.rfile.read(length).decode("utf-8", "replace"))
        query = parse_qs(urlparse(self.path).query)
        query.update(form)
        self.route(query)

    def route(self, q):
        path = urlparse(self.path).path.rstrip("/")
        handler = ROUTES.get(path)
        if handler is None:
            self.send_error(404)
            return
        handler(self, q)

    # sign-in (confirm stand-in) and the account's context
    def login(self, q):
        token, session = secrets.token_hex(8), secrets.token_hex(8)
        with self.lock:
            self.sessions.add(session)
        self.reply({"data": {"ok": True}, "info": OK_INFO, "ok": True}, ["_tb_token_=" + token, "cookie2=" + session])

    def context(self, q):
        member = self.data["member"] if self.signed_in() else None
        self.reply({"data": member, "info": OK_INFO, "ok": True, "invalidKey": None})

    # estimates and orders
    def account_info(self, q):
        today = date.today()
        month = today.replace(day=1)
        last_month = (month - timedelta(days=1)).replace(day=1)
        totals = {"yesterdayTotal": 0.0, "curMonthTotal": 0.0, "lastMonthTotal": 0.0}
        for o in self.data["orders"]:
            day, fee = parse_day(o["createTime"]), float(o["feeString"])
            if day == today - timedelta(days=1):
                totals["yesterdayTotal"] += fee
            if day >= month:
                totals["curMonthTotal"] += fee
            elif day >= last_month:
                totals["lastMonthTotal"] += fee
        data = {k: round(v, 2) for k, v in totals.items()}
        data.update({"drawEnable": 1, "isbound": "true"})
        self.reply({"data": data, "info": OK_INFO, "ok": True, "invalidKey": None})

    def payments(self, q):
        start = parse_day(q.get("startTime", [""])[0]) or date.min
        end = parse_day(q.get("endTime", [""])[0]) or date.max
        orders = [o for o in self.data["orders"] if start <= parse_day(o["createTime"]) <= end]
        part, paginator = page_of(orders, q, default_size=100)
        if int(q.get("toPage", ["1"])[0] or 1) > paginator["lastPage"]:
            part = []
        items = [dict({"auctionNum": 1, "bizType": 200, "payPrice": float(o["totalAlipayFeeString"]),
                       "tk3rdPubShareFee": 0, "tkBizTag": 1, "tkShareRate": 100.0}, **o) for o in part]
        self.reply({"data": {"hascount": True, "paginator": paginator, "paymentList": items}, "info": OK_INFO, "ok": True})

    def clicks(self, q):
        rows = [{"id": p["auctionId"], "productName": p["title"], "mixClick": p.get("clicksToday", 0), "mixPv": p.get("clicksToday", 0),
                 "mixCtr": 0, "mixEcpm": 0, "alipayNum": 0, "alipayAmt": 0, "alipayRec": 0}
                for p in self.data["products"]]
        self.reply({"data": {"dataType": 1, "haveViolation": False, "haveViolationNeedMaterial": False, "resultList": rows},
                    "info": OK_INFO, "ok": True})

    # guide sites and ad zones
    def guides(self, q):
        sites = [dict({"auditNum": 0, "memberID": self.data["member"]["memberid"], "autoGeneratedSite": False, "category3": ""}, **g)
                 for g in self.data["guides"]]
        self.reply({"data": {"maxSiteNum": 50, "guideList": sites}, "info": OK_INFO, "ok": True})

    def adzones(self, q):
        part, paginator = page_of(self.data["adzones"], q, default_size=10)
        self.reply({"data": {"paginator": paginator, "pagelist": part}, "info": OK_INFO, "ok": True})

    # product search and campaigns
    def search(self, q, qq=False):
        key = q.get("q", [""])[0]
        found = [{k: v for k, v in p.items() if k not in ("campaigns", "qq", "clicksToday")}
                 for p in self.data["products"] if key in p["title"] and p.get("qq", False) == qq]
        part, paginator = page_of(found, q, default_size=20)
        pvid = secrets.token_hex(6)
        self.reply({"data": {"head": {"pvid": pvid, "docsfound": len(found), "docsreturn": len(part), "pageNo": paginator["page"],
                                      "pageSize": paginator["itemsPerPage"], "status": "OK"},
                             "paginator": paginator, "pageList": part},
                    "info": {"message": None, "ok": True, "pvid": pvid}, "ok": True})

    def campaigns(self, q):
        item = q.get("itemId", [""])[0]
        rows = []
        for p in self.data["products"]:
            if str(p["auctionId"]) == item:
                for c in p.get("campaigns", []):
                    exist = c["CampaignID"] in self.applied
                    rows.append(dict(c, Exist=exist, ExistStatus=0 if exist else None))
        self.reply({"data": rows, "info": OK_INFO, "ok": True})

    def apply(self, q):
        camp = int(q.get("campId", ["0"])[0] or 0)
        known = any(c["CampaignID"] == camp for p in self.data["products"] for c in p.get("campaigns", []))
        if known and self.signed_in():
            with self.lock:
                self.applied.add(camp)
        self.reply({"data": None, "info": {"message": None if known else "no such campaign", "ok": known}, "ok": known})


ROUTES = {
    "/login": Handler.login,
    "/common/getUnionPubContextInfo.json": Handler.context,
    "/overview/unionaccountinfo.json": Handler.account_info,
    "/report/getTbkPaymentDetails.json": Handler.payments,
    "/overview/getPromotionEffectByProduct.json": Handler.clicks,
    "/common/site/generalize/guideList.json": Handler.guides,
    "/common/adzone/adzoneManage.json": Handler.adzones,
    "/items/search.json": Handler.search,
    "/items/channel/qqhd.json": lambda h, q: h.search(q, qq=True),
    "/pubauc/getCommonCampaignByItemId.json": Handler.campaigns,
    "/pubauc/applyForCommonCampaign.json": Handler.apply,
}


def main():
    ap = argparse.ArgumentParser()
    ap.add_argument("--port", type=int, default=8092)
    ap.add_argument("--data", default=os.path.join(os.path.dirname(os.path.abspath(__file__)), "data.json"))
    args = ap.parse_args()
    Handler.data = load(args.data)
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("alimama stand-in on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
