#!/usr/bin/env python3
# Stand-in for the music site (mp3.zing.vn), which cannot be reached here: a small HTTP proxy on
# 127.0.0.1 that answers the site's search page and song pages from songs.txt beside it.
# Run: python3 stubs/site.py PORT, then start the program with http_proxy=http://127.0.0.1:PORT
import html, os, re, sys, unicodedata
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit, parse_qs

# songs.txt: each song a title line "Song - Artist 1 - Artist 2", then its lyric lines, then a blank line
with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "songs.txt"), encoding="utf-8") as f:
    SONGS = [block.strip().split("\n") for block in f.read().split("\n\n") if block.strip()]

def plain(text):
    text = unicodedata.normalize("NFD", text.replace("đ", "d").replace("Đ", "D"))
    return "".join(c for c in text if not unicodedata.combining(c)).lower()

class Site(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        if url.path == "/tim-kiem/bai-hat.html":
            words = plain(" ".join(parse_qs(url.query).get("q", []))).split()
            items = "".join('<div class="item"><h2><a title="%s" href="/bai-hat/%d.html">%s</a></h2></div>'
                            % (html.escape(s[0]), i, html.escape(s[0]))
                            for i, s in enumerate(SONGS) if all(w in plain(s[0]).split() for w in words))
            self.answer(200, '<html><body><div id="_contentLst">%s</div></body></html>' % items)
        elif (page := re.fullmatch(r"/bai-hat/(\d+)\.html", url.path)) and int(page[1]) < len(SONGS):
            song = SONGS[int(page[1])]
            self.answer(200, '<html><body><h1>%s</h1><div class="Lyric hLyric rel"><div class="binhchon abs none">'
                        'Bình chọn</div>\n%s\n</div></body></html>' % (html.escape(song[0]), "<br/>\n".join(song[1:])))
        else:
            self.answer(404, "<html><body>Không tìm thấy</body></html>")

    def answer(self, code, body):
        data = body.encode("utf-8")
        self.send_response(code)
        self.send_header("Content-Type", "text/html; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Site).serve_forever()
