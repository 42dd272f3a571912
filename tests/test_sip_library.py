"""The SIP client library's example (SIP/Ejemplo), run as the README says."""
import pathlib
import shutil
import subprocess

EXAMPLE = pathlib.Path(__file__).resolve().parent.parent / "SIP" / "Ejemplo" / "bin"


def run(*numbers, folder=EXAMPLE):
    """One dict a number: the properties announced while it loads, and what LoadFromSIP returned."""
    result = subprocess.run(["mono", str(folder / "Ejemplo.exe"), *numbers], capture_output=True, text=True, timeout=120)
    assert result.returncode == 0, result.stderr
    patients, shown = [], {}
    for line in result.stdout.splitlines():
        name, value = line.split(": ", 1)
        assert name not in shown, line
        shown[name] = value
        if name == "LoadFromSIP":
            patients.append(shown)
            shown = {}
    return patients


def test_example_loads_several_patients_in_one_process():
    first, second, third, again, unknown = run("1234567", "2345678", "3456789", "1234567", "7654321")
    assert first["LoadFromSIP"] == third["LoadFromSIP"] == "True"
    assert again == first
    assert (third["Nombre"], third["Apellido2"]) == ("ANA", "GARCÍA")
    assert unknown == {"LoadFromSIP": "False"}
    expected = {
        "LoadFromSIP": "True", "Apellido1": "SANZ", "Apellido2": "ROCA", "Nombre": "JORGE", "NIF": "X1234567L",
        "FechaNac": "02/29/1960 00:00:00", "Sexo": "H", "LocalidadNac": "Alicante", "ProvinciaNac": "Alicante",
        "CodTipoVia": "2", "TipoVia": "AVENIDA", "NombreVia": "de la Libertad", "NumPatio": "45", "NumPiso": "1",
        "NumPuerta": "2", "CodPostal": "3205", "Telefono": "965440011", "NumSS": "030098765432", "Revisar": "True",
        "ModCodigo": "2", "ModDesc": "Pensionista", "ModDEFA": "True", "ModASES": "True", "ModASUR": "True",
        "ModFAES": "True", "DescripcionRAS": "Régimen de pensionistas", "CodLocalidad": "3065",
        "NombreCentro": "Centro de Salud Carrús",
        "NombreCompletoMedico": "Elena Vidal Soler", "NombreHospital": "Hospital General de Elche", "CodTarjeta": "P",
        "FechaEmision": "02/01/2011 00:00:00", "FechaUltimaActualizacion": "06/30/2025 00:00:00"}
    assert {key: second.get(key) for key in expected} == expected
    assert "ModFGRA" not in second  # False, as a new Paciente already holds, so not announced


def test_example_answers_false_without_the_registry(tmp_path):
    for name in ("Ejemplo.exe", "SIP.dll"):
        shutil.copy(EXAMPLE / name, tmp_path)
    config = (EXAMPLE / "Ejemplo.exe.config").read_text().replace("127.0.0.1:8089", "127.0.0.1:9")
    (tmp_path / "Ejemplo.exe.config").write_text(config)
    assert run("2345678", folder=tmp_path) == [{"LoadFromSIP": "False"}]
