// Stand-in for the Windows Firewall COM server (HNetCfg.FwMgr, HNetCfg.FwAuthorizedApplication),
// which only Windows has. CreateObject finds these classes by their ProgId in the program's folder.
// The profile is kept in memory for the whole process, as Windows keeps it for the whole machine.
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using NetFwTypeLib;

namespace WindowsFirewall
{
    [ProgId("HNetCfg.FwMgr")]
    public class FwMgr : INetFwMgr
    {
        private static readonly FwPolicy policy = new FwPolicy();

        public INetFwPolicy LocalPolicy => policy;
    }

    public class FwPolicy : INetFwPolicy
    {
        public INetFwProfile CurrentProfile { get; } = new FwProfile();
    }

    public class FwProfile : INetFwProfile
    {
        public int Type { get; } = 1;

        public bool FirewallEnabled { get; set; } = true;

        public bool ExceptionsNotAllowed { get; set; }

        public bool NotificationsDisabled { get; set; }

        public bool UnicastResponsesToMulticastBroadcastDisabled { get; set; }

        // Settings that no caller reads; the stand-in has none.
        public object RemoteAdminSettings => null;

        public object IcmpSettings => null;

        public object GloballyOpenPorts => null;

        public object Services => null;

        public INetFwAuthorizedApplications AuthorizedApplications { get; } = new FwAuthorizedApplications();
    }

    public class FwAuthorizedApplications : INetFwAuthorizedApplications
    {
        private readonly List<INetFwAuthorizedApplication> apps = new List<INetFwAuthorizedApplication>();

        public int Count => apps.Count;

        public void Add(INetFwAuthorizedApplication app)
        {
            apps.Add(app);
        }

        public void Remove(string imageFileName)
        {
            apps.RemoveAll(app => app.ProcessImageFileName == imageFileName);
        }

        public INetFwAuthorizedApplication Item(string imageFileName)
        {
            return apps.Find(app => app.ProcessImageFileName == imageFileName);
        }

        public IEnumerator GetEnumerator()
        {
            return apps.GetEnumerator();
        }
    }

    [ProgId("HNetCfg.FwAuthorizedApplication")]
    public class FwAuthorizedApplication : INetFwAuthorizedApplication
    {
        public string Name { get; set; }

        public string ProcessImageFileName { get; set; }
    }
}
