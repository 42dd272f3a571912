"""Stand-in for the TRIADA database's SQL Server (not SQL Server).

Speaks as much TDS 7.4 as the site's SqlClient uses: the pre-login without encryption, the login,
SQL batches and the sp_executesql RPC, and answers with result sets of int, datetime and nvarchar
columns. The queries run on SQLite over the table of schema.sql filled from datos.csv, after
turning the T-SQL into SQLite's dialect: `+` between strings becomes `||`, and a date string
compared with a datetime column is read as a server whose login language is Spanish reads it
('yyyy-dd-mm hh:mm' is year, day, month; 'dd/mm/yyyy' is day, month, year).

    python3 triada_sql.py PORT
"""
import csv
import datetime
import pathlib
import re
import socketserver
import sqlite3
import struct
import sys
import threading

HERE = pathlib.Path(__file__).resolve().parent
DATABASE = "TRIADA"
LOGINS = {"buscasip": "Triada-2026"}
COLLATION = struct.pack("<IB", 0x00100C0A, 0)  # Spanish, case-insensitive, accent-sensitive
EPOCH = datetime.datetime(1900, 1, 1)


class SqlError(Exception):
    def __init__(self, number, message):
        super().__init__(message)
        self.number = number


def open_database():
    db = sqlite3.connect(":memory:", check_same_thread=False)
    db.executescript((HERE / "schema.sql").read_text(encoding="utf-8"))
    with open(HERE / "datos.csv", encoding="utf-8", newline="") as data:
        rows = list(csv.DictReader(data))
    for row in rows:
        row["USUARIO"] = int(row["USUARIO"])
        row["FechaNacimiento"] = row["FechaNacimiento"] + " 00:00:00"
    db.executemany("INSERT INTO [TRIADA] VALUES (:USUARIO, :NOM, :APE1, :APE2, :NIF, :FechaNacimiento, :NumSS)", rows)
    types = {name: kind.lower() for _, name, kind, *_ in db.execute("PRAGMA table_info([TRIADA])")}
    return db, types


DB, TYPES = open_database()
LOCK = threading.Lock()


def spanish_date(text):
    """A date string as a server with the Spanish language reads it, in ISO form."""
    found = re.fullmatch(r"(\d{4})[-/.](\d{1,2})[-/.](\d{1,2})(?:[ T](\d{1,2}):(\d{2})(?::(\d{2}))?)?", text.strip())
    if found:
        year, day, month = found.group(1, 2, 3)
    else:
        found = re.fullmatch(r"(\d{1,2})[-/.](\d{1,2})[-/.](\d{4})(?:[ T](\d{1,2}):(\d{2})(?::(\d{2}))?)?", text.strip())
        if not found:
            raise SqlError(241, "Error de conversión al convertir una fecha u hora a partir de una cadena de caracteres.")
        day, month, year = found.group(1, 2, 3)
    try:
        return datetime.datetime(int(year), int(month), int(day), int(found.group(4) or 0),
                                 int(found.group(5) or 0), int(found.group(6) or 0)).strftime("%Y-%m-%d %H:%M:%S")
    except ValueError:
        raise SqlError(242, "La conversión del tipo de datos nvarchar en datetime produjo un valor fuera del intervalo.")


def translate(sql, params):
    """The T-SQL text and parameters in SQLite's dialect."""
    tokens = re.findall(r"N?'(?:[^']|'')*'|@\w+|\[[^\]]*\]|\w+|<=|>=|<>|!=|\S", sql)
    tokens = [t[1:] if t.startswith("N'") else t for t in tokens]

    def is_text(token):
        return (token.startswith("'") or (token.startswith("@") and isinstance(params.get(token[1:]), str))
                or TYPES.get(token.strip("[]"), "int").startswith(("nvarchar", "varchar", "nchar", "char")))

    def is_date_column(token):
        return TYPES.get(token.strip("[]")) == "datetime"

    converted = set()
    for i, token in enumerate(tokens):
        if token == "+" and 0 < i < len(tokens) - 1 and (is_text(tokens[i - 1]) or is_text(tokens[i + 1])):
            tokens[i] = "||"
        if token in ("=", "<", ">", "<=", ">=", "<>", "!=") and 0 < i < len(tokens) - 1 and is_date_column(tokens[i - 1]):
            other = tokens[i + 1]
            if other.startswith("@") and isinstance(params.get(other[1:]), str) and other not in converted:
                params[other[1:]] = spanish_date(params[other[1:]])
                converted.add(other)
            elif other.startswith("'"):
                tokens[i + 1] = "'%s'" % spanish_date(other[1:-1].replace("''", "'"))
    return " ".join(tokens), params


