#!/usr/bin/env python3
"""Stand-in for the microblog web service (API v1 on twitter.com / api.twitter.com, search on
search.twitter.com, OAuth 1.0a PIN sign-in) and the other web APIs the client calls (api.bit.ly,
www.flickr.com, api.photozou.jp; any other address gets a blank PNG). Used as the program's HTTP
proxy. State lives in memory, loaded from a JSON data file; every answer is computed from it.
  python3 server.py [--port 8089] [--data data.json]   (--port 0: a free port; prints PORT=n first)
"""
import argparse, base64, hashlib, hmac, html, json, os, random, re, struct, threading, zlib
from datetime import datetime, timedelta, timezone
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qsl, quote, unquote
from xml.sax.saxutils import escape as e

DAYS, MONS = 'Mon Tue Wed Thu Fri Sat Sun'.split(), 'Jan Feb Mar Apr May Jun Jul Aug Sep Oct Nov Dec'.split()
XML, JSON, TEXT = 'application/xml; charset=utf-8', 'application/json; charset=utf-8', 'text/plain; charset=utf-8'
LOCK = threading.Lock()
now = lambda: datetime.now(timezone.utc).replace(microsecond=0)
tf = lambda b: 'true' if b else 'false'
enc = lambda s: quote(s, safe='~')
jdump = lambda o: json.dumps(o, separators=(',', ':'), ensure_ascii=False)
xdate = lambda d: f'{DAYS[d.weekday()]} {MONS[d.month - 1]} {d.day:02d} {d:%H:%M:%S} +0000 {d.year}'
sdate = lambda d: f'{DAYS[d.weekday()]}, {d.day:02d} {MONS[d.month - 1]} {d.year} {d:%H:%M:%S} +0000'
pdate = lambda s: datetime.fromisoformat(s.replace('Z', '+00:00')).astimezone(timezone.utc)
xmldoc = lambda body: '<?xml version="1.0" encoding="UTF-8"?>\n' + body
els = lambda tag='', **kw: ''.join(f'<{k}>{v}</{k}>' for k, v in kw.items()) if not tag else f'<{tag}>{els(**kw)}</{tag}>'


def png(w=48, h=48, grey=200):
    ch = lambda t, d: struct.pack('>I', len(d)) + t + d + struct.pack('>I', zlib.crc32(t + d))
    return (b'\x89PNG\r\n\x1a\n' + ch(b'IHDR', struct.pack('>IIBBBBB', w, h, 8, 0, 0, 0, 0))
            + ch(b'IDAT', zlib.compress((b'\0' + bytes([grey]) * w) * h)) + ch(b'IEND', b''))


class Err(Exception):
    pass


