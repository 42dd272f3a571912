using System;
using System.ComponentModel;
using SIP;

/// <summary>
/// Loads, in turn, the patient of each SIP number given on the command line, printing each property
/// as the Paciente announces it through PropertyChanged, then what LoadFromSIP returned.
/// </summary>
public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.Error.WriteLine("Uso: Ejemplo.exe NUMSIP [NUMSIP...]");
            return 2;
        }
        foreach (string numsip in args)
        {
            Paciente paciente = new Paciente();
            paciente.PropertyChanged += delegate(object sender, PropertyChangedEventArgs e)
            {
                Console.WriteLine(e.PropertyName + ": " + typeof(Paciente).GetProperty(e.PropertyName).GetValue(sender, null));
            };
            Console.WriteLine("LoadFromSIP: " + paciente.LoadFromSIP(numsip));
        }
        return 0;
    }
}
