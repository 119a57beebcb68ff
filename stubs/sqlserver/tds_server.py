#!/usr/bin/python3
"""Stand-in for SQL Server: speaks the TDS 7.4 messages that the site's SqlClient sends (PRELOGIN, LOGIN7,
RPC calls of stored procedures) and runs each call as CALL name(%s, ...) on MariaDB, values as parameters.

    tds_server.py PORT MARIADB_SOCKET DATABASE
"""
import re
import socketserver
import struct
import sys

import pymysql

PORT, SOCKET, DATABASE = int(sys.argv[1]), sys.argv[2], sys.argv[3]
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(data) // 2]) + data


def us_varchar(text):
    data = text.encode("utf-16-le")
    return struct.pack("<H", len(data) // 2) + data


def env_change(kind, new, old):
    body = bytes([kind]) + new + old
    return b"\xE3" + struct.pack("<H", len(body)) + body


def done(token, status=0, cur_cmd=0, rows=0):
    return bytes([token]) + struct.pack("<HHQ", status, cur_cmd, rows)


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def text(self, chars):
        return self.take(chars * 2).decode("utf-16-le")


def read_param(r):
    """One RPC parameter: name, status, TYPE_INFO and value, for the types the site binds."""
    r.text(r.unpack("<B"))
    r.take(1)
    kind = r.unpack("<B")
    if kind == 0xE7:  # NVARCHAR
        r.take(2 + 5)
        size = r.unpack("<H")
        return None if size == 0xFFFF else r.take(size).decode("utf-16-le")
    if kind in (0x6D, 0x26, 0x68):  # FLTN, INTN, BITN
        r.take(1)
        size = r.unpack("<B")
        value = r.take(size)
        if not size:
            return None
        if kind == 0x6D:
            return struct.unpack("<d" if size == 8 else "<f", value)[0]
        return int.from_bytes(value, "little", signed=kind == 0x26)
    raise ValueError("parameter type 0x%02X is not supported" % kind)


def result_set(description, rows):
    """COLMETADATA and ROW tokens: integers as INTN 8, reals as FLTN 8, all else as NVARCHAR."""
    kinds, meta = [], struct.pack("<BH", 0x81, len(description))
    for column in description:
        field_type = column[1]
        if field_type in (1, 2, 3, 8, 9, 13, 16):
            kinds.append("i")
            meta += struct.pack("<IHBB", 0, 1, 0x26, 8)
        elif field_type in (4, 5, 246):
            kinds.append("f")
            meta += struct.pack("<IHBB", 0, 1, 0x6D, 8)
        else:
            kinds.append("s")
            meta += struct.pack("<IHBH", 0, 1, 0xE7, 8000) + COLLATION
        meta += b_varchar(column[0])
    out = [meta]
    for row in rows:
        out.append(b"\xD1")
        for kind, value in zip(kinds, row):
            if value is None:
                out.append(b"\xFF\xFF" if kind == "s" else b"\x00")
            elif kind == "i":
                out.append(b"\x08" + struct.pack("<q", int(value)))
            elif kind == "f":
                out.append(b"\x08" + struct.pack("<d", float(value)))
            else:
                data = str(value).encode("utf-16-le")
                out.append(struct.pack("<H", len(data)) + data)
    out.append(done(0xFF, 0x10, 0xC1, len(rows)))
    return b"".join(out)


def error(message):
    body = struct.pack("<IBB", 50000, 1, 16) + us_varchar(message) + b_varchar("tds_server") + b_varchar("") + b"\0\0\0\0"
    return b"\xAA" + struct.pack("<H", len(body)) + body


class TdsHandler(socketserver.BaseRequestHandler):
    def setup(self):
        self.packet_size = 4096
        self.db = None

    def read_message(self):
        data = b""
        while True:
            header = self.recv_exact(8)
            if header is None:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            data += self.recv_exact(length - 8)
            if status & 0x01:
                return kind, data

    def recv_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def send(self, payload):
        size = self.packet_size - 8
        chunks = [payload[i:i + size] for i in range(0, len(payload), size)] or [b""]
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            self.request.sendall(struct.pack(">BBHHBB", 0x04, 1 if last else 0, len(chunk) + 8, 0, i + 1, 0) + chunk)

    def handle(self):
        while True:
            kind, data = self.read_message()
            if kind is None:
                break
            if kind == 0x12:
                self.prelogin()
            elif kind == 0x10:
                self.login(data)
            elif kind == 0x03:
                self.rpc(data)
            else:
                self.send(error("message type 0x%02X is not supported" % kind) + done(0xFD, 0x02))
        if self.db:
            self.db.close()

    def prelogin(self):
        options = [(0x00, bytes([15, 0, 0x07, 0xD0, 0, 0])), (0x01, b"\x02"), (0x02, b"\x00"), (0x04, b"\x00")]
        offset, head, body = len(options) * 5 + 1, b"", b""
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        self.send(head + b"\xFF" + body)

    def login(self, data):
        self.packet_size = struct.unpack("<I", data[8:12])[0] or 4096
        self.db = pymysql.connect(unix_socket=SOCKET, user="root", database=DATABASE, charset="utf8mb4", autocommit=True)
        ack = b"\x01" + struct.pack(">I", 0x74000004) + b_varchar("Microsoft SQL Server") + bytes([15, 0, 0x07, 0xD0])
        self.send(env_change(1, b_varchar(DATABASE), b_varchar("master"))
                  + env_change(7, bytes([5]) + COLLATION, b"\x00")
                  + env_change(4, b_varchar(str(self.packet_size)), b_varchar("4096"))
                  + b"\xAD" + struct.pack("<H", len(ack)) + ack
                  + done(0xFD))

    def rpc(self, data):
        r = Reader(data)
        r.take(r.unpack("<I") - 4)
        name = r.text(r.unpack("<H")).split(".")[-1].strip("[]")
        r.take(2)
        values = []
        while r.pos < len(data):
            values.append(read_param(r))
        out = []
        try:
            if not re.fullmatch(r"\w+", name):
                raise ValueError("invalid procedure name")
            with self.db.cursor() as cursor:
                cursor.execute("CALL `%s`.%s(%s)" % (DATABASE, name, ", ".join(["%s"] * len(values))), values)
                while True:
                    if cursor.description:
                        out.append(result_set(cursor.description, cursor.fetchall()))
                    if not cursor.nextset():
                        break
            out.append(b"\x79\0\0\0\0" + done(0xFE, 0, 0xE0))
        except Exception as ex:
            out.append(error(str(ex.args[-1] if ex.args else ex)) + done(0xFE, 0x02, 0xE0))
        self.send(b"".join(out))


class Server(socketserver.ThreadingTCPServer):
    allow_reuse_address = True
    daemon_threads = True


if __name__ == "__main__":
    Server(("127.0.0.1", PORT), TdsHandler).serve_forever()
