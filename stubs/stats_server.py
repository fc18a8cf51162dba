# Stand-in for the game's global statistics server (a game server, not rebuilt): keeps the 13
# totals in memory, adds the counts a request's query names and answers with all 13 totals,
# comma-separated, in the statistics screen's order. Listens on 127.0.0.1 only.
# Usage: python3 stubs/stats_server.py [PORT]   (default 8765)
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer
from urllib.parse import parse_qs, urlparse

NAMES = ["totalPoints", "appRunTime", "lifesLost", "mapsPlayed", "mapsUnlocked", "wavesPlayed",
         "moneyGained", "moneySpent", "coinsGained", "coinsSpent", "enemysKilled", "towersBuilt",
         "shopUpgradesBought"]
totals = dict.fromkeys(NAMES, 0)


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        for name, values in parse_qs(urlparse(self.path).query).items():
            if name in totals:
                totals[name] += sum(int(v) for v in values)
        body = ",".join(str(totals[n]) for n in NAMES).encode()
        self.send_response(200)
        self.send_header("Content-Type", "text/plain")
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, format, *args):
        print("stats server: " + format % args, flush=True)


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8765
    server = HTTPServer(("127.0.0.1", port), Handler)
    print("stats server listening on 127.0.0.1:%d" % port, flush=True)
    server.serve_forever()
