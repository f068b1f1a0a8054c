using System;

using Microsoft.VisualBasic;

using NetFwTypeLib;

namespace SelbeRia.Helpers
{
    /// <summary>
    /// Authorized applications of the Windows Firewall, through the COM class HNetCfg.FwMgr.
    /// </summary>
    public class FirewallHelper
    {
        private static FirewallHelper instance = null;
        private readonly INetFwMgr fwMgr;

        private FirewallHelper()
        {
            fwMgr = (INetFwMgr)Interaction.CreateObject("HNetCfg.FwMgr");
        }

        /// <summary>
        /// The instance is created lazily, with the firewall manager.
        /// </summary>
        public static FirewallHelper Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FirewallHelper();
                }
                return instance;
            }
        }

        public bool IsFirewallEnabled => fwMgr.LocalPolicy.CurrentProfile.FirewallEnabled;

        /// <summary>
        /// True when an authorized application has appPath as its image file name.
        /// </summary>
        public bool HasAuthorization(string appPath)
        {
            foreach (INetFwAuthorizedApplication app in fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications)
            {
                if (string.Equals(app.ProcessImageFileName, appPath, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds appPath under appName to the authorized applications of the current profile.
        /// </summary>
        public void GrantAuthorization(string appPath, string appName)
        {
            var app = (INetFwAuthorizedApplication)Interaction.CreateObject("HNetCfg.FwAuthorizedApplication");
            app.Name = appName;
            app.ProcessImageFileName = appPath;
            fwMgr.LocalPolicy.CurrentProfile.AuthorizedApplications.Add(app);
        }
    }
}
