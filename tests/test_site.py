"""The site as served: sign-in page, static pages and the services' descriptions."""
import re

from conftest import soap, sign_in, log_length


def test_default_page_asks_for_login_and_password(browser):
    page = browser.get("Default.aspx")
    assert browser.title() == "BuscaSIP-Triada - Inicio"
    assert 'name="ibtnSIP"' in page and 'name="ibtnTriada"' in page
    for logo, values in (("ibtnSIP", ("", "x")), ("ibtnTriada", ("mgarcia", ""))):
        sign_in(browser, values[0], values[1], logo)
        assert browser.url.endswith("/Default.aspx")
        assert browser.text("lblAviso") == "Ha de introducir su login y su password."


def test_denied_and_codigo_pages(browser):
    browser.get("Denied.aspx")
    assert browser.title() == "ACCESO DENEGADO"
    page = browser.get("codigo.aspx")
    assert browser.title() == "Código XML"
    assert re.search(r'<a id="HyperLink1" href="Default.aspx"><img src="Flecha.gif" alt="Atrás" />', page)


def test_services_describe_their_methods_and_need_every_parameter(browser):
    assert 'operation name="busca_SIP"' in browser.get("BuscaSIPwebservice.asmx?WSDL")
    assert 'operation name="busca_TRIADA"' in browser.get("BuscaTRIADAwebservice.asmx?WSDL")
    missing = "<respuesta>FALTA ALGÚN PARÁMETRO.</respuesta>"
    before = log_length("BuscaSipWS_Log.txt")
    assert soap("BuscaSIPwebservice.asmx", "busca_SIP", "BuscaSIP", SIP="1234567", usuario="mgarcia", contrasenya="") == missing
    assert log_length("BuscaSipWS_Log.txt") == before
    assert soap("BuscaTRIADAwebservice.asmx", "busca_TRIADA", "BuscaTRIADA", sip="1234567", dni="", nombre="", apellido1="",
                apellido2="", dia="", mes="", anyo="", usuario="mgarcia", contrasenya="") == missing