class State:
    def __init__(self, d):
        self.acct, self.consumers = d['account'], d['consumers']
        self.me = self.acct['screen_name'].lower()
        self.users = {u['screen_name'].lower(): u for u in d['users']}
        self.posts = {p['id']: dict(p, at=pdate(p['at']), reply=p.get('reply'), rt=p.get('retweet_of')) for p in d['posts']}
        for p in self.posts.values():
            if p['rt'] and 'text' not in p:
                p['text'] = 'RT @%s: %s' % (self.posts[p['rt']]['user'], self.posts[p['rt']]['text'])
        self.favs = list(d.get('favorites', []))
        self.dms = [dict(m, at=pdate(m['at'])) for m in d.get('direct_messages', [])]
        self.lists, self.bitly = d.get('lists', []), dict(d.get('bitly', {}))
        self.flickr, self.photozou = d.get('flickr', {}), d.get('photozou', {})
        self.tokens = {self.acct['token']: self.acct['token_secret']}  # access token -> secret
        self.reqs, self.pins = {}, {}  # request token -> secret, request token -> PIN
        self.hits, self.reset = 150, now() + timedelta(hours=1)

    def user(self, name):
        return self.users[name.lower()]

    def icon(self, u):
        return f"http://icons.example.com/{u['id']}/{u['screen_name']}_normal.png"

    def anchor(self, p):
        return f'<a href="{p.get("source_url", "http://twitter.com")}" rel="nofollow">{p.get("source", "web")}</a>'

    def reply_user(self, p):
        r = self.posts.get(p['reply'])
        return r and self.user(r['user'])

    def page(self, posts, q, default=20):  # newest first, `count` (or per_page / rpp) posts, since_id
        n = q.get('count') or q.get('per_page') or q.get('rpp') or ''
        n = max(1, min(200, int(n))) if n.isdigit() else default
        since = int(q['since_id']) if q.get('since_id', '').isdigit() else 0
        return sorted((p for p in posts if p['id'] > since), key=lambda p: p['id'], reverse=True)[:n]

    # ---- XML shapes, as Form1's readers select them
    def user_xml(self, u, tag='user'):
        return els(tag, id=u['id'], name=e(u['name']), screen_name=u['screen_name'], profile_image_url=e(self.icon(u)),
                   protected=tf(u.get('protected')))

    def status_xml(self, p, tag='status'):
        ru, rts = self.reply_user(p) or {}, [q for q in self.posts.values() if q['rt'] == p['id']]
        return f'<{tag}>' + els(
            created_at=xdate(p['at']), id=p['id'], text=e(p['text']), source=e(self.anchor(p)), truncated='false',
            favorited=tf(p['id'] in self.favs), in_reply_to_status_id=p['reply'] if ru else '', in_reply_to_user_id=ru.get('id', ''),
            in_reply_to_screen_name=ru.get('screen_name', ''), retweet_count=len(rts),
            retweeted=tf(any(q['user'].lower() == self.me for q in rts))) + self.user_xml(self.user(p['user'])) + (
            self.status_xml(self.posts[p['rt']], 'retweeted_status') if p['rt'] else '') + f'</{tag}>'

    def statuses(self, ps, q):
        return 200, XML, xmldoc('<statuses type="array">' + ''.join(map(self.status_xml, self.page(ps, q))) + '</statuses>')

    def dm_xml(self, m):
        s = self.user(m['sender'])
        return ('<direct_message>' + els(id=m['id'], text=e(m['text']), created_at=xdate(m['at']), sender_screen_name=s[
            'screen_name'], recipient_screen_name=m['recipient']) + self.user_xml(s, 'sender') + '</direct_message>')

    def list_xml(self, l):
        return '<list>' + els(id=l['id'], name=e(l['name']), full_name=e(f"@{l['owner']}/{l['name']}"), slug=e(l['name']),
                              member_count=len(l['members']), mode='public') + self.user_xml(self.user(l['owner'])) + '</list>'

    # ---- OAuth 1.0a, HMAC-SHA1 (RFC 5849): returns the oauth_* parameters, or None
    def verify(self, secrets, need_token=True):
        m, u, qp, fp, auth = self.rq
        hp = [(k, unquote(v)) for k, v in re.findall(r'(\w+)="?([^",]*)"?', auth[6:])] if auth.startswith('OAuth ') else []
        sig = next((v for k, v in hp + qp + fp if k == 'oauth_signature'), None)
        params = [(k, v) for k, v in hp + qp + fp if k not in ('oauth_signature', 'realm')]
        o = dict(params)
        c, tok = self.consumers.get(o.get('oauth_consumer_key')), o.get('oauth_token', '')
        if not sig or not c or o.get('oauth_signature_method') != 'HMAC-SHA1' or (tok or need_token) and tok not in secrets:
            return None
        port = f':{u.port}' if u.port and u.port != 80 else ''
        norm = '&'.join(f'{k}={v}' for k, v in sorted((enc(k), enc(v)) for k, v in params))
        base = '&'.join([m, enc(f'{u.scheme.lower()}://{u.hostname}{port}{u.path}'), enc(norm)])
        key = enc(c['secret']) + '&' + enc(secrets.get(tok, ''))
        good = base64.b64encode(hmac.new(key.encode(), base.encode(), hashlib.sha1).digest()).decode()
        return o if hmac.compare_digest(good, sig) else None

    def route(self, m, u, qp, fp, auth):  # called under LOCK
        self.rq, host, path, q = (m, u, qp, fp, auth), u.hostname, unquote(u.path), dict(qp)
        if host in ('twitter.com', 'api.twitter.com'):
            path = path[2:] if path.startswith('/1/') else path
            if path.startswith('/oauth/'):
                return self.oauth(path, q)
            if path.endswith('.xml'):
                return self.api(m, path, q, dict(q, **dict(fp)), auth)
            raise Err(404, 'Not found')
        if host == 'search.twitter.com' and path == '/search.json':
            return 200, JSON, self.search(q)
        if host == 'api.bit.ly':
            return 200, JSON, self.bitly_route(path, q)
        if host == 'www.flickr.com' and path.rstrip('/') == '/services/rest':
            ph = self.flickr.get(q.get('photo_id', '')) if q.get('method') == 'flickr.photos.getInfo' else None
            if not ph:
                return 200, TEXT, 'jsonFlickrApi({"stat":"fail","code":1,"message":"Photo not found"})'
            return 200, TEXT, 'jsonFlickrApi({"photo":' + jdump(dict(ph, id=q['photo_id'])) + ', "stat":"ok"})'
        if host == 'api.photozou.jp' and path == '/rest/photo_info':
            pid, thumb = q.get('photo_id', ''), self.photozou.get(q.get('photo_id', ''))
            return 200, XML, xmldoc(f'<rsp stat="ok">{els("info", photo=els(photo_id=e(pid), thumbnail_image_url=e(thumb)))}</rsp>'
                                    if thumb else '<rsp stat="fail"><err code="ERROR" msg="photo not found"/></rsp>')
        return 200, 'image/png', PNG

    def oauth(self, path, q):
        if path == '/oauth/authorize':
            pin = self.pins.get(q.get('oauth_token', ''))
            return (200 if pin else 404), 'text/html; charset=utf-8', '<html><body>' + (
                f'<p>PIN: <code id="oauth_pin">{pin}</code></p>' if pin else '<p>Unknown request token.</p>') + '</body></html>'
        if path == '/oauth/request_token':
            if not self.verify({}, need_token=False):
                raise Err(401, 'Could not authenticate you.')
            tok, sec, pin = 'req-%016x' % random.getrandbits(64), '%032x' % random.getrandbits(128), '%07d' % random.randrange(10 ** 7)
            self.reqs[tok], self.pins[tok] = sec, pin
            print(f'PIN: {pin}', flush=True)
            return 200, TEXT, f'oauth_token={tok}&oauth_token_secret={sec}&oauth_callback_confirmed=true'
        if path == '/oauth/access_token':
            o = self.verify(self.reqs)
            if not o or o.get('oauth_verifier') != self.pins[o['oauth_token']]:
                raise Err(401, 'Invalid / expired Token')
            del self.reqs[o['oauth_token']], self.pins[o['oauth_token']]
            tok, sec = self.acct['token'], self.acct['token_secret']
            return 200, TEXT, f"oauth_token={tok}&oauth_token_secret={sec}&user_id={self.acct['id']}&screen_name={self.acct['screen_name']}"
        raise Err(404, 'Not found')

    def api(self, m, path, q, qf, auth):
        o = None if auth.startswith('Basic ') else self.verify(self.tokens)
        if not o and auth != 'Basic ' + base64.b64encode(self.acct['basic'].encode()).decode():
            raise Err(401, 'Could not authenticate you.')
        source = self.consumers[o['oauth_consumer_key']]['name'] if o else 'web'
        if now() >= self.reset:
            self.hits, self.reset = 150, now() + timedelta(hours=1)
        if path == '/account/rate_limit_status.xml':  # the one call that does not count
            return 200, XML, xmldoc(f'<hash><remaining-hits type="integer">{self.hits}</remaining-hits><hourly-limit type='
                                    f'"integer">150</hourly-limit><reset-time type="datetime">{self.reset:%Y-%m-%dT%H:%M:%S}'
                                    '+00:00</reset-time></hash>')
        self.hits = max(0, self.hits - 1)
        me, ps = self.me, self.posts.values()
        if path == '/statuses/home_timeline.xml':
            home = {n.lower() for n in self.acct.get('following', [])} | {me}
            return self.statuses([p for p in ps if p['user'].lower() in home], q)
        if path == '/statuses/mentions.xml':
            at = re.compile(r'@' + me + r'\b', re.I)
            return self.statuses([p for p in ps if at.search(p['text'])], q)
        if path == '/favorites.xml':
            return self.statuses([self.posts[i] for i in self.favs if i in self.posts], q)
        if path == '/direct_messages.xml':
            dms = self.page([d for d in self.dms if d['recipient'].lower() == me], q)
            return 200, XML, xmldoc('<direct-messages type="array">' + ''.join(map(self.dm_xml, dms)) + '</direct-messages>')
        mt = re.fullmatch(r'/statuses/(show|retweet)/(\d+)\.xml|/favorites/(create|destroy)/(\d+)\.xml', path)
        if mt:
            act, p = mt[1] or mt[3], self.posts.get(int(mt[2] or mt[4]))
            if not p:
                raise Err(404, 'No status found with that ID.')
            if act != 'show' and m != 'POST':
                raise Err(400, 'This method requires a POST.')
            if act == 'create' and p['id'] not in self.favs:
                self.favs.append(p['id'])
            if act == 'destroy' and p['id'] in self.favs:
                self.favs.remove(p['id'])
            if act == 'retweet':
                p = self.posts[p['rt']] if p['rt'] else p
                if self.user(p['user']).get('protected') or any(x['rt'] == p['id'] and x['user'].lower() == me for x in ps):
                    raise Err(403, 'sharing is not permissible for this status')
                p = self.add(f"RT @{p['user']}: {p['text']}", source, rt=p['id'])
            return 200, XML, xmldoc(self.status_xml(p))
        if path == '/statuses/update.xml':
            if m != 'POST':
                raise Err(400, 'This method requires a POST.')
            text, rid = qf.get('status', '').strip(), qf.get('in_reply_to_status_id', '')
            if not text:
                raise Err(403, 'Status is empty.')
            rid = int(rid) if rid.isdigit() and int(rid) in self.posts else None
            return 200, XML, xmldoc(self.status_xml(self.add(text, source, reply=rid)))
        ml = re.fullmatch(r'/([^/]+)/lists\.xml|/([^/]+)/lists/([^/]+)/statuses\.xml', path)
        if ml and (ml[1] or ml[2]).lower() in self.users:
            mine = [l for l in self.lists if l['owner'].lower() == (ml[1] or ml[2]).lower()]
            if ml[1]:
                return 200, XML, xmldoc('<lists_list><lists type="array">' + ''.join(map(self.list_xml, mine))
                                        + '</lists></lists_list>')
            for l in (l for l in mine if l['name'] == ml[3]):
                members = {n.lower() for n in l['members']}
                return self.statuses([p for p in ps if p['user'].lower() in members], q)
        raise Err(404, 'Not found')

    def add(self, text, source, reply=None, rt=None):
        p = dict(id=max(self.posts, default=0) + 1, at=now(), user=self.acct['screen_name'], text=text,
                 source=source, reply=reply, rt=rt)
        self.posts[p['id']] = p
        return p

    def search(self, q):  # words: keyword (in text), from:NAME, to:NAME; all must hold. Public, non-retweet posts.
        def hit(p, t):
            ru = self.reply_user(p)
            if t.startswith('from:'):
                return p['user'].lower() == t[5:].lstrip('@')
            if t.startswith('to:'):
                return p['text'].lower().startswith('@' + t[3:].lstrip('@')) or bool(ru and ru['screen_name'].lower() == t[3:].lstrip('@'))
            return t in p['text'].lower()
        terms = q.get('q', '').lower().split()
        found = self.page([p for p in self.posts.values() if terms and not p['rt'] and not self.user(p['user']).get('protected')
                           and all(hit(p, t) for t in terms)], q, 15)
        res = []
        for p in found:
            u, ru, lead = self.user(p['user']), self.reply_user(p), re.match(r'@(\w+)', p['text'])
            to = ru or (self.users.get(lead[1].lower()) if lead else None)
            res.append(dict(created_at=sdate(p['at']), from_user=u['screen_name'], to_user_id=to and str(to['id']),
                            to_user=to and to['screen_name'], source=html.escape(self.anchor(p)), text=p['text'],
                            profile_image_url=self.icon(u), id=str(p['id']), in_reply_to_status_id=ru and str(p['reply']),
                            in_reply_to_screen_name=ru and ru['screen_name'], favorited=p['id'] in self.favs))
        mx = found[0]['id'] if found else max(self.posts, default=0)
        return jdump(dict(results=res, max_id=mx, since_id=0, query=q.get('q', '')))  # starts {"results":[ ... ],"max_id"

    def bitly_route(self, path, q):
        if path == '/shorten' and q.get('longUrl'):  # split on "http:": [1] is the long URL, [2] the short one
            long = q['longUrl']
            h = next((k for k, v in self.bitly.items() if v == long), None)
            n = int(hashlib.md5(long.encode()).hexdigest(), 16)
            while not h or self.bitly.get(h, long) != long:
                h, n = base64.b64encode(n.to_bytes(16, 'big')).decode().strip('=').replace('+', '').replace('/', '')[:6], n + 1
            self.bitly[h] = long
            return jdump({'errorCode': 0, 'results': {long: {'hash': h, 'shortUrl': 'http://bit.ly/' + h}}, 'statusCode': 'OK'})
        if path == '/expand':  # first "http:/" is the long URL; none when unknown
            h = q.get('shortUrl', '').rstrip('/').rsplit('/', 1)[-1]
            return jdump({'errorCode': 0, 'results': {h: {'longUrl': self.bitly[h]} if h in self.bitly else {'error': 'NOT_FOUND'}}})
        return '{"errorCode":500,"statusCode":"INVALID_URI"}'


