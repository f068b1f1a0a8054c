/*
 * Wraps Win32 calls for session and power actions and checks whether the process runs in the
 * Administrators role. It also reads or writes an application's entry under the Run key, for the
 * current user or for the whole machine. AddToStartup uses IsElevated to choose between those
 * keys. AddFirewallException defers to FirewallHelper.Instance for the firewall check and the
 * grant.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.Principal;

using Microsoft.Win32;

using NetFwTypeLib;

namespace SelbeRia.Helpers
{
    public class WinApiHelper
    {
        private int SW_SHOW = 5;

        #region DLL Section

        [DllImport("user32.dll")]
        public static extern int ExitWindowsEx(Int32 operationFlag, Int32 operationReason);

        [DllImport("Powrprof.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool SetSuspendState(bool hiberate, bool forceCritical, bool disableWakeEvent);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hwnd, int nCmdShow);

        [DllImport("user32.dll")]
        private static extern bool EnableWindow(IntPtr hwnd, bool enabled);

        #endregion

        public static readonly string RegistryRunPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run"; 

        public static void LogOff()
        {
            // Flag 0 is EWX_LOGOFF; ForcedLogOff passes 4 (EWX_FORCE), which ends the session
            // without letting applications hold it up.
            ExitWindowsEx(0, 0);
        }

        public static void ForcedLogOff()
        {
            ExitWindowsEx(4, 0);
        }

        public static void ShutDown()
        {
            // 1 is EWX_SHUTDOWN and Restart's 2 is EWX_REBOOT; the returned status is discarded.
            ExitWindowsEx(1, 0);
        }

        public static bool AbortShutDown()
        {
            return false;
        }

        public static void Restart()
        {
            ExitWindowsEx(2, 0);
        }

        // 休眠
        public static void Hibernate()
        {
            // A first argument of true selects hibernation; StandBy passes false for sleep, with
            // the same force and wake-event flags.
            SetSuspendState(true, true, true);
        }

        // 睡眠
        public static void StandBy()
        {
            SetSuspendState(false, true, true);
        }

        public static bool IsElevated()
        {
            var isAdministrator = false;

            try
            {
                var windowsIdentity = WindowsIdentity.GetCurrent();
                var principal = new WindowsPrincipal(windowsIdentity);
                // Under UAC a filtered token does not report the Administrators role, so this is
                // true only for an elevated process. Any failure reads as not elevated.
                isAdministrator = principal.IsInRole(WindowsBuiltInRole.Administrator);
            } catch (Exception) {
                isAdministrator = false;
            }

            return isAdministrator;
        }

        public static bool IsAppOnUserStartup(string appName)
        {
            using (var regKey = Registry.CurrentUser.OpenSubKey(RegistryRunPath, false)) // true表示可写
            {
                // A missing value comes back null, Convert.ToString turns it into an empty string,
                // and the app counts as absent; a blank value is treated the same way.
                if (string.IsNullOrWhiteSpace(Convert.ToString(regKey.GetValue(appName))))
                    return false;

                return true;
            }
        }

        public static bool IsAppOnMachineStartup(string appName)
        {
            using (var regKey = Registry.LocalMachine.OpenSubKey(RegistryRunPath, false)) // true表示可写
            {
                if (string.IsNullOrWhiteSpace(Convert.ToString(regKey.GetValue(appName))))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// user表示对当前登录用户有效，machine表示对所有用户有效
        /// </summary>
        /// <param name="userOnly"></param>
        /// <param name="appName"></param>
        /// <param name="appPath"></param>
        public static void AddToStartup(string appName, string appPath, bool userOnly = true)
        {
            var elev = IsElevated();
            // Opened writable only when elevated; otherwise it is read-only, and the branch below
            // never writes to it.
            var machineRegKey = Registry.LocalMachine.OpenSubKey(RegistryRunPath, elev); // true表示可写
            var userRegKey = Registry.CurrentUser.OpenSubKey(RegistryRunPath, true);

            try
            {
                if (elev && !userOnly)
                {
                    // The quotes keep a path with spaces as one command, e.g. C:\Program
                    // Files\A\a.exe is stored as "C:\Program Files\A\a.exe". Deleting the user
                    // entry, with no error if it is absent, keeps the app from being registered
                    // twice.
                    machineRegKey.SetValue(appName, @"""" + appPath + @"""");
                    userRegKey.DeleteValue(appName, false);
                }
                else
                {
                    // Also reached when machine-wide startup was asked for without elevation, so
                    // that request falls back to the current user.
                    userRegKey.SetValue(appName, @"""" + appPath + @"""");
                }
            }
            catch (Exception exp)
            {
                Debug.WriteLine(exp);
            }
            finally
            {
                machineRegKey?.Close();
                userRegKey?.Close();
            }
        }

        /// <summary>
        /// 为指定应用程序增加防火墙例外
        /// </summary>
        /// <param name="appPath"></param>
        /// <param name="appName"></param>
        public static bool AddFirewallException(string appPath, string appName)
        {
            var fwHelper = FirewallHelper.Instance;

            // A disabled firewall needs no exception, so the method reports success without adding
            // one.
            if (fwHelper.IsFirewallEnabled)
            {
                try
                {
                    // An existing authorization also counts as success. Any exception from the
                    // check or the grant returns false.
                    if (fwHelper.HasAuthorization(appPath))
                    {
                        return true;
                    }

                    fwHelper.GrantAuthorization(appPath, appName);
                } 
                catch (Exception)
                {
                    return false;
                }
            }

            return true;
        }

    }
}
