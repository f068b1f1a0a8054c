/*
 * Checks WinApiHelper.AddFirewallException against FirewallHelper.Instance and the current profile
 * of a FwMgr. A path is authorized only once however often it is added. While the profile's
 * firewall is off, the call still reports success but authorizes nothing.
 */
using SelbeRia.Helpers;
using WindowsFirewall;
using Xunit;

namespace SelbeRia.Tests
{
    public class FirewallTests
    {
        [Fact]
        public void AddFirewallException_GrantsOnce_UnlessTheFirewallIsOff()
        {
            var profile = new FwMgr().LocalPolicy.CurrentProfile;
            var path = "/opt/granted/app.exe";

            Assert.False(FirewallHelper.Instance.HasAuthorization(path));
            Assert.True(WinApiHelper.AddFirewallException(path, "App"));
            Assert.True(WinApiHelper.AddFirewallException(path, "App"));
            Assert.True(FirewallHelper.Instance.HasAuthorization(path));
            Assert.Single(profile.AuthorizedApplications);

            profile.FirewallEnabled = false;
            try
            {
                Assert.True(WinApiHelper.AddFirewallException("/opt/other/app.exe", "Other"));
                Assert.False(FirewallHelper.Instance.HasAuthorization("/opt/other/app.exe"));
            }
            finally
            {
                // Turning the firewall back on in finally keeps later tests from seeing it off.
                profile.FirewallEnabled = true;
            }
        }
    }
}
