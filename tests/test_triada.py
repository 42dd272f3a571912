"""The TRIADA search: BuscaTriada.aspx, its grid and the BuscaTRIADA service, over the database's stand-in."""
import re

from conftest import soap, sign_in, log_length, log_tail


def search(browser, login="lnunez", password="SoloTriada3", **boxes):
    sign_in(browser, login, password, "ibtnTriada")
    return browser.post(boxes, click="Button1")


def rows(browser):
    """(select button, SIP number, name) of each row the grid shows."""
    return re.findall(r'<td><input type="image" name="(grdResultado[^"]*)"[^>]*></td><td>(\d+)</td><td>([^<]*)</td>', browser.page)


def numbers(browser):
    return [number for _, number, _ in rows(browser)]


def call(**criteria):
    values = dict(sip="", dni="", nombre="", apellido1="", apellido2="", dia="", mes="", anyo="", usuario="lnunez", contrasenya="SoloTriada3")
    values.update(criteria)
    return soap("BuscaTRIADAwebservice.asmx", "busca_TRIADA", "BuscaTRIADA", **values)


def service(**criteria):
    return re.findall(r"<USUARIO>(\d+)</USUARIO>", call(**criteria))


def test_search_by_each_criterion(browser):
    before = log_length("BuscaTriada_Log.txt"), log_length("BuscaTriadaWS_Log.txt")
    search(browser, txtSip="1234567")
    assert numbers(browser) == ["1234567"] and browser.text("lblCuenta") == "Se ha encontrado 1 coincidencia."
    assert log_tail("BuscaTriada_Log.txt", before[0])[-1].endswith("USER: LNUNEZ ->  SIP=1234567 NIF= NOM= APE1= APE2= DIA= MES= ANYO=")
    assert log_tail("BuscaTriadaWS_Log.txt", before[1])[-1].endswith("USER: LNUNEZ -> SELECT * FROM [TRIADA] WHERE (([USUARIO] = @SIP))")
    for boxes, expected in (({"txtNif": "12345678"}, ["1234567"]), ({"txtNombre": "jorg"}, ["2345678"]),
                            ({"txtApellido2": "gar%"}, ["3456789"]), ({"txtAnyo": "1960"}, ["2345678", "5000019"]),
                            ({"txtMes": "3", "txtAnyo": "1975"}, ["1234567"]), ({"txtDia": "7", "txtMes": "03", "txtAnyo": "1975"}, ["1234567"])):
        search(browser, **boxes)
        assert numbers(browser) == expected, boxes
    search(browser, txtApellido1="FERRER")
    assert browser.text("lblCuenta") == "Se han encontrado 55 coincidencias."


def test_dni_letter_and_its_x_y_and_z_forms():
    assert service(dni="12345678") == ["1234567"]  # 12345678Z
    assert service(dni="x1234567") == ["2345678"]  # X1234567L
    assert service(dni="Y1234567") == ["3456789"]  # Y1234567X: computed from 11234567
    assert service(dni="Z1234567") == ["4567890"]  # Z1234567R: computed from 21234567


def test_a_month_runs_to_its_last_day():
    assert service(anyo="2000", mes="2") == ["3456789", "5000001"]  # 29 February 2000
    assert service(anyo="1996", mes="02") == ["5000010"]  # 29 February 1996
    assert service(anyo="1900", mes="2") == ["5000002"]  # 28 February 1900; 1 March is not taken
    assert service(anyo="1999", mes="2") == ["5000011"]
    assert service(anyo="1975", mes="4") == ["5000004"]  # 30 April; 1 May is not taken
    assert service(anyo="1975", mes="12") == ["5000006"]
    assert service(anyo="1975") == ["1234567", "5000004", "5000005", "5000006", "5000008"]


def test_impossible_dates_and_no_criterion(browser):
    search(browser)
    assert browser.text("lblAviso") == "Ningún criterio de búsqueda ha sido especificado."
    for day, month, year in (("31", "4", "1975"), ("29", "2", "1999"), ("29", "2", "1900"), ("1", "13", "1975"), ("32", "1", "1975"),
                             ("1", "1", "19x5"), ("1o", "1", "1975")):
        search(browser, txtDia=day, txtMes=month, txtAnyo=year)
        assert browser.text("lblAviso") == "Fecha incorrecta.", (day, month, year)
        assert rows(browser) == []
    search(browser, txtDia="29", txtMes="2", txtAnyo="2000")
    assert numbers(browser) == ["5000001"]


def test_sorting_and_paging(browser):
    search(browser, txtApellido1="FERRER")
    assert numbers(browser) == [str(5000001 + i) for i in range(50)]
    browser.post(target=("grdResultado", "Sort$Nombre"))
    first = [name for _, _, name in rows(browser)]
    assert len(first) == 50 and first == sorted(first)
    browser.post(target=("grdResultado", "Page$2"))
    second = [name for _, _, name in rows(browser)]
    assert len(second) == 5 and second == sorted(second) and second[0] >= first[-1]
    assert browser.text("lblCuenta") == "Se han encontrado 55 coincidencias."


def test_select_image_opens_the_rows_patient(browser):
    search(browser, "mgarcia", "Sip+Triada1", txtAnyo="1960")
    before = log_length("BuscaTriada_Log.txt")
    browser.post(click=rows(browser)[0][0])
    assert browser.url.endswith("/BuscaTriada.aspx") and browser.title() == "SANZ ROCA, JORGE"
    assert browser.text("lblNIFr") == "X1234567L"
    assert log_tail("BuscaTriada_Log.txt", before)[-1].endswith("USER: MGARCIA -> SIP=2345678")


def test_service_answers():
    answer = call(apellido1="sanz", usuario="mgarcia", contrasenya="Sip+Triada1")
    assert re.fullmatch(r"<respuesta>\s*<persona>.*<NIF>X1234567L</NIF>\s*<FechaNacimiento>1960-02-29T00:00:00.*</persona>\s*</respuesta>", answer, re.S)
    assert call(sip="1111111") == "<respuesta>NO SE HA ENCONTRADO NINGUNA COINCIDENCIA.</respuesta>"
    assert call() == "<respuesta>DEBE ESPECIFICAR ALGÚN CRITERIO DE BÚSQUEDA.</respuesta>"
