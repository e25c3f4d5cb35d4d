/*
 * Drives the client side of an SMTP conversation as a state machine fed with raw server text. The
 * caller passes each chunk received from the server to ProcessMessage, which splits it into reply
 * lines and waits for the final line of each multi-line reply. It then answers through the
 * EMailClient's Send method in order: EHLO or HELO, optional AUTH LOGIN or AUTH PLAIN, MAIL FROM,
 * one or two RCPT TO, DATA with generated headers, and QUIT. The returned state reaches Sent after
 * the closing 221 reply, or Failed with LastError holding the reason.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace SMTP_TestTool {
  /// <summary>
  /// Supplies the message fields and the two outlets the client uses: Send receives every command
  /// and the message text, and Log receives each server line with its CRLF restored.
  /// </summary>
  public interface EMailClient {
    string AccountName { get; }
    string Password { get; }
    string To { get; }
    string Authentication { get; }
    string From { get; }
    string CC { get; }
    string Subject { get; }
    string Body { get; }

    void Send(string msg);
    void Log(string msg);
  }

  class SMTPClient {
    /// <summary>
    /// One server reply line split into a three-digit code, a continuation flag and the rest of the
    /// text; both constructors set Valid, so only a default value, as List.Find returns when
    /// nothing matches, reads false.
    /// </summary>
    protected struct MsgLine {
      /// <summary>
      /// Builds a line from parts; with the raw text left empty, Text falls back to the rebuilt
      /// Line.
      /// </summary>
      public MsgLine(int code, bool multiLine, string data) {
        this.text = "";
        this.code = code;
        this.multiLine = multiLine;
        this.data = data;
        this.valid = true;
      }

      /// <summary>
      /// Parses a raw line: "250-PIPELINING" gives code 250, MultiLine true and Data "PIPELINING",
      /// while "250 OK" gives MultiLine false; a line under four characters or without a numeric
      /// start keeps code 0 and empty data.
      /// </summary>
      public MsgLine(string line) {
        this.text = line;
        if ((line.Length >= 4) && int.TryParse(line.Substring(0, 3), out this.code)) {
          this.multiLine = (line[3] == '-');
          this.data = line.Substring(4);
        } else {
          this.code = 0;
          this.multiLine = false;
          this.data = "";
        }
        this.valid = true;
      }

      public string Text { get { return (this.text.Length > 0) ? this.text : this.Line; }}
      public int Code { get { return this.code; } }
      public bool MultiLine { get { return this.multiLine; } }
      public string Data { get { return this.data; } }
      public string Line { get { return string.Format("{0:D3}{1}{2}", this.code, (this.multiLine) ? '-' : ' ', this.data); } }
      public bool Valid { get { return this.valid; } }
      private string text;
      private int code;
      private bool multiLine;
      private string data;
      private bool valid;
    }

    public enum Options {
      None = 0,
      Authentication = 0x01,
    };

    /// <summary>
    /// Each state names the reply being waited for; Sent and Failed have no case in ProcessMessage,
    /// so later replies leave them unchanged.
    /// </summary>
    public enum SMTPState { Idle, SrvEhlo, SrvHelo, Login1, Plain1, Mail, Rcpt, Rcpt2, Data, Quit, Term, Sent, Failed };
    public enum AUTHtype { None, Login, Plain };

    protected const string CRLF = "\r\n";

    protected EMailClient email;
    protected Options options;

    /// <summary>
    /// True when the caller asked for authentication; a server then offering no usable AUTH method
    /// fails the session instead of mail being sent without it.
    /// </summary>
    protected bool smtpAuth;
    protected SMTPState smtpState;
    /// <summary>
    /// Holds received text after the last CRLF until the rest of that line arrives.
    /// </summary>
    protected string smtpBuff;
    protected bool extendedSMTP;
    private string[] authMethods;
    private AUTHtype auth;
    protected string lastError;
    private bool mime;

    /// <summary>
    /// Lines of the reply being collected; index 0 is the first line, whose code decides the
    /// transition.
    /// </summary>
    protected List<MsgLine> lines = new List<MsgLine>();

    /// <summary>
    /// Starts Idle, waiting for the server greeting, with MIME assumed off until an EHLO reply
    /// advertises it.
    /// </summary>
    public SMTPClient(EMailClient email, Options options) {
      this.email = email;
      this.options = options;
      this.smtpAuth = ((options & Options.Authentication) != 0);

      this.smtpState = SMTPState.Idle;
      this.extendedSMTP = true;
      this.lastError = "";
      this.mime = false;
    }

    /// <summary>
    /// Appends the chunk and consumes every complete CRLF-ended line, so a reply split across calls
    /// is handled once whole and several replies in one chunk are handled in order; returns the
    /// state after the last complete line.
    /// </summary>
    public SMTPState ProcessMessage(string message) {
      this.smtpBuff += message;
      for (int pos = this.smtpBuff.IndexOf(CRLF); pos >= 0; pos = this.smtpBuff.IndexOf(CRLF)) {
        string line = this.smtpBuff.Substring(0, pos);
        this.smtpBuff = this.smtpBuff.Remove(0, pos + CRLF.Length);
        this.lines.Add(new MsgLine(line));
        this.email.Log(this.lines[this.lines.Count - 1].Text + CRLF);

        MsgLine ml = this.lines[this.lines.Count - 1];
        // Continuation lines only accumulate; the reply is acted on when a line without '-' after
        // the code arrives.
        if (!ml.MultiLine) {
          switch (this.smtpState) {
            case SMTPState.Idle: {
                if (this.lines[0].Code == 220) {
                  // The Authentication value is sent as the EHLO argument and later as the
                  // envelope and header sender address.
                  this.email.Send(string.Format("EHLO {0}{1}", this.email.Authentication, CRLF));
                  this.smtpState = SMTPState.SrvEhlo;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.SrvEhlo: {
                switch (this.lines[0].Code) {
                  case 250: {
                      // Find an entry in lines collection with 250 return code and text containing "MIME"
                      this.mime = this.lines.Find(SMTPClient.MimeLine).Valid;

                      // Stays None when authentication was not requested, so the session goes
                      // straight to MAIL FROM even if AUTH is offered.
                      this.auth = AUTHtype.None;

                      // Find an entry in lines collection with 250 return code and text starting with "AUTH "
                      MsgLine ml1 = this.lines.Find(SMTPClient.AuthLine);
                      if (ml1.Valid) {
                        // Data starts with "AUTH ", so the split puts "AUTH" itself at index 0 and
                        // the method names after it, which is why the checks below require an
                        // index above 0.
                        this.authMethods = ml1.Data.ToUpper().Split(' ');
                        if (this.smtpAuth) {
                          // LOGIN is preferred whenever both are offered, whatever their order in
                          // the list.
                          if (Array.IndexOf(this.authMethods, "LOGIN") > 0) {
                            this.auth = AUTHtype.Login;
                          } else if (Array.IndexOf(this.authMethods, "PLAIN") > 0) {
                            this.auth = AUTHtype.Plain;
                          } else {
                            this.lastError = string.Format("Unsupported authentication methods ! ({0})", ml1.Text);
                            this.smtpState = SMTPState.Failed;
                          }
                        }
                      } else if (this.smtpAuth) {
                        this.lastError = "ESMTP server doesn't support an authentication !";
                        this.smtpState = SMTPState.Failed;
                      }

                      // Still SrvEhlo only when no failure was recorded above, so no command is
                      // sent after a failure.
                      if (this.smtpState == SMTPState.SrvEhlo) {
                        switch (this.auth) {
                          case AUTHtype.None:
                            this.email.Send(string.Format("MAIL FROM:<{0}>{1}", this.email.Authentication, CRLF));
                            this.smtpState = SMTPState.Mail;
                            break;

                          case AUTHtype.Login:
                            this.email.Send(string.Format("AUTH LOGIN{0}", CRLF));
                            this.smtpState = SMTPState.Login1;
                            break;

                          case AUTHtype.Plain:
                            this.email.Send(string.Format("AUTH PLAIN{0}", CRLF));
                            this.smtpState = SMTPState.Plain1;
                            break;
                        }
                      }
                      break;
                    }

                  case 500:
                  case 502:
                    // HELO offers no extensions and so no AUTH, which is why the fallback is
                    // allowed only when authentication was not requested.
                    if (!this.smtpAuth) {
                      this.extendedSMTP = false;
                      this.email.Send(string.Format("HELO {0}{1}", this.email.Authentication, CRLF));
                      this.smtpState = SMTPState.SrvHelo;
                    } else {
                      this.lastError = "Authentication is not supported!";
                      this.smtpState = SMTPState.Failed;
                    }
                    break;

                  default:
                    this.lastError = this.lines[0].Text;
                    this.smtpState = SMTPState.Failed;
                    break;
                }
                break;
              }

            case SMTPState.SrvHelo: {
                if (this.lines[0].Code == 250) {
                  this.auth = AUTHtype.None;
                  this.email.Send(string.Format("MAIL FROM:<{0}>{1}", this.email.Authentication, CRLF));
                  this.smtpState = SMTPState.Mail;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            // The state stays Login1 through both 334 prompts, answering each by its decoded
            // challenge text, until 235 reports success.
            case SMTPState.Login1: {
                if (this.lines[0].Code == 334) {
                  // The 334 text is base64; decoded it should begin with the username or password
                  // prompt, compared without regard to case.
                  string challenge = Encoding.ASCII.GetString(Convert.FromBase64String(this.lines[0].Data));
                  if (challenge.ToUpper().IndexOf("USERNAME") == 0) {
                    this.email.Send(string.Format("{0}{1}", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.email.AccountName)), CRLF));
                  } else if (challenge.ToUpper().IndexOf("PASSWORD") == 0) {
                    this.email.Send(string.Format("{0}{1}", Convert.ToBase64String(Encoding.UTF8.GetBytes(this.email.Password)), CRLF));
                  } else {
                    this.lastError = string.Format("Unexpected login challenge ! ({0})", this.lines[0].Text);
                    this.smtpState = SMTPState.Failed;
                  }
                } else if (this.lines[0].Code == 235) {
                  this.email.Send(string.Format("MAIL FROM:<{0}>{1}", this.email.Authentication, CRLF));
                  this.smtpState = SMTPState.Mail;
                } else {
                  this.lastError = string.Format("AUTH LOGIN failed ! ({0})", this.lines[0].Text);
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.Plain1: {
                if (this.lines[0].Code == 334) {
                  // The PLAIN response is NUL, user, NUL, password, in UTF-8 encoded in base64 and
                  // sent after the 334 prompt. The state stays Plain1 until a 235 reply.
                  this.email.Send(string.Format("{0}{1}",
                      Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Format("\x00{0}\x00{1}", this.email.AccountName,
                              this.email.Password))), CRLF));
                } else if (this.lines[0].Code == 235) {
                  this.email.Send(string.Format("MAIL FROM:<{0}>{1}", this.email.Authentication, CRLF));
                  this.smtpState = SMTPState.Mail;
                } else {
                  this.lastError = string.Format("AUTH LOGIN failed ! ({0})", this.lines[0].Text);
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            // A 250 here accepts the sender, and To becomes the first RCPT TO.
            case SMTPState.Mail: {
                if (this.lines[0].Code == 250) {
                  this.email.Send(string.Format("RCPT TO:<{0}>{1}", this.email.To, CRLF));
                  this.smtpState = SMTPState.Rcpt;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.Rcpt: {
                if (this.lines[0].Code == 250) {
                  // The whole CC value goes in one RCPT TO; when it is empty DATA follows
                  // directly.
                  if (this.email.CC.Length > 0) {
                    this.email.Send(string.Format("RCPT TO:<{0}>{1}", this.email.CC, CRLF));
                    this.smtpState = SMTPState.Rcpt2;
                  } else {
                    this.email.Send(string.Format("DATA{0}", CRLF));
                    this.smtpState = SMTPState.Data;
                  }
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.Rcpt2: {
                if (this.lines[0].Code == 250) {
                  this.email.Send(string.Format("DATA{0}", CRLF));
                  this.smtpState = SMTPState.Data;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.Data: {
                // 354 invites the message text; headers and body are built and sent in one Send
                // call.
                if (this.lines[0].Code == 354) {
                  StringBuilder m = new StringBuilder();
                  // Format "R" writes the RFC 1123 pattern with a literal "GMT" suffix, so it is
                  // given UTC.
                  m.Append(string.Format("DATE: {0:R}", DateTime.UtcNow)).Append(CRLF);
                  string from = this.email.From;
                  char[] c = new char[1];
                  // With MIME advertised, the display name is Q-encoded: characters above 127 and
                  // the listed punctuation become their UTF-8 bytes as =XX, so "é" becomes
                  // "=C3=A9" and "A.B" becomes "A=2EB".
                  if (this.mime) {
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < from.Length; i++) {
                      char ch = from[i];
                      if (ch > 127 || ("()<>@,;:\"/[]?.=".IndexOf(ch) >= 0)) {
                        c[0] = ch;
                        byte[] bts = Encoding.Convert(Encoding.Unicode, Encoding.UTF8, Encoding.Unicode.GetBytes(c));
                        for (int j = 0; j < bts.Length; j++) {
                          sb.AppendFormat("={0:X2}", bts[j]);
                        }
                      } else {
                        sb.Append(ch);
                      }
                    }
                    // Each encoded character lengthens the text, so an equal length means nothing
                    // was encoded and the name is left without the encoded-word wrapper. Inside
                    // the wrapper '_' stands for a space, so an '_' itself becomes "=5F".
                    if (sb.Length != from.Length) {
                      sb.Replace("_", "=5F").Replace(' ', '_');
                      sb.Insert(0, "=?utf-8?q?");
                      sb.Append("?=");
                    }
                    from = sb.ToString();
                  } else {
                    // Without MIME only characters below 256 are accepted; the scan stops at the
                    // first one that is not.
                    int i = 0;
                    for (; (i < from.Length) && (from[i] < 256); i++) ;
                    if (i >= from.Length) {
                      // The name becomes a quoted string with backslash, quote, CR and LF each
                      // escaped by a backslash, so a"b is sent as "a\"b".
                      from = "\"" + this.email.From.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "\\\r").Replace("\n", "\\\n") + "\"";
                    } else {
                      this.lastError = string.Format("Unsupported characters: {0}", from);
                      this.smtpState = SMTPState.Failed;
                    }
                  }
                  // A rejected name leaves Failed set, so no message text and no QUIT are sent.
                  if (this.smtpState != SMTPState.Failed) {
                    m.Append(string.Format("FROM: {0} <{1}>", from, this.email.Authentication)).Append(CRLF);
                    m.Append(string.Format("TO: <{0}>", this.email.To)).Append(CRLF);
                    if (this.email.CC.Length > 0) {
                      m.Append(string.Format("CC: <{0}>", this.email.CC)).Append(CRLF);
                    }
                    m.Append(string.Format("SUBJECT: {0}", this.email.Subject)).Append(CRLF);
                    // A blank line separates the headers from the body, and a line holding only
                    // "." ends DATA, so body lines starting with "." get a second one.
                    m.Append(string.Format("{1}{0}.{0}", CRLF, (CRLF + this.email.Body).Replace("\n.", "\n..")));
                    this.email.Send(m.ToString());
                    this.smtpState = SMTPState.Quit;
                  }
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            case SMTPState.Quit: {
                if (this.lines[0].Code == 250) {
                  this.email.Send(string.Format("QUIT{0}", CRLF));
                  this.smtpState = SMTPState.Term;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }

            // 221 closes the session; only then is the state Sent.
            case SMTPState.Term: {
                if (this.lines[0].Code == 221) {
                  this.smtpState = SMTPState.Sent;
                } else {
                  this.lastError = this.lines[0].Text;
                  this.smtpState = SMTPState.Failed;
                }
                break;
              }
          }
          // Clearing after every complete reply keeps index 0 pointing at the first line of the
          // next reply.
          this.lines.Clear();
        }
      }

      return this.smtpState;
    }

    /// <summary>
    /// Picks the EHLO line that advertises AUTH, matching "AUTH " at the start of the data in any
    /// case.
    /// </summary>
    static protected bool AuthLine(MsgLine line) { return (line.Code == 250) && (line.Data.IndexOf("AUTH ", StringComparison.OrdinalIgnoreCase) == 0); }
    /// <summary>
    /// Matches any 250 line whose data contains MIME anywhere, such as 8BITMIME; the Valid flag of
    /// the Find result tells whether one exists.
    /// </summary>
    static protected bool MimeLine(MsgLine line) { return (line.Code == 250) && (line.Data.IndexOf("MIME", StringComparison.OrdinalIgnoreCase) >= 0); }

    public string LastError { get { return this.lastError; } }
  }
}
