// Stand-in for the Windows registry editor as the launcher calls it: regedit.exe /s "file.reg".
// It imports the keys and the string values of the .reg file into the registry that Mono keeps;
// values of other kinds and deletions are passed over.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace SeeStub
{
    static class RegEdit
    {
        static readonly Dictionary<string, RegistryKey> roots = new Dictionary<string, RegistryKey>(StringComparer.OrdinalIgnoreCase)
        {
            { "HKEY_CURRENT_USER", Registry.CurrentUser },
            { "HKEY_LOCAL_MACHINE", Registry.LocalMachine },
            { "HKEY_CLASSES_ROOT", Registry.ClassesRoot },
            { "HKEY_USERS", Registry.Users }
        };
        static readonly Regex rxValue = new Regex(@"^(@|""((?:[^""\\]|\\.)*)"")\s*=\s*""((?:[^""\\]|\\.)*)""$");

        static int Main(string[] args)
        {
            if (args.Length == 0)
            {
                Console.Error.WriteLine("usage: regedit.exe /s file.reg");
                return 1;
            }
            RegistryKey rk = null;
            foreach (string sLine in File.ReadAllLines(args[args.Length - 1]))
            {
                string s = sLine.Trim();
                Match m;
                if (s.StartsWith("[") && s.EndsWith("]"))
                {
                    string sKey = s.Substring(1, s.Length - 2).Trim('\\');
                    int i = sKey.IndexOf('\\');
                    RegistryKey root;
                    rk = !sKey.StartsWith("-") && roots.TryGetValue(i < 0 ? sKey : sKey.Substring(0, i), out root)
                        ? (i < 0 ? root : root.CreateSubKey(sKey.Substring(i + 1))) : null;
                }
                else if (rk != null && (m = rxValue.Match(s)).Success)
                {
                    rk.SetValue(m.Groups[1].Value == "@" ? "" : Unescape(m.Groups[2].Value), Unescape(m.Groups[3].Value));
                }
            }
            return 0;
        }

        static string Unescape(string s)
        {
            return Regex.Replace(s, @"\\(.)", "$1");
        }
    }
}
