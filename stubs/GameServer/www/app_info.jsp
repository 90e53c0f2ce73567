{
    "static": "http://127.0.0.1:8787/",
    "server": "http://127.0.0.1:8787/",
    "resource": "1",
    "version": "1.0.0",
    "apk_url": "http://127.0.0.1:8787/game.apk",
    "error_tracker": "false"
}
