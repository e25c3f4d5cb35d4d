/*
 * Builds and sends one e-mail over a raw SMTP conversation that the user can watch, with server,
 * account and message fields taken from the form. Clicking Send resolves the host, opens a TCP
 * socket and starts an asynchronous connect. The connect callback creates an SMTPClient, handing
 * it this form as its EMailClient, and starts a receive loop. Each received chunk goes to
 * ProcessMessage, and the loop ends in SmtpDisconnect once that returns Failed or a later state.
 * Socket callbacks reach the UI only through Control.Invoke, while a 250 ms timer mirrors
 * clientState in the status bar and enables Send only while no socket exists. The field values
 * persist in the registry as one quoted string, and a dirty flag triggers a save prompt on close.
 */
using System;
using System.Text;
using System.Reflection;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using Microsoft.Win32;
using SCT_Tools;

namespace SMTP_TestTool
{
    /// <summary>
    /// Main driver of the application.
    /// </summary>
    /// <remarks>
    /// Allows the user to construct and send an email message to host.
    /// </remarks>
    public partial class Main : Form, SCTApp, EMailClient
    {
        /// <summary>
        /// Signatures used with Control.Invoke so socket callbacks can run these methods on the UI
        /// thread.
        /// </summary>
        private delegate void DCallbackError(string caption, string text);
        private delegate void DSmtpDisconnect();
        private delegate void DWriteLog(string msg);

        /// <summary>
        /// Connection phases shown in the status bar by TcpStatus; the send path sets
        /// ResolvingHost, HostResolved, Connecting or ConnectionFailed, the connect callback sets
        /// Connected, and a disconnect returns the state to Idle.
        /// </summary>
        protected enum SocketState
        {
            Idle,
            Open,
            Listening,
            ConnectionPending,
            ResolvingHost,
            HostResolved,
            Connecting,
            Connected,
            PeerIsClosing,
            ConnectionFailed,
        }

        /// <summary>
        /// Registry value under the application's HKEY_CURRENT_USER key that holds all saved fields
        /// as one string.
        /// </summary>
        protected const string iniValueName = "SMTP_ini2";
        /// <summary>
        /// Passed to Socket.Close when disconnecting, so Close may wait this long for queued data
        /// to go out.
        /// </summary>
        protected const int CloseTimeout = 5000;

        /// <summary>
        /// Created once in the constructor and passed to Invoke so worker threads can show errors,
        /// write the log and tear down the connection on the UI thread.
        /// </summary>
        private DCallbackError callbackError;
        private DWriteLog writeLog;
        private DSmtpDisconnect smtpDisconnect;
        protected About aboutDlg;

        protected int step;
        /// <summary>
        /// Set by the TextChanged and checkbox handlers, cleared by SaveChanges; while set, closing
        /// the form asks whether to save.
        /// </summary>
        protected bool saveChangesFlag;
        /// <summary>
        /// Non-null exactly while a connection attempt or session exists; tmrConnection_Tick uses
        /// this to disable the Send button.
        /// </summary>
        protected Socket smtpClient;
        protected SocketState clientState;
        protected IAsyncResult asyncRR;
        /// <summary>
        /// Receive buffer reused by every BeginReceive; only one receive is outstanding at a time
        /// because the next is posted after the current chunk has been processed.
        /// </summary>
        protected byte[] recvBuff = new byte[1024];

        /// <summary>
        /// Protocol handler for the current connection, created in the connect callback and cleared
        /// on disconnect and on each new send.
        /// </summary>
        private SMTPClient smtp;

