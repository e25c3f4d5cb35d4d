/*
 * Tests startup: the About box first, with Main's caption and the icon-sized picture. It checks
 * the shared menu background, the custom group-box frames, the Idle status and a clock that keeps
 * ticking. It also checks that the global exception handler shows an error box.
 */
using System.Drawing;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using SCT_Tools;
using Xunit;

namespace SMTP_TestTool.Tests {
  public class StartTests {
    [Fact]
    public void AboutShowsFirstThenTheMainWindowWithItsMenuBoxesStatusAndClock() {
      using (Main main = UI.NewMain()) {
        Assert.Equal(new[] { "About SMTP Test Tool" }, UI.Seen);
        About about = UI.Get<About>(main, "aboutDlg");
        Assert.Contains(about.Controls.OfType<Label>(), l => l.Text == main.Text);
        Image picture = about.Controls.OfType<PictureBox>().Single().Image;
        // The picture has the same size as the main icon resource.
        Assert.Equal(Properties.Resources.MainIcon.Size, picture.Size);

        Assert.Same(CustMenu.MenuBackground, UI.Get<MenuStrip>(main, "menuStrip1").BackgroundImage);
        foreach (string name in new[] { "fraSMTPServer", "fraAuthentication", "fraMain", "fraDisplay" }) {
          GroupBox box = UI.Get<GroupBox>(main, name);
          using (Bitmap shot = new Bitmap(box.Width, box.Height)) {
            box.DrawToBitmap(shot, new Rectangle(Point.Empty, box.Size));
            // The frame drawn by CustGroupBox.Paint, not the stock one.
            Assert.Equal(SystemColors.ActiveCaption.ToArgb(), shot.GetPixel(0, box.Height / 2).ToArgb());
          }
        }

        StatusStrip status = UI.Get<StatusStrip>(main, "sbrStatus");
        Assert.Equal("Idle", status.Items["tsslStatus"].Text);
        ToolStripItem clock = status.Items["tsslTime"];
        // Waits for the clock to show hh:mm:ss followed by a comma.
        Assert.True(UI.Pump(() => Regex.IsMatch(clock.Text, @"^\d\d:\d\d:\d\d, ")));
        string first = clock.Text;
        // The clock text must change within 2.5 seconds.
        Assert.True(UI.Pump(() => clock.Text != first, 2500));
      }
    }

    [Fact]
    public void AnUncaughtExceptionIsReportedToTheUser() {
      using (Main main = UI.NewMain()) {
        // The handler is called directly, and its message box is answered by the NewMain timer
        // like any other modal form.
        EVRIVIK_Tools.Globals.UEHandler(null, new System.UnhandledExceptionEventArgs(new System.Exception("boom"), true));
        Assert.Equal("Unhandled Exception", UI.Seen.Last());
      }
    }
  }
}
