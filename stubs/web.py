# Stand-in for the web sites that the agent reads: an HTTP proxy on 127.0.0.1 that answers
# GET http://HOST/PATH with the file stubs/sites/HOST/PATH (index.html for a folder), else 404.
import functools, http.server, os, sys, urllib.parse


class Handler(http.server.SimpleHTTPRequestHandler):
    def translate_path(self, path):
        url = urllib.parse.urlsplit(path)
        return super().translate_path('/' + url.netloc + url.path)

    def list_directory(self, path):
        self.send_error(404)


sites = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'sites')
http.server.ThreadingHTTPServer(('127.0.0.1', int(sys.argv[1])),
                                functools.partial(Handler, directory=sites)).serve_forever()
