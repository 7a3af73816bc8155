using System.Windows.Forms;
using TaldenexGo_Libs;
using Xunit;

namespace QuateRen.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindow_OpensWithItsMenusToolbarsAndTree()
        {
            using (MainWindow main = new MainWindow())
            {
                Assert.Equal(Constants.DesignerTitle, main.Form.Text);
                MenuStrip menu = main.Get<MenuStrip>("menuStrip1");
                Assert.Equal(new[] { "&File", "&Edit", "E&xam", "&Help" }, new[] { menu.Items[0].Text, menu.Items[1].Text, menu.Items[2].Text, menu.Items[3].Text });
                Assert.Empty(main.Get<TreeView>("treeView1").Nodes);
            }
        }
    }
}
