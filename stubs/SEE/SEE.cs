// Stand-in for the CAD program that the launcher starts (SEE.exe). The real program is a host that
// is not on this machine. This one only records the command line that it was started with: it
// prints it and appends it as one line to SEE-started.txt beside itself.
using System;
using System.IO;

namespace SeeStub
{
    static class SEE
    {
        static void Main(string[] args)
        {
            string sLine = string.Join(" ", Array.ConvertAll(args, s => s.Contains(" ") || s == "" ? "\"" + s + "\"" : s));
            Console.WriteLine("SEE.exe started with: " + sLine);
            File.AppendAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "SEE-started.txt"), sLine + Environment.NewLine);
        }
    }
}
