"""The SIP client library's example (009_SIP/Ejemplo), run as the README says."""
import pathlib
import shutil
import subprocess

EXAMPLE = pathlib.Path(__file__).resolve().parent.parent / "009_SIP" / "Ejemplo" / "bin"


def run(number, folder=EXAMPLE):
    result = subprocess.run(["mono", str(folder / "Ejemplo.exe"), number], capture_output=True, text=True, timeout=120)
    assert result.returncode == 0, result.stderr
    return dict(line.split(": ", 1) for line in result.stdout.splitlines())


def test_example_loads_a_patient():
    shown = run("2345678")
    expected = {
        "LoadFromSIP": "True", "Apellido1": "SANZ", "Apellido2": "ROCA", "Nombre": "JORGE", "NIF": "X1234567L",
        "FechaNac": "02/29/1960 00:00:00", "Sexo": "H", "LocalidadNac": "Alicante", "ProvinciaNac": "Alicante",
        "CodTipoVia": "2", "TipoVia": "AVENIDA", "NombreVia": "de la Libertad", "NumPatio": "45", "NumPiso": "1",
        "NumPuerta": "2", "CodPostal": "3205", "Telefono": "965440011", "NumSS": "030098765432", "Revisar": "True",
        "ModCodigo": "2", "ModDesc": "Pensionista", "ModDEFA": "True", "ModFGRA": "False", "ModASES": "True", "ModASUR": "True",
        "ModFPR": "False", "ModFAES": "True", "ModCOES": "False", "NombreCentro": "Centro de Salud Carrús",
        "NombreCompletoMedico": "Elena Vidal Soler", "NombreHospital": "Hospital General de Elche", "CodTarjeta": "P",
        "FechaEmision": "02/01/2011 00:00:00", "FechaUltimaActualizacion": "06/30/2025 00:00:00"}
    assert {key: shown.get(key) for key in expected} == expected


def test_example_answers_false_without_a_patient(tmp_path):
    assert run("9999999")["LoadFromSIP"] == "False"
    for name in ("Ejemplo.exe", "SIP.dll"):
        shutil.copy(EXAMPLE / name, tmp_path)
    config = (EXAMPLE / "Ejemplo.exe.config").read_text().replace("127.0.0.1:8089", "127.0.0.1:9")
    (tmp_path / "Ejemplo.exe.config").write_text(config)
    assert run("2345678", tmp_path)["LoadFromSIP"] == "False"