        /// <summary>
        /// Initialize the form.
        /// </summary>
        /// <remarks>
        /// Read in data stored from the previous session and initialize all the
        /// control to the starting value.
        /// </remarks>
        public Main()
        {

            // Must come first, since every control field is null until the designer code creates
            // it.
            InitializeComponent();
            this.menuStrip1.BackgroundImage = CustMenu.MenuBackground;
            this.menuStrip1.BackgroundImageLayout = ImageLayout.Stretch;

            GroupBox[] gbs =
            {
                fraSMTPServer,
                fraAuthentication,
                fraMain,
                fraDisplay,
            };
            foreach (GroupBox box in gbs)
            {
                // Each group box gets the custom paint handler in addition to its default
                // painting.
                box.Paint += new PaintEventHandler(CustGroupBox.Paint);
            }

            object[] objAttrs = Assembly.GetExecutingAssembly().GetCustomAttributes(
                                        typeof(AssemblyDescriptionAttribute), false);
            // The window title becomes the assembly description when that attribute exists;
            // otherwise the designer text is kept.
            if (objAttrs.Length > 0) Text = ((AssemblyDescriptionAttribute)objAttrs[0]).Description;

            // These delegates are created once here and reused for every Invoke from the socket
            // callbacks.
            callbackError = new DCallbackError(CallbackError);
            smtpDisconnect = new DSmtpDisconnect(SmtpDisconnect);
            writeLog = new DWriteLog(WriteLog);

            string iniVal = "";
            try
            {
                // Opened read-only; a missing key returns null and the form keeps its designer
                // defaults.
                RegistryKey appKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Simple Com Tools", false);
                if (appKey != null)
                {
                    object oIniVal = appKey.GetValue(iniValueName);
                    if (oIniVal != null) iniVal = oIniVal.ToString();
                    appKey.Close();
                }
            }
            catch (System.Security.SecurityException) { /* dummy statement */ }
            catch (System.UnauthorizedAccessException) { /* dummy statement */ }

            if (iniVal.Length > 0)
            {
                // Strips one leading and one trailing double quote that SaveChanges writes; for
                // the stored value "abc" with quotes (length 5) this takes Substring(1, 5 - 1 -
                // 1), giving abc.
                iniVal = iniVal.Substring(iniVal[0] == '"' ? 1 : 0, iniVal.Length - (iniVal[0] == '"' ? 1 : 0) - (iniVal[iniVal.Length - 1] == '"' ? 1 : 0));
                string[] aRet = iniVal.Split('\x01');
                // SaveChanges writes exactly 11 fields separated by the \x01 character in this
                // index order; any other count is rejected as a whole and no field is loaded.
                if (aRet.Length == 11)
                {
                    txtTo.Text = aRet[0];
                    txtAuthentication.Text = aRet[1];
                    txtFrom.Text = aRet[2];
                    txtSubject.Text = aRet[3];
                    txtBody.Text = aRet[4];
                    txtRemoteHost.Text = aRet[5];
                    txtRemotePort.Text = aRet[6];
                    txtAccountName.Text = aRet[7];
                    txtPassword.Text = aRet[8];
                    // Field 9 is the checkbox state that SaveChanges writes as 1 or 0.
                    chbUse_Authentication.Checked = (int.Parse(aRet[9]) != 0);
                    txtCC.Text = aRet[10];
                }
                else
                {
                    MessageBox.Show(this, "Invalid format of saved configuration !", "Configuration Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Assigning the loaded text fired the TextChanged handlers, which set the flag;
            // clearing it means loaded values alone do not trigger the save prompt.
            saveChangesFlag = false;

            aboutDlg = new About(this);
            // Shown modally, so construction, and therefore the appearance of the main window,
            // waits until the About dialog is closed.
            aboutDlg.ShowDialog(this);
        }


        #region TCP Callback functions

        /// <summary>
        /// Process the completion of a code to connect to the host.
        /// </summary>
        /// <param name="ar">The context of a previouse change state event.</param>
        /// <remarks>
        /// This is the first call back upon initiating the connection.
        /// </remarks>
        public static void CliConnectCallback(IAsyncResult ar)
        {
            // AsyncState is the Main instance passed to BeginConnect, which lets this static
            // callback forward to the instance method.
            Main self = (Main)ar.AsyncState;
            self.ClientConnectCallback(ar);
        }
        public void ClientConnectCallback(IAsyncResult ar)
        {
            try
            {
                // Completes the connect started in cmdSend_Click and rethrows any connection error
                // as a SocketException handled below.
                smtpClient.EndConnect(ar);
                clientState = SocketState.Connected;

                // Create SMTP Client interface
                smtp = new SMTPClient(this, (chbUse_Authentication.Checked ? SMTPClient.Options.Authentication : 0));

                // Now that the connection is made, accept incoming data. The runtime calls
                // CliReceiveCallback when the receive completes, synchronously or not.
                asyncRR = smtpClient.BeginReceive(recvBuff, 0, recvBuff.Length, SocketFlags.None, new AsyncCallback(CliReceiveCallback), this);
            }
            catch (ObjectDisposedException)
            {
                // The socket was closed before the connect finished, for example by SmtpDisconnect
                // when the form closes, so the reference and state are only reset.
                smtpClient = null;
                clientState = SocketState.Idle;
            }
            catch (SocketException e)
            {
                object[] args = { "Client Connect Callback Error!", e.Message };
                // The callback may run off the UI thread, so the message box is shown through
                // Invoke, which blocks here until it is dismissed.
                this.Invoke(callbackError, args);
                smtpClient.Close();
                smtpClient = null;
                clientState = SocketState.Idle;
            }
        }

        /// <summary>
        /// Display the TCP connection state.
        /// </summary>
        protected void TcpStatus()
        {
            // Starts from the current label text, so a state without a case leaves the status
            // unchanged.
            string socketStatus = sbrStatus.Items["tsslStatus"].Text;
            switch (clientState)
            {
                case SocketState.Idle:
                    socketStatus = "Idle";
                    // Turning off the 250 ms timer stops polling until cmdSend_Click starts it
                    // again.
                    tmrConnection.Enabled = false; // Idle state is considered final.
                    break;
                case SocketState.Open:
                    socketStatus = "Open";
                    break;
                case SocketState.Listening:
                    socketStatus = "Listening";
                    break;
                case SocketState.ConnectionPending:
                    socketStatus = "Connection Pending";
                    break;
                case SocketState.ResolvingHost:
                    socketStatus = "Resolving Host";
                    break;
                case SocketState.HostResolved:
                    socketStatus = "Host Resolved";
                    break;
                case SocketState.Connecting:
                    socketStatus = "Connecting";
                    break;
                case SocketState.Connected:
                    socketStatus = "Connected";
                    break;
                case SocketState.PeerIsClosing:
                    socketStatus = "Peer is closing connection";
                    break;
                case SocketState.ConnectionFailed:
                    socketStatus = "Connection Failed!";
                    // The failure is also echoed once to the log window; the state is final.
                    txtDisplay.Text = string.Format("{0}{1}\r\n", txtDisplay.Text, socketStatus);
                    tmrConnection.Enabled = false;
                    break;
            }
            sbrStatus.Items["tsslStatus"].Text = socketStatus;
        }

        /// <summary>
        /// Save the vairal information in the registry.
        /// </summary>
        /// <remarks>
        /// The variable values are then available for the entire session or
        /// during the next execution of the internet tool.
        /// </remarks>
        protected void SaveChanges()
        {
            RegistryKey appKey = null;
            try
            {
                // CreateSubKey opens the key or creates it if absent, so saving works on first
                // run.
                appKey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey("Software\\Simple Com Tools");
                if (appKey != null)
                {
                    // Format is a double quote, the 11 fields joined by \x01 in the indexed order,
                    // then a closing quote; the constructor reverses exactly this.
                    StringBuilder iniVal = new StringBuilder().Append('"').Append(txtTo.Text).Append('\x01');             // 0
                    iniVal.Append(txtAuthentication.Text).Append('\x01');                                          // 1
                    iniVal.Append(txtFrom.Text).Append('\x01');                                                    // 2
                    iniVal.Append(txtSubject.Text).Append('\x01');                                                 // 3
                    iniVal.Append(txtBody.Text).Append('\x01');                                                    // 4
                    iniVal.Append(txtRemoteHost.Text).Append('\x01');                                              // 5
                    iniVal.Append(txtRemotePort.Text).Append('\x01');                                              // 6
                    iniVal.Append(txtAccountName.Text).Append('\x01');                                             // 7
                    iniVal.Append(txtPassword.Text).Append('\x01');                                                // 8
                    iniVal.Append(chbUse_Authentication.Checked ? 1 : 0).Append('\x01');                           // 9
                    iniVal.Append(txtCC.Text).Append('"');                                                         // 10
                    appKey.SetValue(iniValueName, iniVal.ToString(), RegistryValueKind.String);
                }
            }
            catch (System.Security.SecurityException) { /* dummy statement */ }
            catch (UnauthorizedAccessException) { /* dummy statement */ }
            finally
            {
                // The key is closed even when writing fails; access errors are ignored, yet the
                // flag below is still cleared.
                if (appKey != null) appKey.Close();
            }
            saveChangesFlag = false;
            saveToolStripMenuItem.Enabled = false;
        }

        /// <summary>
        /// Retrieve the binary value of the IP address and the port number.
        /// </summary>
        /// <param name="address">IP address.</param>
        /// <param name="port">Port/Socket number.</param>
        /// <returns>IP endpoint or null value</returns>
        protected IPEndPoint GetIPEndPoint(string address, int port)
        {
            IPEndPoint iep = null;
            try
            {
                IPAddress hostIP;
                if (!IPAddress.TryParse(address, out hostIP))
                {
                    IPHostEntry ihe = Dns.GetHostEntry(address);
                    int idx = 0;
                    for (; idx < ihe.AddressList.Length; idx++)
                    {
                        // Prefers the first IPv4 address; with a list of IPv6 then IPv4 entries,
                        // idx stops at 1.
                        if (ihe.AddressList[idx].AddressFamily == AddressFamily.InterNetwork) break;
                    }
                    // When no IPv4 entry exists the loop ends with idx equal to the length, and
                    // the first address of any family is used instead.
                    idx = (idx < ihe.AddressList.Length) ? idx : 0;
                    hostIP = ihe.AddressList[idx];
                }
                iep = new IPEndPoint(hostIP, port);
            }
            catch (SocketException e)
            {
                // Lookup failures end here; the method then returns null, which cmdSend_Click
                // treats as ConnectionFailed.
                MessageBox.Show(this, string.Format("Please enter a valid address ({0})", e.Message),
                    "Ilegal Address Setting", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (ArgumentException e)
            {
                MessageBox.Show(this, string.Format("Please enter a valid address ({0})", e.Message),
                    "Ilegal Address Setting", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Null whenever resolution or endpoint construction failed.
            return iep;
        }

        /// <summary>
        /// Display a standard error messagebox.
        /// </summary>
        /// <param name="caption">Error message box caption.</param>
        /// <param name="text">Error message text.</param>
        protected void CallbackError(string caption, string text)
        {
            MessageBox.Show(this, text, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
        #endregion

        /// <summary>
        /// Write a text to log window.
        /// </summary>
        /// <param name="msg">Text to be output.</param>
        protected void WriteLog(string msg)
        {
            // Must run on the UI thread; callers from other threads go through Log, which invokes
            // this.
            txtDisplay.Text += msg;
            // Moving the caret to the end and scrolling keeps the newest text visible.
            txtDisplay.SelectionStart = txtDisplay.TextLength;
            txtDisplay.SelectionLength = 0;
            txtDisplay.ScrollToCaret();
        }


        /// <summary>
        /// Runs on the UI thread, called directly on form close or through Invoke from the receive
        /// callback.
        /// </summary>
        private void SmtpDisconnect()
        {
            try
            {
                // Every exception is swallowed, including the one raised when no socket exists, so
                // this can be called whether or not a connection is open.
                smtpClient.Shutdown(SocketShutdown.Both);
                smtpClient.Close(CloseTimeout);
            }
            catch (Exception)
            {
                /* dummy statement */
            }

            // Dropping both the socket and the protocol handler makes the next send start from
            // scratch.
            clientState = SocketState.Idle;
            smtpClient = null;
            smtp = null;
            // Idle stops the connection timer, so the extra tick below is what re-enables the Send
            // button now that smtpClient is null.
            TcpStatus();
            tmrConnection_Tick(null, null);
        }

        /// <summary>
        /// Process the data received from the host.
        /// </summary>
        /// <param name="ar"></param>
        public static void CliReceiveCallback(IAsyncResult ar)
        {
            // Same forwarding as CliConnectCallback, using the Main instance passed to
            // BeginReceive.
            Main self = (Main)ar.AsyncState;
            self.ClientReceiveCallback(ar);
        }
        protected void ClientReceiveCallback(IAsyncResult ar)
        {
            // A receive that completes after disconnect finds smtpClient null and does nothing.
            if (smtpClient != null && ar.IsCompleted)
            {
                // Defaults to tearing down; only a successful chunk with a continuing state clears
                // it.
                bool disconnect = true;

                try
                {
                    // A return of zero means the peer closed the connection, which falls through
                    // to disconnect.
                    int iRx = smtpClient.EndReceive(ar);
                    if (iRx > 0)
                    {
                        // Each chunk of up to 1024 bytes is decoded as ASCII and handed on as
                        // received; no reassembly into lines happens here.
                        string msg = Encoding.ASCII.GetString(recvBuff, 0, iRx);
                        SMTPClient.SMTPState ret = smtp.ProcessMessage(msg);
                        // Relies on enum order: states below Failed keep the session open, Failed
                        // logs LastError, and states above Failed end the session without an error
                        // message.
                        if (ret < SMTPClient.SMTPState.Failed)
                        {
                            // Posts the next receive only after this chunk was processed, keeping
                            // a single receive outstanding on the shared buffer.
                            asyncRR = smtpClient.BeginReceive(recvBuff, 0, recvBuff.Length, SocketFlags.None, new AsyncCallback(CliReceiveCallback), this);
                            disconnect = false;
                        }
                        else if (ret == SMTPClient.SMTPState.Failed)
                        {
                            Log(string.Format("\r\nERROR: {0}\r\n", smtp.LastError));
                        }
                    }
                }
                catch (ObjectDisposedException)
                {
                    /* dummy statement */
                }
                catch (SocketException e)
                {
                    object[] args = { "Client Receive Callback Error!", e.Message };
                    this.Invoke(callbackError, args);
                }

                if (disconnect)
                {
                    // Marshals teardown to the UI thread; an exception here, for example once the
                    // form is disposed, is ignored.
                    try { this.Invoke(smtpDisconnect); }
                    catch (Exception)
                    {
                        /* dummy statement */
                    }
                }
            }
        }

        #region Control Events

        private void Main_FormClosing(object sender, FormClosingEventArgs ev)
        {
            // Closing is never cancelled; the prompt only chooses whether to save first.
            ev.Cancel = false;
            if (saveChangesFlag)
            {
                // Default button is No, so pressing Enter discards the changes.
                DialogResult rv = MessageBox.Show(this, "Do you want to save changes ?",
                    "Warning, Changes may have been made.", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                    MessageBoxDefaultButton.Button2);

                if (rv == DialogResult.Yes)
                    this.saveToolStripMenuItem_Click(sender, ev);
            }
            // Any open connection is closed before the form goes away.
            SmtpDisconnect();
        }

        private void saveToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            SaveChanges();
        }

        private void exitToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            Close();
        }

        private void cutToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            // Copies first, then removes what was copied; with hello in a text box and ll
            // selected, the clipboard gets ll and the box keeps heo.
            copyToolStripMenuItem_Click(sender, ev);

            // Exact type comparison, so subclasses of these controls match no branch and are left
            // alone.
            Type actControlType = this.ActiveControl.GetType();
            if (actControlType == typeof(TextBox))
            {
                ((TextBox)this.ActiveControl).SelectedText = "";
            }
            else if (actControlType == typeof(ComboBox))
            {
                ((ComboBox)this.ActiveControl).Text = "";
            }
            else if (actControlType == typeof(PictureBox))
            {
                ((PictureBox)this.ActiveControl).Image = new Bitmap(1, 1);
            }
            else if (actControlType == typeof(ListBox))
            {
                if (((ListBox)this.ActiveControl).SelectedIndex >= 0)
                    ((ListBox)this.ActiveControl).Items.RemoveAt(((ListBox)this.ActiveControl).SelectedIndex);
            }
        }

        private void copyToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            // Clearing first keeps older clipboard content from remaining when nothing is copied.
            Clipboard.Clear();
            Type actControlType = this.ActiveControl.GetType();
            string t = "";
            if (actControlType == typeof(TextBox))
            {
                t = ((TextBox)this.ActiveControl).SelectedText;
            }
            else if (actControlType == typeof(ComboBox))
            {
                t = ((ComboBox)this.ActiveControl).Text;
            }
            else if (actControlType == typeof(PictureBox))
            {
                Clipboard.SetImage(((PictureBox)this.ActiveControl).Image);
            }
            else if (actControlType == typeof(ListBox))
            {
                t = ((ListBox)this.ActiveControl).Text;
            }
            // Empty text is not placed on the clipboard, though the Paste item is enabled
            // regardless.
            if (t.Length > 0) Clipboard.SetText(t);

            pasteToolStripMenuItem.Enabled = true;
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs ev)
        {
            Type actControlType = this.ActiveControl.GetType();
            if (actControlType == typeof(TextBox))
            {
                ((TextBox)this.ActiveControl).SelectedText = Clipboard.GetText();
            }
            else if (actControlType == typeof(ComboBox))
            {
                ((ComboBox)this.ActiveControl).Text = Clipboard.GetText();
            }
            else if (actControlType == typeof(PictureBox))
            {
                ((PictureBox)this.ActiveControl).Image = Clipboard.GetImage();
            }
            else if (actControlType == typeof(ListBox))
            {
                ((ListBox)this.ActiveControl).Items.Add(Clipboard.GetText());
            }
            // Paste is allowed once per copy or cut.
            pasteToolStripMenuItem.Enabled = false;
        }

        private void aboutToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            // Reuses the dialog created in the constructor rather than building a new one.
            aboutDlg.ShowDialog(this);
        }

        private void userGuideToolStripMenuItem_Click(Object sender, EventArgs ev)
        {
            try
            {
                // Opens the guide with the program registered for PDF files; a missing file or
                // missing handler both end in the message below.
                Process.Start(Path.Combine(Application.StartupPath, "SMTP Test Tool.pdf"));
            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format("Please verify \"SMTP Test Tool.pdf\"\nis present in the application folder.\n({0})", e.Message), "File not found!", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Every field edit marks the settings unsaved and enables File &gt; Save.
        /// </summary>
        private void txtAccountName_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtAuthentication_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtBody_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtCC_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtFrom_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtPassword_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtRemoteHost_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtRemotePort_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtSubject_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }
        private void txtTo_TextChanged(Object sender, EventArgs ev)
        {
            saveChangesFlag = true;
            saveToolStripMenuItem.Enabled = true;
        }

        private void chbUse_Authentication_Click(Object sender, EventArgs ev)
        {
            // Marks the settings unsaved, so closing prompts, but leaves the Save menu item's
            // state as it is.
            saveChangesFlag = true;
        }

        private void cmdClear_Click(Object sender, EventArgs ev)
        {
            // Clears the log only; any connection stays as it is.
            txtDisplay.Text = "";
        }

        private void cmdSend_Click(Object sender, EventArgs ev)
        {
            // In case someone acts too quickly...
            if (tmrConnection.Enabled) tmrConnection.Enabled = false;
            // Switching the timer off then on restarts its 250 ms interval from this click.
            tmrConnection.Enabled = true;

            // The previous protocol handler is dropped; the connect callback creates a new one.
            smtp = null;

            clientState = SocketState.ResolvingHost;
            // DNS resolution runs synchronously on the UI thread, so the ResolvingHost status is
            // not painted before the lookup ends. A port that is not numeric is passed as -1, which
            // GetIPEndPoint reports like any other port out of range.
            int port;
            IPEndPoint iep = GetIPEndPoint(txtRemoteHost.Text, int.TryParse(txtRemotePort.Text, out port) ? port : -1);
            if (iep != null)
            {
                clientState = SocketState.HostResolved;

                // Uses the endpoint's address family so an IPv6-only host gets an IPv6 socket.
                smtpClient = new Socket(iep.AddressFamily, SocketType.Stream, ProtocolType.Tcp);

                try
                {
                    // Returns immediately; CliConnectCallback runs when the connect completes or
                    // fails.
                    smtpClient.BeginConnect(iep, new AsyncCallback(CliConnectCallback), this);
                    clientState = SocketState.Connecting;
                }
                catch (SocketException)
                {
                    // With smtpClient null, the tick below leaves Send enabled and shows
                    // Connection Failed.
                    smtpClient = null;
                    clientState = SocketState.ConnectionFailed;
                }
            }
            else
            {
                clientState = SocketState.ConnectionFailed;
            }

            // Runs one tick now so the Send button and status update without waiting 250 ms.
            tmrConnection_Tick(sender, ev);
        }

        private void tmrClock_Tick(Object sender, EventArgs ev)
        {
            DateTime cTime = DateTime.Now;
            // Shows the time as HH:mm:ss followed by the date as MM/dd/yyyy, refreshed every 1000
            // ms.
            sbrStatus.Items["tsslTime"].Text = string.Format("{0}, {1}", cTime.ToString("HH:mm:ss"), cTime.ToString("MM/dd/yyyy"));
        }

        private void tmrConnection_Tick(Object sender, EventArgs ev)
        {
            // Send is disabled while any socket exists and re-enabled once it is null; the checks
            // only change the button when its state disagrees.
            if (cmdSend.Enabled && smtpClient != null)
            {
                cmdSend.Enabled = false;
            }
            else if (!cmdSend.Enabled && smtpClient == null)
            {
                cmdSend.Enabled = true;
            }
            TcpStatus();
        }

        #endregion

        #region Implementation of SCTApp
        /// <summary>Exposes the AppCaption for this application object.</summary>
        public string AppCaption { get { return Text; } }

        /// <summary>Exposes the AppIcon for this application object.</summary>
        public Icon AppIcon { get { return this.Icon; } }

        /// <summary>Exposes the AppPicture for this application object.</summary>
        public Image AppPicture { get { return Properties.Resources.MainIcon; } }

        #endregion

        #region Implementation of EMailClient

        /// <summary>Exposes the Account Name for this application object.</summary>
        public string AccountName { get { return txtAccountName.Text; } }

        /// <summary>Exposes the Password for this application object.</summary>
        public string Password { get { return txtPassword.Text; } }

        /// <summary>Exposes the To for this mail object.</summary>
        public string To { get { return txtTo.Text; } }

        /// <summary>Exposes the Authentication for this mail object.</summary>
        public string Authentication { get { return txtAuthentication.Text; } }

        /// <summary>Exposes the From for this mail object.</summary>
        public string From { get { return txtFrom.Text; } }

        /// <summary>Exposes the CC for this mail object.</summary>
        public string CC { get { return txtCC.Text; } }

        /// <summary>Exposes the Subject for this mail object.</summary>
        public string Subject { get { return txtSubject.Text; } }

        /// <summary>Exposes the Body for this mail object.</summary>
        public string Body { get { return txtBody.Text; } }

        /// <summary>
        /// Send a message via socket.
        /// </summary>
        /// <param name="msg">Message string to be sent.</param>
        public void Send(string msg)
        {
            // Synchronous, blocking until the socket accepts the ASCII bytes; characters outside
            // ASCII are replaced during encoding.
            smtpClient.Send(Encoding.ASCII.GetBytes(msg));
            // The text is logged only after Send returns, so a send that throws is not logged.
            Log(msg);
        }
        /// <summary>
        /// Output message to the log window.
        /// </summary>
        /// <param name="msg">Message string to be displayed.</param>
        public void Log(string msg)
        {
            object[] args = {msg};
            // Invoke runs WriteLog on the UI thread and blocks the calling thread until it
            // finishes; from the UI thread itself it runs directly.
            this.Invoke(writeLog, args);
        }

        #endregion
    }
}
