/*
 * Tests SMTPClient without a socket. Mail stands in for the form: it supplies fixed field values
 * and records every command sent. Feed passes reply chunks to ProcessMessage in order. The tests
 * cover the EHLO-to-HELO fallback, the choice of AUTH mechanism, replies split across or packed
 * into chunks, and header quoting when MIME is off.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Xunit;
using State = SMTP_TestTool.SMTPClient.SMTPState;

namespace SMTP_TestTool.Tests {
  /// <summary>
  /// The rules of SMTPClient, fed with server replies as they come off the socket.
  /// </summary>
  public class SMTPClientTests {
    class Mail : EMailClient {
      public string AccountName { get { return "user"; } }
      public string Password { get { return "sécret"; } }
      public string To { get { return "to@example.com"; } }
      public string Authentication { get { return "me@example.com"; } }
      public string From { get; set; }
      public string CC { get { return ""; } }
      public string Subject { get { return "Hello"; } }
      public string Body { get { return "Body"; } }
      public List<string> Sent = new List<string>();
      public void Send(string msg) { Sent.Add(msg); }
      public void Log(string msg) { }
      public string Last { get { return Sent[Sent.Count - 1]; } }
    }

    /// <summary>
    /// Returns the state after the last chunk, or Idle when no chunk is given.
    /// </summary>
    static State Feed(SMTPClient smtp, params string[] chunks) {
      State state = State.Idle;
      foreach (string chunk in chunks) state = smtp.ProcessMessage(chunk);
      return state;
    }

    [Fact]
    public void ARefusedEhloFallsBackToHeloUnlessAuthenticationWasAsked() {
      Mail mail = new Mail();
      SMTPClient smtp = new SMTPClient(mail, SMTPClient.Options.None);
      // 502 refuses EHLO; with no authentication requested, the client retries with HELO.
      Feed(smtp, "220 hi\r\n", "502 no\r\n");
      Assert.Equal("HELO me@example.com\r\n", mail.Last);
      Feed(smtp, "250 ok\r\n");
      Assert.Equal("MAIL FROM:<me@example.com>\r\n", mail.Last);

      smtp = new SMTPClient(new Mail(), SMTPClient.Options.Authentication);
      // With authentication requested, a refused EHLO fails instead, because HELO cannot offer
      // AUTH.
      Assert.Equal(State.Failed, Feed(smtp, "220 hi\r\n", "500 no\r\n"));
      Assert.Equal("Authentication is not supported!", smtp.LastError);
    }

    [Fact]
    public void PlainIsUsedWhenLoginIsNotOfferedAndRepliesAreJoinedAcrossChunks() {
      Mail mail = new Mail();
      SMTPClient smtp = new SMTPClient(mail, SMTPClient.Options.Authentication);
      // The EHLO reply is cut in the middle of AUTH, and its last line, the one without a hyphen,
      // has not arrived yet.
      Feed(smtp, "220 hi\r\n", "250-host\r\n250-AU");
      // Only the EHLO has been sent, because nothing is sent until the multi-line reply is
      // complete.
      Assert.Single(mail.Sent);
      Feed(smtp, "TH PLAIN CRAM-MD5\r\n250 8BITMIME\r\n");
      // LOGIN is not offered, so PLAIN is chosen over CRAM-MD5.
      Assert.Equal("AUTH PLAIN\r\n", mail.Last);
      Feed(smtp, "334 \r\n");
      // PLAIN sends an empty authorization identity, then user and password, each preceded by NUL,
      // as UTF-8, so é takes two bytes.
      Assert.Equal(Convert.ToBase64String(Encoding.UTF8.GetBytes("\0user\0sécret")) + "\r\n", mail.Last);
      Feed(smtp, "235 ok\r\n");
      Assert.Equal("MAIL FROM:<me@example.com>\r\n", mail.Last);
    }

    [Fact]
    public void AuthenticationTheServerCannotDoFails() {
      SMTPClient smtp = new SMTPClient(new Mail(), SMTPClient.Options.Authentication);
      // One chunk holds the greeting and the whole EHLO reply, and CRAM-MD5 alone is not a
      // mechanism the client accepts.
      Assert.Equal(State.Failed, Feed(smtp, "220 hi\r\n250-host\r\n250 AUTH CRAM-MD5\r\n"));
      Assert.Equal("Unsupported authentication methods ! (250 AUTH CRAM-MD5)", smtp.LastError);

      smtp = new SMTPClient(new Mail(), SMTPClient.Options.Authentication);
      // The EHLO reply has no AUTH line at all.
      Assert.Equal(State.Failed, Feed(smtp, "220 hi\r\n250 host\r\n"));
      Assert.Equal("ESMTP server doesn't support an authentication !", smtp.LastError);
    }

    [Fact]
    public void AGreetingOtherThan220Fails() {
      SMTPClient smtp = new SMTPClient(new Mail(), SMTPClient.Options.None);
      Assert.Equal(State.Failed, Feed(smtp, "554 go away\r\n"));
      Assert.Equal("554 go away", smtp.LastError);
    }

    /// <summary>Runs a session without MIME up to the 354 reply to DATA.</summary>
    static SMTPClient UpToData(Mail mail) {
      SMTPClient smtp = new SMTPClient(mail, SMTPClient.Options.None);
      // The replies answer the greeting, EHLO, MAIL FROM and RCPT TO in turn. CC is empty, so a
      // single RCPT comes before DATA.
      Feed(smtp, "220 hi\r\n", "250 host\r\n", "250 ok\r\n", "250 ok\r\n");
      Assert.Equal("DATA\r\n", mail.Last);
      return smtp;
    }

    [Fact]
    public void WithoutMimeTheFromNameIsQuotedAndQuitMustBeAnsweredWith221() {
      Mail mail = new Mail { From = "Jo \"Q\" D\\oe" };
      SMTPClient smtp = UpToData(mail);
      Feed(smtp, "354 go\r\n");
      // Quotes and backslashes in the display name are each escaped with a backslash: Jo "Q" D\oe
      // becomes "Jo \"Q\" D\\oe".
      Assert.Contains("\r\nFROM: \"Jo \\\"Q\\\" D\\\\oe\" <me@example.com>\r\n", mail.Last);
      Feed(smtp, "250 queued\r\n");
      Assert.Equal("QUIT\r\n", mail.Last);
      // A QUIT answered with anything but 221 fails, with the reply minus its CRLF as the error.
      Assert.Equal(State.Failed, Feed(smtp, "250 bye\r\n"));
      Assert.Equal("250 bye", smtp.LastError);
    }

    [Fact]
    public void WithoutMimeAFromNameBeyondLatin1IsRefused() {
      // Ω is outside Latin-1, so it cannot be written as a quoted name without MIME.
      Mail mail = new Mail { From = "Ωmega" };
      SMTPClient smtp = UpToData(mail);
      Assert.Equal(State.Failed, Feed(smtp, "354 go\r\n"));
      Assert.Equal("Unsupported characters: Ωmega", smtp.LastError);
    }
  }
}
