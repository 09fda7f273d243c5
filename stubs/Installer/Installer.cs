// Stand-in for the program's installer, which is not part of this source. Like a fresh install it
// makes the install folder and records it in HKLM\Software\KidSafeBrowser (installLoc), and it
// starts the trial count (rval 0) only where there is none yet: it never resets the count.
// Usage: mono Installer.exe <install folder>   (the folder's name must contain "Browser")
using System;
using System.IO;
using Microsoft.Win32;

namespace Installer
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Installer.exe <install folder>");
                return 2;
            }
            string folder = Path.GetFullPath(args[0]);
            Directory.CreateDirectory(folder);
            RegistryKey key = Registry.LocalMachine.CreateSubKey("Software\\KidSafeBrowser");
            key.SetValue("installLoc", folder);
            if (key.GetValue("rval") == null)
            {
                key.SetValue("rval", 0);
            }
            Console.WriteLine("installed in " + folder + ", trial uses so far: " + key.GetValue("rval"));
            return 0;
        }
    }
}
