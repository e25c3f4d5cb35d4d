using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// The mistakes Send checks for: the box, the log, and Send usable again.
  /// </summary>
  public class MistakeTests {
    [Fact]
    public void AnAddressThatDoesNotResolveIsReportedOnce() {
      using (Main main = UI.NewMain()) {
        UI.Get<TextBox>(main, "txtRemoteHost").Text = "no.such.host.invalid";
        UI.Click(main, "cmdSend");
        Assert.Equal("Ilegal Address Setting", UI.Seen.Last());
        UI.Pump(() => false, 1000);
        Assert.Single(Regex.Matches(UI.Get<TextBox>(main, "txtDisplay").Text, "Connection Failed!"));
        Assert.True(UI.Get<Button>(main, "cmdSend").Enabled);
      }
    }

    [Fact]
    public void ARefusedConnectionIsReportedAndSendWorksAgain() {
      using (Main main = UI.NewMain()) {
        UI.Get<TextBox>(main, "txtRemoteHost").Text = "127.0.0.1";
        UI.Get<TextBox>(main, "txtRemotePort").Text = Server.FreePort().ToString();
        Button send = UI.Get<Button>(main, "cmdSend");
        send.PerformClick();
        Assert.True(UI.Pump(() => UI.Seen.Count == 2 && send.Enabled));
        Assert.Equal("Client Connect Callback Error!", UI.Seen[1]);
        Assert.Equal("Idle", UI.Get<StatusStrip>(main, "sbrStatus").Items["tsslStatus"].Text);
      }
    }
  }
}
