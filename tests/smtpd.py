"""Test helper: Debian's aiosmtpd on 127.0.0.1:PORT, offering AUTH LOGIN and PLAIN for the
account user/sécret. Prints "ready", then the envelope and text of each mail received;
ends when its input closes."""
import sys
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import SMTP, AuthResult

SMTP.AuthLoginUsernameChallenge = "Username:"
SMTP.AuthLoginPasswordChallenge = "Password:"


class Handler:
    async def handle_DATA(self, server, session, envelope):
        print(envelope.mail_from, "->", *envelope.rcpt_tos, flush=True)
        print(envelope.content.decode("ascii"), flush=True)
        return "250 OK"


def check(server, session, envelope, mechanism, data):
    return AuthResult(success=(data.login, data.password) == (b"user", "sécret".encode()), handled=False)


server = Controller(Handler(), hostname="127.0.0.1", port=int(sys.argv[1]), authenticator=check,
                    auth_require_tls=False)
server.start()
print("ready", flush=True)
sys.stdin.read()
server.stop()
