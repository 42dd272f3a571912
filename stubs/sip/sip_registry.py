"""Stand-in for the SIP population registry (not the real registry).

Serves, as an HTTP proxy on 127.0.0.1 would be asked, POST .../pls/tarjeta/wusu.directo_web with
the body pdi_xml=<mensaje_peticion> in ISO-8859-1. It looks the request's <nsip> up in
pacientes.xml beside this file and answers <msg_respuesta><usu> with the asked <bloque>s that the
patient has, in ISO-8859-1; a number it does not hold gets 404.

    python3 sip_registry.py PORT
"""
import http.server
import pathlib
import sys
import xml.etree.ElementTree as ET

PACIENTES = pathlib.Path(__file__).resolve().parent / "pacientes.xml"


def responder(cuerpo):
    """The answer (status, XML bytes) to a request body pdi_xml=<mensaje_peticion>."""
    peticion = ET.fromstring(cuerpo.partition(b"=")[2])
    nsip = (peticion.findtext("cuerpo/nsip") or "").strip()
    bloques = [b.text.strip().lower() for b in peticion.iterfind("cuerpo/bloque") if b.text]
    for usu in ET.parse(PACIENTES).getroot().iterfind("usu"):
        if usu.findtext("iden/nsip") == nsip:
            respuesta = ET.Element("msg_respuesta")
            salida = ET.SubElement(respuesta, "usu")
            salida.extend(bloque for nombre in bloques for bloque in usu.iterfind(nombre))
            return 200, ET.tostring(respuesta, encoding="ISO-8859-1")
    return 404, "<?xml version='1.0' encoding='ISO-8859-1'?>\n<msg_error>SIP {} no encontrado</msg_error>".format(nsip).encode("ISO-8859-1")


class Registro(http.server.BaseHTTPRequestHandler):
    def do_POST(self):
        if not self.path.endswith("/pls/tarjeta/wusu.directo_web"):
            estado, datos = 404, b""
        else:
            try:
                estado, datos = responder(self.rfile.read(int(self.headers.get("Content-Length", 0))))
            except ET.ParseError:
                estado, datos = 400, b""
        self.send_response(estado)
        self.send_header("Content-Type", "text/xml; charset=ISO-8859-1")
        self.send_header("Content-Length", str(len(datos)))
        self.end_headers()
        self.wfile.write(datos)


if __name__ == "__main__":
    http.server.ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Registro).serve_forever()