def run(sql, params):
    sql, params = translate(sql, dict(params))
    with LOCK:
        try:
            cursor = DB.execute(sql, params)
            return [d[0] for d in cursor.description or []], cursor.fetchall()
        except sqlite3.Error as error:
            raise SqlError(102, str(error))


# --- TDS encoding -------------------------------------------------------------------------------

def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(data) // 2]) + data


def us_varchar(text):
    data = text.encode("utf-16-le")
    return struct.pack("<H", len(data) // 2) + data


def token(kind, body):
    return bytes([kind]) + struct.pack("<H", len(body)) + body


def env_change(kind, new, old=b""):
    return token(0xE3, bytes([kind]) + new + old)


def done(kind, status, rows=0, command=0xC1):
    return struct.pack("<BHHQ", kind, status, command, rows)


def error(number, message, state=1, severity=16):
    body = struct.pack("<iBB", number, state, severity) + us_varchar(message) + b_varchar("TRIADA") + b_varchar("") + struct.pack("<i", 1)
    return token(0xAA, body)


def result_set(names, rows):
    kinds = []
    meta = struct.pack("<H", len(names))
    for index, name in enumerate(names):
        kind = TYPES.get(name, "")
        if not kind:
            sample = next((row[index] for row in rows if row[index] is not None), None)
            kind = "int" if isinstance(sample, int) else "nvarchar"
        kind = "int" if kind == "int" else "datetime" if kind == "datetime" else "nvarchar"
        kinds.append(kind)
        info = {"int": b"\x26\x04", "datetime": b"\x6f\x08", "nvarchar": b"\xe7" + struct.pack("<H", 8000) + COLLATION}[kind]
        meta += struct.pack("<IH", 0, 0x0001) + info + b_varchar(name)
    out = b"\x81" + meta
    for row in rows:
        out += b"\xd1"
        for kind, value in zip(kinds, row):
            if kind == "int":
                out += b"\x00" if value is None else b"\x04" + struct.pack("<i", int(value))
            elif kind == "datetime":
                if value is None:
                    out += b"\x00"
                else:
                    moment = datetime.datetime.fromisoformat(str(value)) - EPOCH
                    ticks = round((moment.seconds + moment.microseconds / 1e6) * 300)
                    out += b"\x08" + struct.pack("<iI", moment.days, ticks)
            else:
                data = b"" if value is None else str(value).encode("utf-16-le")
                out += b"\xff\xff" if value is None else struct.pack("<H", len(data)) + data
    return out


# --- TDS decoding -------------------------------------------------------------------------------

class Reader:
    def __init__(self, data, at=0):
        self.data, self.at = data, at

    def take(self, size):
        chunk = self.data[self.at:self.at + size]
        self.at += size
        return chunk

    def unpack(self, form):
        return struct.unpack(form, self.take(struct.calcsize(form)))[0]

    def text(self, chars):
        return self.take(chars * 2).decode("utf-16-le")


def read_parameter(reader):
    """One RPC parameter: (name, value)."""
    name = reader.text(reader.unpack("<B"))
    reader.unpack("<B")  # status flags
    kind = reader.unpack("<B")
    if kind in (0xE7, 0xA7, 0xEF, 0xAF):  # nvarchar, varchar, nchar, char
        size = reader.unpack("<H")
        reader.take(5)
        wide = kind in (0xE7, 0xEF)
        if size == 0xFFFF:  # (max): partially length-prefixed chunks
            if reader.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                return name, None
            data = b""
            while True:
                chunk = reader.unpack("<I")
                if not chunk:
                    break
                data += reader.take(chunk)
        else:
            length = reader.unpack("<H")
            if length == 0xFFFF:
                return name, None
            data = reader.take(length)
        return name, data.decode("utf-16-le" if wide else "cp1252")
    if kind == 0x26:  # intn
        reader.unpack("<B")
        length = reader.unpack("<B")
        return name, int.from_bytes(reader.take(length), "little", signed=True) if length else None
    raise SqlError(8016, "Tipo de parámetro 0x%02X no admitido." % kind)


def rpc(payload):
    reader = Reader(payload, struct.unpack("<I", payload[:4])[0])
    if reader.unpack("<H") != 0xFFFF or reader.unpack("<H") != 10:
        raise SqlError(2812, "Sólo se admite sp_executesql.")
    reader.unpack("<H")  # option flags
    params = []
    while reader.at < len(payload):
        params.append(read_parameter(reader))
    sql = params[0][1]
    values = {name.lstrip("@"): value for name, value in params[2:]}
    return sql, values


def login(payload):
    """The LOGIN7 record's user, password and database."""
    def field(offset):
        at, chars = struct.unpack("<HH", payload[offset:offset + 4])
        return payload[at:at + chars * 2]

    password = bytes((((b ^ 0xA5) & 0x0F) << 4) | ((b ^ 0xA5) >> 4) for b in field(44))
    return field(40).decode("utf-16-le"), password.decode("utf-16-le"), field(68).decode("utf-16-le")


# --- The connection -----------------------------------------------------------------------------

class Connection(socketserver.BaseRequestHandler):
    def receive(self):
        message = b""
        while True:
            header = self.read(8)
            if len(header) < 8:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            message += self.read(length - 8)
            if status & 0x01:
                return kind, message

    def read(self, size):
        data = b""
        while len(data) < size:
            chunk = self.request.recv(size - len(data))
            if not chunk:
                break
            data += chunk
        return data

    def send(self, data, kind=0x04, size=4096):
        chunks = [data[i:i + size - 8] for i in range(0, len(data), size - 8)] or [b""]
        for number, chunk in enumerate(chunks, 1):
            last = number == len(chunks)
            self.request.sendall(struct.pack(">BBHHBB", kind, 1 if last else 0, len(chunk) + 8, 0, number % 256, 0) + chunk)

    def handle(self):
        while True:
            kind, payload = self.receive()
            if kind is None:
                return
            if kind == 0x12:  # pre-login: no encryption
                options = [(0, struct.pack(">IH", 0x0F0007D0, 0)), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
                offset, head, body = 5 * len(options) + 1, b"", b""
                for option, value in options:
                    head += struct.pack(">BHH", option, offset + len(body), len(value))
                    body += value
                self.send(head + b"\xff" + body)
            elif kind == 0x10:
                user, password, database = login(payload)
                if LOGINS.get(user) != password or database not in ("", DATABASE):
                    self.send(error(18456, "Error de inicio de sesión del usuario '%s'." % user, 1, 14) + done(0xFD, 0x0002, 0, 0))
                    return
                self.send(env_change(1, b_varchar(DATABASE), b_varchar("master"))
                          + env_change(7, bytes([5]) + COLLATION, b"\x00")
                          + env_change(2, b_varchar("Español"), b_varchar(""))
                          + token(0xAD, b"\x01" + bytes([0x74, 0, 0, 4]) + b_varchar("TRIADA") + bytes([15, 0, 7, 0xD0]))
                          + env_change(4, b_varchar("4096"), b_varchar("4096"))
                          + done(0xFD, 0, 0, 0))
            elif kind in (0x01, 0x03):  # SQL batch, RPC
                try:
                    if kind == 0x01:
                        sql, values = payload[struct.unpack("<I", payload[:4])[0]:].decode("utf-16-le"), {}
                    else:
                        sql, values = rpc(payload)
                    names, rows = run(sql, values)
                    answer = (result_set(names, rows) if names else b"") + done(0xFF if kind == 0x03 else 0xFD, 0x0011 if kind == 0x03 else 0x0010, len(rows))
                except SqlError as failure:
                    answer = error(failure.number, str(failure)) + done(0xFF if kind == 0x03 else 0xFD, 0x0003 if kind == 0x03 else 0x0002)
                if kind == 0x03:
                    answer += b"\x79" + struct.pack("<i", 0) + done(0xFE, 0, 0, 0xE0)
                self.send(answer)
            elif kind == 0x06:  # attention
                self.send(done(0xFD, 0x0020, 0, 0))
            else:
                return


class Server(socketserver.ThreadingTCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    Server(("127.0.0.1", int(sys.argv[1])), Connection).serve_forever()
