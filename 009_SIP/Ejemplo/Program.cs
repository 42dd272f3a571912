using System;
using System.Reflection;
using SIP;

/// <summary>
/// Loads the patient of the SIP number given on the command line and prints what LoadFromSIP
/// returned, then each property of the Paciente.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.Error.WriteLine("Uso: Ejemplo.exe NUMSIP");
            return 2;
        }
        Paciente paciente = new Paciente();
        bool cargado = paciente.LoadFromSIP(args[0]);
        Console.WriteLine("LoadFromSIP: " + cargado);
        foreach (PropertyInfo propiedad in typeof(Paciente).GetProperties())
        {
            Console.WriteLine(propiedad.Name + ": " + propiedad.GetValue(paciente, null));
        }
        return 0;
    }
}
