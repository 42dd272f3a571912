"""Helpers for the tests: a browser-like client of the site as `bash run.sh start` serves it."""
import html
import http.cookiejar
import pathlib
import re
import urllib.parse
import urllib.request

import pytest

BASE = "http://127.0.0.1:8088/"
SITE_LOGS = pathlib.Path(__file__).resolve().parent.parent / "site" / "Logs"


class Browser:
    def __init__(self):
        self.opener = urllib.request.build_opener(urllib.request.HTTPCookieProcessor(http.cookiejar.CookieJar()))
        self.url = None
        self.page = ""

    def _open(self, url, data=None, headers=None):
        request = urllib.request.Request(urllib.parse.urljoin(BASE, url), data=data, headers=headers or {})
        with self.opener.open(request, timeout=120) as response:
            self.url = response.geturl()
            self.page = response.read().decode("utf-8")
        return self.page

    def get(self, url):
        return self._open(url)

    def fields(self):
        """The form's own inputs, as the page holds them now."""
        form = {}
        for tag in re.findall(r"<input[^>]*>", self.page):
            name = re.search(r'name="([^"]*)"', tag)
            kind = re.search(r'type="([^"]*)"', tag)
            if name and kind and kind.group(1) not in ("image", "submit"):
                value = re.search(r'value="([^"]*)"', tag)
                form[html.unescape(name.group(1))] = html.unescape(value.group(1)) if value else ""
        return form

    def post(self, values=None, click=None, target=None):
        """Posts the page's form back to its action, with `click` the button or image pressed."""
        form = self.fields()
        form.update(values or {})
        if click and re.search(r'<input[^>]*type="image"[^>]*name="%s"' % re.escape(click), self.page):
            form[click + ".x"], form[click + ".y"] = "5", "5"
        elif click:
            form[click] = re.search(r'name="%s"[^>]*value="([^"]*)"' % re.escape(click), self.page).group(1)
        if target:
            form["__EVENTTARGET"], form["__EVENTARGUMENT"] = target
        action = html.unescape(re.search(r'<form[^>]*action="([^"]*)"', self.page).group(1))
        return self._open(urllib.parse.urljoin(self.url, action), urllib.parse.urlencode(form).encode("utf-8"))

    def text(self, element_id):
        found = re.search(r'id="%s"[^>]*>(.*?)</' % re.escape(element_id), self.page, re.S)
        return html.unescape(found.group(1)) if found else None

    def title(self):
        return html.unescape(re.search(r"<title>\s*(.*?)\s*</title>", self.page, re.S).group(1))


@pytest.fixture
def browser():
    return Browser()


def sign_in(browser, login, password, logo):
    browser.get("Default.aspx")
    return browser.post({"txtLogin": login, "txtPass": password}, click=logo)


def soap(service, method, namespace, **params):
    body = "".join("<%s>%s</%s>" % (k, html.escape(v), k) for k, v in params.items())
    envelope = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/">'
                '<soap:Body><%s xmlns="%s">%s</%s></soap:Body></soap:Envelope>' % (method, namespace, body, method))
    request = urllib.request.Request(BASE + service, envelope.encode("utf-8"),
                                     {"Content-Type": "text/xml; charset=utf-8", "SOAPAction": '"%s/%s"' % (namespace, method)})
    try:
        with urllib.request.urlopen(request, timeout=120) as response:
            reply = response.read().decode("utf-8")
    except urllib.error.HTTPError as error:
        reply = error.read().decode("utf-8")
    result = re.search(r"<%sResult>(.*)</%sResult>" % (method, method), reply, re.S)
    return html.unescape(result.group(1)) if result else reply


def log_tail(name, before):
    """The lines that the site's log `name` got since it had `before` lines."""
    path = SITE_LOGS / name
    return path.read_text(encoding="utf-8-sig").splitlines()[before:] if path.exists() else []


def log_length(name):
    return len(log_tail(name, 0))
