/*
 * Builds the shell for a login and checks that its navigation bar holds the workspace items in a
 * fixed order.
 */
using System.Linq;
using Xunit;

namespace MOM.Tests
{
    public class ShellTests
    {
        [Fact]
        public void TheStartBuildsTheShellWithTheWorkspaceItems()
        {
            // Shared.Tools is made directly rather than through UI.Session, so no dialog-answering
            // timer runs here.
            Shared.Tools oTools = new Shared.Tools("JSMITH");
            using (frmShell oShell = new frmShell(ref oTools))
            {
                string[] asNames = oShell.navBar.Items.Cast<DevExpress.XtraNavBar.NavBarItem>().Select(o => o.Name).ToArray();
                Assert.Equal(new[] { "nbiMOMShowDetails", "nbiAIShowDetails", "nbiAIClose", "nbiUpdateActionTakenWS", "nbiHoldWS", "nbiExpandallMom", "nbiCollapseMom" }, asNames);
            }
        }
    }
}
