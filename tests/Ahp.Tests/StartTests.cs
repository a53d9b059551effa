using System.Windows.Forms;
using AhpApp;
using Xunit;

namespace Ahp.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowOpensWithItsMenu()
        {
            using (MainForm form = new MainForm(Program.DecideLicenseType()))
            {
                form.Show();
                Application.DoEvents();
                Assert.True(form.Visible);
                Assert.NotEmpty(form.MainMenuStrip.Items);
            }
        }
    }
}
