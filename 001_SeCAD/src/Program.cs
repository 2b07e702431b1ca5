/*
 * Dispatches one command-line command to the matching Specials method and passes the remaining
 * arguments on as text. Each command is accepted only with its exact argument count, and any other
 * input, including none, prints the usage lines.
 */
using System;

namespace SeCAD
{
    /// <summary>
    /// Runs one typed command, one for each job of Specials.
    /// </summary>
    static class Program
    {
        static readonly string[] usage =
        {
            "save <PartNumber> <Group> <Description> <X> <Y> <Cost> <Time> <Margin> <Weight>",
            "update <PartNumber> <Group> <Description> <X> <Y> <Cost> <Time> <Margin> <Weight>",
            "check",
            "migrate <fromDb> <toDb>",
            "updateall"
        };

        [STAThread]
        static void Main(string[] args)
        {
            Specials s = new Specials();
            // No arguments gives the empty command, which matches no branch and so prints the
            // usage.
            string sCommand = args.Length > 0 ? args[0] : "";
            // Ten counts the command name plus the nine values.
            if (sCommand == "save" && args.Length == 10)
                s.SaveSpecial(args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9]);
            else if (sCommand == "update" && args.Length == 10)
                s.UpdateSpecial(args[1], args[2], args[3], args[4], args[5], args[6], args[7], args[8], args[9]);
            else if (sCommand == "check" && args.Length == 1)
                s.CheckSpecials();
            else if (sCommand == "migrate" && args.Length == 3)
                s.MigrateSpecials(args[1], args[2]);
            else if (sCommand == "updateall" && args.Length == 1)
                s.UpdateAllSpecials();
            else
                Console.WriteLine(string.Join(Environment.NewLine, usage));
        }
    }
}
