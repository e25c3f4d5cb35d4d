/*
 * Tests that Send reports bad settings and that the button works again afterwards. The first test
 * expects a single "Ilegal Address Setting" box and a single "Connection Failed!" log line. The
 * second test expects a refused connection to be reported from the connect callback, leaving the
 * status at Idle.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// The mistakes Send checks for: the box, the log, and Send usable again.
  /// </summary>
  public class MistakeTests {
    [Theory]
    [InlineData("no.such.host.invalid", "25")]
    [InlineData("127.0.0.1", "smtp")]
    public void AnAddressThatDoesNotResolveOrAPortThatIsNotANumberIsReportedOnce(string host, string port) {
      using (Main main = UI.NewMain()) {
        UI.Get<TextBox>(main, "txtRemoteHost").Text = host;
        UI.Get<TextBox>(main, "txtRemotePort").Text = port;
        UI.Click(main, "cmdSend");
        Assert.Equal("Ilegal Address Setting", UI.Seen.Last());
        // The condition is always false, so this pumps for the full second to catch any late
        // second report.
        UI.Pump(() => false, 1000);
        Assert.Single(Regex.Matches(UI.Get<TextBox>(main, "txtDisplay").Text, "Connection Failed!"));
        Assert.True(UI.Get<Button>(main, "cmdSend").Enabled);
      }
    }

    [Fact]
    public void ARefusedConnectionIsReportedAndSendWorksAgain() {
      using (Main main = UI.NewMain()) {
        UI.Get<TextBox>(main, "txtRemoteHost").Text = "127.0.0.1";
        // Nothing listens on a port that FreePort has just released, so the connection is refused.
        UI.Get<TextBox>(main, "txtRemotePort").Text = Server.FreePort().ToString();
        Button send = UI.Get<Button>(main, "cmdSend");
        send.PerformClick();
        // Two entries: the About box at startup, then the error box.
        Assert.True(UI.Pump(() => UI.Seen.Count == 2 && send.Enabled));
        Assert.Equal("Client Connect Callback Error!", UI.Seen[1]);
        Assert.Equal("Idle", UI.Get<StatusStrip>(main, "sbrStatus").Items["tsslStatus"].Text);
      }
    }
  }
}
