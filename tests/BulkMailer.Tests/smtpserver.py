# SMTP server for EmailTests (Debian's python3-aiosmtpd): STARTTLS and AUTH CRAM-MD5/LOGIN/PLAIN
# for one user. Each message is saved as <n>.eml in DIR, after the lines "X-Auth: <mechanism> <user>"
# and "X-To: <recipients>".
# Usage: python3 smtpserver.py PORT DIR CERT KEY USER PASSWORD [MECHANISM-NOT-OFFERED ...]
import hmac, os, ssl, sys, threading, time
from aiosmtpd.controller import Controller
from aiosmtpd.smtp import AuthResult

port, out, cert, key, user, pw = sys.argv[1:7]


def check(server, session, envelope, mechanism, data):
    ok = data.login.decode() == user and data.password.decode() == pw
    return AuthResult(success=ok, handled=False, auth_data=mechanism + " " + user)


class Handler:
    async def auth_CRAM__MD5(self, server, args):
        challenge = ("<%f@localhost>" % time.time()).encode()
        name, _, digest = (await server.challenge_auth(challenge)).decode().partition(" ")
        ok = name == user and digest == hmac.new(pw.encode(), challenge, "md5").hexdigest()
        return AuthResult(success=ok, handled=False, auth_data="CRAM-MD5 " + name)

    async def handle_DATA(self, server, session, envelope):
        name = os.path.join(out, "%d.eml" % len(os.listdir(out)))
        with open(name + ".part", "wb") as f:
            head = "X-Auth: %s\r\nX-To: %s\r\n" % (session.auth_data, ",".join(envelope.rcpt_tos))
            f.write(head.encode() + envelope.original_content)
        os.rename(name + ".part", name)
        return "250 OK"


ctx = ssl.create_default_context(ssl.Purpose.CLIENT_AUTH)
ctx.load_cert_chain(cert, key)
Controller(Handler(), hostname="127.0.0.1", port=int(port), tls_context=ctx, authenticator=check,
           auth_exclude_mechanism=sys.argv[7:]).start()
threading.Event().wait()