class Handler(BaseHTTPRequestHandler):
    protocol_version = 'HTTP/1.1'  # keep-alive; every answer has a Content-Length

    def do_GET(self, m='GET'):
        n = int(self.headers.get('Content-Length') or 0)
        body = self.rfile.read(n).decode('utf-8', 'replace') if n else ''
        u = urlsplit(self.path if '://' in self.path else 'http://' + self.headers.get('Host', '') + self.path)
        form = 'x-www-form-urlencoded' in self.headers.get('Content-Type', '')
        hdrs = []
        try:
            with LOCK:
                code, ctype, data = STATE.route(m, u, parse_qsl(u.query, True), parse_qsl(body, True) if form else [],
                                                self.headers.get('Authorization', ''))
        except Err as x:
            code, ctype = x.args[0], XML
            data = xmldoc(f'<hash><request>{e(u.path)}</request><error>{e(x.args[1])}</error></hash>')
            hdrs = [('WWW-Authenticate', 'Basic realm="Twitter API"')] if code == 401 else []
        data = data if isinstance(data, bytes) else data.encode('utf-8')
        self.send_response(code)
        for k, v in [('Content-Type', ctype), ('Content-Length', str(len(data)))] + hdrs:
            self.send_header(k, v)
        self.end_headers()
        self.wfile.write(data)

    def do_POST(self):
        self.do_GET('POST')


if __name__ == '__main__':
    ap = argparse.ArgumentParser()
    ap.add_argument('--port', type=int, default=8089)
    ap.add_argument('--data', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'data.json'))
    a = ap.parse_args()
    with open(a.data, encoding='utf-8') as fh:
        STATE, PNG = State(json.load(fh)), png()
    srv = ThreadingHTTPServer(('127.0.0.1', a.port), Handler)
    srv.daemon_threads = True
    print(f'PORT={srv.server_address[1]}', flush=True)
    try:
        srv.serve_forever()
    except KeyboardInterrupt:
        pass
