"""Sign-in against the directory (its stand-in), as the search pages and services check it."""
from conftest import soap, sign_in, log_length, log_tail

DENIED = "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS.</respuesta>"


def test_members_reach_the_search_pages(browser):
    sign_in(browser, "mgarcia", "Sip+Triada1", "ibtnSIP")
    assert browser.title() == "Búsqueda en SIP"
    assert browser.text("lblEstaUd") == "Está ud. logueado como: "
    assert browser.text("lblLogueado") == "María García Sánchez"
    assert '<a id="HyperLink1" href="Default.aspx"><img src="Flecha.gif" alt="Atrás" />' in browser.page
    sign_in(browser, "lnunez", "SoloTriada3", "ibtnTriada")
    assert browser.title() == "Búsqueda en TRIADA"
    assert 'name="txtApellido1"' in browser.page and 'name="Button1"' in browser.page
    assert browser.text("lblLogueado") == "Lucía Núñez Ortega"


def test_wrong_password_and_outsiders_are_denied_and_logged(browser):
    for login, password, logo, log, line in (
            ("jperez", "mal", "ibtnSIP", "BuscaSip_Log.txt", ">>> NO AUTENTIFICADO <<< IP REQUEST: 127.0.0.1 USER: JPEREZ"),
            ("lnunez", "mal", "ibtnTriada", "BuscaTriada_Log.txt", ">>> NO AUTENTIFICADO <<< IP REQUEST: 127.0.0.1 USER: LNUNEZ"),
            ("lnunez", "SoloTriada3", "ibtnSIP", "BuscaSip_Log.txt", ">>> NO PERTENECE AL GRUPO 'BUSCASIP' <<<"),
            ("jperez", "SoloSip2", "ibtnTriada", "BuscaTriada_Log.txt", ">>> NO PERTENECE AL GRUPO 'BUSCATRIADA' <<<"),
            # rvidal's groups only start with the search pages' group names
            ("rvidal", "Gestion5", "ibtnSIP", "BuscaSip_Log.txt", ">>> NO PERTENECE AL GRUPO 'BUSCASIP' <<<"),
            ("rvidal", "Gestion5", "ibtnTriada", "BuscaTriada_Log.txt", ">>> NO PERTENECE AL GRUPO 'BUSCATRIADA' <<<")):
        before = log_length(log)
        sign_in(browser, login, password, logo)
        assert browser.title() == "ACCESO DENEGADO", (login, logo)
        added = log_tail(log, before)
        assert len(added) == 1 and line in added[0]
    browser.get("BuscaSIP.aspx")  # not reached through the sign-in page
    assert browser.title() == "ACCESO DENEGADO"


def test_a_name_with_a_filter_character_matches_only_itself(browser):
    # "jperez*" as a wildcard would also find jperez, a BuscaSip member
    before = log_length("BuscaSip_Log.txt")
    sign_in(browser, "jperez*", "Ninguno4", "ibtnSIP")
    assert browser.title() == "ACCESO DENEGADO"
    assert log_tail("BuscaSip_Log.txt", before)[0].endswith(">>> NO PERTENECE AL GRUPO 'BUSCASIP' <<< IP REQUEST: 127.0.0.1 USER: JPEREZ*")


def test_services_refuse_whom_the_directory_does_not_allow():
    criteria = dict(sip="1234567", dni="", nombre="", apellido1="", apellido2="", dia="", mes="", anyo="")
    for login, password in (("jperez*", "Ninguno4"), ("rvidal", "Gestion5")):
        assert soap("BuscaSIPwebservice.asmx", "busca_SIP", "BuscaSIP", SIP="1234567", usuario=login, contrasenya=password) == DENIED
        assert soap("BuscaTRIADAwebservice.asmx", "busca_TRIADA", "BuscaTRIADA", usuario=login, contrasenya=password, **criteria) == DENIED
    assert soap("BuscaTRIADAwebservice.asmx", "busca_TRIADA", "BuscaTRIADA", usuario="lnunez", contrasenya="mal", **criteria) \
        == "<respuesta>USTED NO TIENE PERMISO PARA CONSULTAR ESTA BASE DE DATOS. (!Auth)</respuesta>"
