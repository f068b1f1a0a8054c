using System;
using System.IO;
using System.Linq;
using System.Reflection;

using Microsoft.Win32;

using SelbeRia.Extensions;
using SelbeRia.Helpers;

namespace SelbeRia.Example
{
    /// <summary>
    /// Shows what SelbeRia does without Windows, on the folder given as argument.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.WriteLine("Usage: mono Example.exe <folder>");
                return 1;
            }

            var folder = args[0];
            var appPath = Assembly.GetEntryAssembly().Location;

            var written = FileHelper.WriteToFile(Path.Combine(folder, "selberia.txt"), "Written by SelbeRia");
            Console.WriteLine($"WriteToFile: \"{written}\"");

            var folderData = FileHelper.GetFolderData(folder).Select(info => $"{(info.FileType == "" ? "(none)" : info.FileType)}: {info.Count}");
            Console.Write(BaseExtensions.ToString(folderData));

            // 20 entries fill LogWriter's queue, so they are flushed before the program ends.
            for (var i = 1; i <= 20; i++)
            {
                LogWriter.Instance.WriteToLog($"Entry {i}");
            }
            Console.WriteLine("Log: " + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DateTime.Now.ToString("yyyy-MM-dd") + "_log.txt"));

            Console.WriteLine($"IsElevated: {WinApiHelper.IsElevated()}");
            // Windows always has the Run key; Mono's registry starts without it.
            Registry.CurrentUser.CreateSubKey(WinApiHelper.RegistryRunPath).Close();
            WinApiHelper.AddToStartup("SelbeRia.Example", appPath);
            Console.WriteLine($"IsAppOnUserStartup: {WinApiHelper.IsAppOnUserStartup("SelbeRia.Example")}");

            Console.WriteLine($"AddFirewallException: {WinApiHelper.AddFirewallException(appPath, "SelbeRia.Example")}");

            return 0;
        }
    }
}
