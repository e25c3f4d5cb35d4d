/*
 * Tests whole sessions against a local SMTP server process. Send fills the form, clicks Send, and
 * pumps messages until the button is enabled again. It returns what the server printed and the
 * transaction log. The last test sets up Main's socket and buffer itself and calls the receive
 * callback directly.
 */
using System;
using System.Globalization;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SMTP_TestTool.Tests {
  public class SendTests {
    /// <summary>Fills Main's fields, clicks Send and waits for the session to end.</summary>
    static string Send(bool authentication, string password, out string log) {
      using (Server server = new Server())
      using (Main main = UI.NewMain()) {
        // Pairs of field name and value. The body has lines starting with a dot, which SMTP needs
        // doubled so that a lone "." does not end DATA.
        string[] fields = { "txtRemoteHost", "127.0.0.1", "txtRemotePort", server.Port.ToString(),
          "txtAccountName", "user", "txtPassword", password, "txtTo", "to@example.com",
          "txtAuthentication", "me@example.com", "txtFrom", "Jöhn Q._Doe", "txtCC", "cc@example.com",
          "txtSubject", "Hello", "txtBody", "Body line\r\n.\r\n.Dot" };
        for (int i = 0; i < fields.Length; i += 2) UI.Get<TextBox>(main, fields[i]).Text = fields[i + 1];
        UI.Get<CheckBox>(main, "chbUse_Authentication").Checked = authentication;

        Button send = UI.Get<Button>(main, "cmdSend");
        send.PerformClick();
        // The button stays disabled while a session runs, so enabled again means the session has
        // ended.
        Assert.False(send.Enabled);
        Assert.True(UI.Pump(() => send.Enabled));
        Assert.Equal("Idle", UI.Get<StatusStrip>(main, "sbrStatus").Items["tsslStatus"].Text);
        log = UI.Get<TextBox>(main, "txtDisplay").Text;
        // Stop closes the server's input and returns its whole output.
        return server.Stop();
      }
    }

    [Fact]
    public void SendDeliversTheMailAndLogsTheDialogue() {
      string log;
      string mail = Send(false, "", out log);
      Assert.Contains("me@example.com -> to@example.com cc@example.com", mail);
      // Q-encoding: ö becomes its UTF-8 bytes =C3=B6, the space becomes _, and "." and "_" are
      // hex-escaped. The body arrives unchanged, dots included.
      Assert.Contains("FROM: =?utf-8?q?J=C3=B6hn_Q=2E=5FDoe?= <me@example.com>\r\nTO: <to@example.com>\r\n" +
          "CC: <cc@example.com>\r\nSUBJECT: Hello\r\n\r\nBody line\r\n.\r\n.Dot\r\n", mail);
      // "R" is the RFC 1123 pattern with GMT. Since UI sets the zone to New York, local time
      // labelled as GMT would fall hours outside this range.
      DateTime date = DateTime.ParseExact(Regex.Match(mail, "DATE: (.*)\r\n").Groups[1].Value, "R", CultureInfo.InvariantCulture);
      Assert.InRange(date, DateTime.UtcNow.AddMinutes(-1), DateTime.UtcNow.AddMinutes(1));
      // Cc is the last recipient, and QUIT must be answered with 221.
      Assert.Matches("(?s)^220 .*EHLO me@example.com\r\n250-.*MAIL FROM:<me@example.com>.*RCPT TO:<cc@example.com>.*DATA.*QUIT\r\n221 ", log);
    }

    [Fact]
    public void SendSignsInWithAuthLogin() {
      string log;
      Assert.Contains("me@example.com -> to@example.com cc@example.com", Send(true, "sécret", out log));
      Assert.Contains("AUTH LOGIN\r\n334 VXNlcm5hbWU6\r\n", log);
      Assert.Contains("235 ", log);
    }

    [Fact]
    public void AServerErrorIsLoggedAndNoMailIsSent() {
      string log;
      // The server refuses a password other than the one in the first tests, so it receives no
      // mail and Stop returns an empty string.
      Assert.Equal("", Send(true, "wrong", out log));
      Assert.Contains("\r\nERROR: AUTH LOGIN failed ! (535 ", log);
    }

    [Fact]
    public void TheReceiveCallbackEndsTheReceiveItIsGiven() {
      using (Server server = new Server())
      using (Main main = UI.NewMain()) {
        Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        socket.Connect(IPAddress.Loopback, server.Port);
        UI.Set(main, "smtpClient", socket);
        UI.Set(main, "smtp", new SMTPClient(main, SMTPClient.Options.None));
        // The callback can run before BeginReceive returns and the field is assigned.
        UI.Set(main, "asyncRR", null);
        // There is no callback, so the test calls CliReceiveCallback itself, with main as the
        // state it expects.
        IAsyncResult ar = socket.BeginReceive(UI.Get<byte[]>(main, "recvBuff"), 0, 1024, SocketFlags.None, null, main);
        // Waits up to five seconds for the server's greeting.
        Assert.True(ar.AsyncWaitHandle.WaitOne(5000));
        Main.CliReceiveCallback(ar);
        // Handling the greeting sends EHLO, and the command is logged.
        Assert.Contains("EHLO ", UI.Get<TextBox>(main, "txtDisplay").Text);
      }
    }
  }
}
