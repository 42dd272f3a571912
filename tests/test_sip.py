"""The SIP search: BuscaSIP.aspx, the BuscaSIP service and Resultado.aspx, over the registry's stand-in."""
from conftest import soap, sign_in, log_length, log_tail


def search(browser, number):
    sign_in(browser, "jperez", "SoloSip2", "ibtnSIP")
    return browser.post({"txtSip2": number}, click="Button1")


def test_search_shows_the_patient_and_is_logged(browser):
    before = log_length("BuscaSip_Log.txt"), log_length("BuscaSipWS_Log.txt")
    search(browser, "1234567")
    assert browser.title() == "PEÑA MUÑOZ, MARÍA JOSÉ"
    shown = {name: browser.text(name) for name in (
        "lblApellidosNombrer", "lblNIFr", "lblSexor", "lblSIPr", "lblCIPr", "lblSSr", "lblFechaNacr", "lblLugarNacr",
        "lblDomicilior", "lblCPProvr", "lblTelefonor", "lblClavMedr", "lblHospitalr", "lblCentror", "lblMedicor",
        "lblEspecialidadr", "lblActr")}
    assert shown == {
        "lblApellidosNombrer": "PEÑA MUÑOZ, MARÍA JOSÉ", "lblNIFr": "12345678Z", "lblSexor": "    ♀", "lblSIPr": "1234567",
        "lblCIPr": "PEMU750307", "lblSSr": "460012345678", "lblFechaNacr": "7 DE MARZO DE 1975",
        "lblLugarNacr": "Valencia (Valencia) - España", "lblDomicilior": "CALLE Colón, 12 - 3 - 5",
        "lblCPProvr": "46004 - Valencia (Valencia)", "lblTelefonor": "963123456<br/>610987654<br/>", "lblClavMedr": "12345",
        "lblHospitalr": "Hospital Universitario La Fe", "lblCentror": "Centro de Salud Ruzafa", "lblMedicor": "Luis Ferrer Gil",
        "lblEspecialidadr": "Medicina de Familia", "lblActr": "20 de Noviembre de 2026"}
    assert log_tail("BuscaSip_Log.txt", before[0])[-1].endswith("USER: JPEREZ -> SIP=1234567")
    assert log_tail("BuscaSipWS_Log.txt", before[1])[-1].endswith("USER: JPEREZ -> SIP=1234567")
    search(browser, "2345678")
    assert (browser.title(), browser.text("lblSexor"), browser.text("lblFechaNacr")) == ("SANZ ROCA, JORGE", "    ♂", "29 DE FEBRERO DE 1960")


def test_image_button_shows_then_hides_the_answer(browser):
    search(browser, "3456789")
    assert "txtCodigoXML" not in browser.page
    browser.post(click="ImageButton1")
    assert "<nsip>3456789</nsip>" in browser.text("txtCodigoXML")
    assert browser.title() == "LÓPEZ GARCÍA, ANA"
    browser.post(click="ImageButton1")
    assert "txtCodigoXML" not in browser.page


def test_empty_box(browser):
    search(browser, "")
    assert browser.title() == "Búsqueda en SIP"
    assert browser.text("lblAviso") == "Ningún criterio de búsqueda ha sido especificado."


def test_unknown_number(browser):
    search(browser, "9999999")
    assert browser.title() == "Búsqueda en SIP"
    assert browser.text("lblAviso") == ("Número de SIP no encontrado.<br>Esto puede deberse a un fallo en la conexión "
                                        "o a que el número de SIP no existe en la base de datos.")


def test_service_returns_the_registry_answer():
    answer = soap("BuscaSIPwebservice.asmx", "busca_SIP", "BuscaSIP", SIP="2345678", usuario="mgarcia", contrasenya="Sip+Triada1")
    assert answer.startswith("<msg_respuesta>")
    assert "<nif>X1234567L</nif>" in answer and "<tele>965440011</tele>" in answer
