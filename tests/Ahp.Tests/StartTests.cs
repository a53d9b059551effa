using System.Windows.Forms;
using AhpApp;
using Xunit;

// Windows made on several test threads at once upset Mono's one window system (crashes, lost clicks).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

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
