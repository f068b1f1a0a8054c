/*
 * Tests WinApiHelper's power, elevation and startup methods. Setting SELBERIA_WINAPI_LOG to a file
 * makes each power call write a line naming ExitWindowsEx or SetSuspendState and its arguments.
 * The startup test writes to the Run keys of both registry roots and removes its value from both
 * when it ends.
 */
using System;
using System.IO;
using Microsoft.Win32;
using SelbeRia.Helpers;
using Xunit;

namespace SelbeRia.Tests
{
    public class WinApiHelperTests
    {
        [Fact]
        public void PowerMethods_ReachExitWindowsExAndSetSuspendState()
        {
            var log = Path.GetTempFileName();
            // The variable is read by the power calls, so it must be set before the first of them.
            Environment.SetEnvironmentVariable("SELBERIA_WINAPI_LOG", log);
            try
            {
                WinApiHelper.LogOff();
                WinApiHelper.ForcedLogOff();
                WinApiHelper.ShutDown();
                WinApiHelper.Restart();
                WinApiHelper.Hibernate();
                WinApiHelper.StandBy();

                // Read in call order: LogOff, ForcedLogOff, ShutDown and Restart map to the four
                // ExitWindowsEx lines, and Hibernate and StandBy to the two SetSuspendState lines.
                Assert.Equal(new[] {
                    "ExitWindowsEx 0 0", "ExitWindowsEx 4 0", "ExitWindowsEx 1 0", "ExitWindowsEx 2 0",
                    "SetSuspendState 1 1 1", "SetSuspendState 0 1 1" }, File.ReadAllLines(log));
            }
            finally
            {
                // Setting the variable to null removes it, so later calls are not logged.
                Environment.SetEnvironmentVariable("SELBERIA_WINAPI_LOG", null);
                File.Delete(log);
            }
        }

        [Fact]
        public void IsElevated_TrueForRoot()
        {
            Assert.Equal(Environment.UserName == "root", WinApiHelper.IsElevated());
        }

        [Fact]
        public void AddToStartup_UserEntry_ThenMachineEntryWhenElevated()
        {
            // Windows always has the Run keys; Mono's registry starts without them. Under Mono a
            // key handle goes stale once another handle on the key is closed, so each use opens it.
            Registry.CurrentUser.CreateSubKey(WinApiHelper.RegistryRunPath).Close();
            Registry.LocalMachine.CreateSubKey(WinApiHelper.RegistryRunPath).Close();
            var userKey = @"HKEY_CURRENT_USER\" + WinApiHelper.RegistryRunPath;
            const string app = "SelbeRiaTest";
            try
            {
                WinApiHelper.AddToStartup(app, "/opt/Selbe Ria/app.exe");
                // The stored value is the path in double quotes, which keeps the space in it as
                // one path.
                Assert.Equal("\"/opt/Selbe Ria/app.exe\"", Registry.GetValue(userKey, app, null));
                Assert.True(WinApiHelper.IsAppOnUserStartup(app));

                // Passing false writes the machine entry and also leaves no user entry, as the
                // next two checks show.
                WinApiHelper.AddToStartup(app, "/opt/Selbe Ria/app.exe", false);
                Assert.True(WinApiHelper.IsAppOnMachineStartup(app));
                Assert.False(WinApiHelper.IsAppOnUserStartup(app));

                // A value that is only blank does not count as a startup entry.
                Registry.SetValue(userKey, app, " ");
                Assert.False(WinApiHelper.IsAppOnUserStartup(app));
            }
            finally
            {
                foreach (var root in new[] { Registry.CurrentUser, Registry.LocalMachine })
                {
                    using (var key = root.OpenSubKey(WinApiHelper.RegistryRunPath, true))
                    {
                        // With false, DeleteValue does not throw when the value is missing, so
                        // cleanup works whichever entries remain.
                        key.DeleteValue(app, false);
                    }
                }
            }
        }
    }
}
