namespace SMTP_TestTool
{
    partial class Main
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Main));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.userGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fraSMTPServer = new System.Windows.Forms.GroupBox();
            this.lblRemoteHost = new System.Windows.Forms.Label();
            this.txtRemoteHost = new System.Windows.Forms.TextBox();
            this.lblRemotePort = new System.Windows.Forms.Label();
            this.txtRemotePort = new System.Windows.Forms.TextBox();
            this.fraAuthentication = new System.Windows.Forms.GroupBox();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtAccountName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.chbUse_Authentication = new System.Windows.Forms.CheckBox();
            this.fraMain = new System.Windows.Forms.GroupBox();
            this.lblTo = new System.Windows.Forms.Label();
            this.lblAuthentication = new System.Windows.Forms.Label();
            this.lblFrom = new System.Windows.Forms.Label();
            this.lblCC = new System.Windows.Forms.Label();
            this.lblSubject = new System.Windows.Forms.Label();
            this.lblBody = new System.Windows.Forms.Label();
            this.txtTo = new System.Windows.Forms.TextBox();
            this.txtAuthentication = new System.Windows.Forms.TextBox();
            this.txtFrom = new System.Windows.Forms.TextBox();
            this.txtCC = new System.Windows.Forms.TextBox();
            this.txtSubject = new System.Windows.Forms.TextBox();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.fraDisplay = new System.Windows.Forms.GroupBox();
            this.txtDisplay = new System.Windows.Forms.TextBox();
            this.cmdClear = new System.Windows.Forms.Button();
            this.cmdSend = new System.Windows.Forms.Button();
            this.sbrStatus = new System.Windows.Forms.StatusStrip();
            this.tsslStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tsslTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tmrClock = new System.Windows.Forms.Timer(this.components);
            this.tmrConnection = new System.Windows.Forms.Timer(this.components);
            this.menuStrip1.SuspendLayout();
            this.fraSMTPServer.SuspendLayout();
            this.fraAuthentication.SuspendLayout();
            this.fraMain.SuspendLayout();
            this.fraDisplay.SuspendLayout();
            this.sbrStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.editToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(387, 24);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "&File";
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem.Text = "&Edit";
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.toolStripMenuItem2,
            this.userGuideToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "&Help";
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Enabled = false;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.saveToolStripMenuItem.Text = "&Save";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(149, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exitToolStripMenuItem.Text = "E&xit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.cutToolStripMenuItem.Text = "Cu&t";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.copyToolStripMenuItem.Text = "&Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Enabled = false;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.pasteToolStripMenuItem.Text = "&Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.aboutToolStripMenuItem.Text = "&About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(149, 6);
            // 
            // userGuideToolStripMenuItem
            // 
            this.userGuideToolStripMenuItem.Name = "userGuideToolStripMenuItem";
            this.userGuideToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.userGuideToolStripMenuItem.Text = "User &Guide";
            this.userGuideToolStripMenuItem.Click += new System.EventHandler(this.userGuideToolStripMenuItem_Click);
            // 
            // fraSMTPServer
            // 
            this.fraSMTPServer.Controls.Add(this.fraAuthentication);
            this.fraSMTPServer.Controls.Add(this.txtRemotePort);
            this.fraSMTPServer.Controls.Add(this.lblRemotePort);
            this.fraSMTPServer.Controls.Add(this.txtRemoteHost);
            this.fraSMTPServer.Controls.Add(this.lblRemoteHost);
            this.fraSMTPServer.Location = new System.Drawing.Point(6, 26);
            this.fraSMTPServer.Name = "fraSMTPServer";
            this.fraSMTPServer.Size = new System.Drawing.Size(376, 126);
            this.fraSMTPServer.TabIndex = 0;
            this.fraSMTPServer.TabStop = false;
            this.fraSMTPServer.Text = "Server";
            // 
            // lblRemoteHost
            // 
            this.lblRemoteHost.AutoSize = true;
            this.lblRemoteHost.Location = new System.Drawing.Point(27, 20);
            this.lblRemoteHost.Name = "lblRemoteHost";
            this.lblRemoteHost.Size = new System.Drawing.Size(72, 13);
            this.lblRemoteHost.TabIndex = 0;
            this.lblRemoteHost.Text = "Remote Host:";
            // 
            // txtRemoteHost
            // 
            this.txtRemoteHost.Location = new System.Drawing.Point(104, 17);
            this.txtRemoteHost.Name = "txtRemoteHost";
            this.txtRemoteHost.Size = new System.Drawing.Size(171, 20);
            this.txtRemoteHost.TabIndex = 1;
            this.txtRemoteHost.TextChanged += new System.EventHandler(this.txtRemoteHost_TextChanged);
            // 
            // lblRemotePort
            // 
            this.lblRemotePort.AutoSize = true;
            this.lblRemotePort.Location = new System.Drawing.Point(289, 20);
            this.lblRemotePort.Name = "lblRemotePort";
            this.lblRemotePort.Size = new System.Drawing.Size(29, 13);
            this.lblRemotePort.TabIndex = 2;
            this.lblRemotePort.Text = "Port:";
            // 
            // txtRemotePort
            // 
            this.txtRemotePort.Location = new System.Drawing.Point(322, 17);
            this.txtRemotePort.Name = "txtRemotePort";
            this.txtRemotePort.Size = new System.Drawing.Size(46, 20);
            this.txtRemotePort.TabIndex = 3;
            this.txtRemotePort.Text = "25";
            this.txtRemotePort.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtRemotePort.TextChanged += new System.EventHandler(this.txtRemotePort_TextChanged);
            // 
            // fraAuthentication
            // 
            this.fraAuthentication.Controls.Add(this.chbUse_Authentication);
            this.fraAuthentication.Controls.Add(this.txtPassword);
            this.fraAuthentication.Controls.Add(this.txtAccountName);
            this.fraAuthentication.Controls.Add(this.lblPassword);
            this.fraAuthentication.Controls.Add(this.lblAccountName);
            this.fraAuthentication.Location = new System.Drawing.Point(8, 45);
            this.fraAuthentication.Name = "fraAuthentication";
            this.fraAuthentication.Size = new System.Drawing.Size(360, 72);
            this.fraAuthentication.TabIndex = 4;
            this.fraAuthentication.TabStop = false;
            this.fraAuthentication.Text = "Authentication";
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Location = new System.Drawing.Point(12, 21);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(79, 13);
            this.lblAccountName.TabIndex = 0;
            this.lblAccountName.Text = "Account name:";
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(35, 47);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(56, 13);
            this.lblPassword.TabIndex = 2;
            this.lblPassword.Text = "Password:";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Location = new System.Drawing.Point(96, 18);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.Size = new System.Drawing.Size(256, 20);
            this.txtAccountName.TabIndex = 1;
            this.txtAccountName.TextChanged += new System.EventHandler(this.txtAccountName_TextChanged);
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(96, 44);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(122, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.TextChanged += new System.EventHandler(this.txtPassword_TextChanged);
            // 
            // chbUse_Authentication
            // 
            this.chbUse_Authentication.AutoSize = true;
            this.chbUse_Authentication.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chbUse_Authentication.Checked = true;
            this.chbUse_Authentication.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbUse_Authentication.Location = new System.Drawing.Point(226, 46);
            this.chbUse_Authentication.Name = "chbUse_Authentication";
            this.chbUse_Authentication.Size = new System.Drawing.Size(116, 17);
            this.chbUse_Authentication.TabIndex = 4;
            this.chbUse_Authentication.Text = "Use Authentication";
            this.chbUse_Authentication.UseVisualStyleBackColor = true;
            this.chbUse_Authentication.Click += new System.EventHandler(this.chbUse_Authentication_Click);
            // 
            // fraMain
            // 
            this.fraMain.Controls.Add(this.txtBody);
            this.fraMain.Controls.Add(this.txtSubject);
            this.fraMain.Controls.Add(this.txtCC);
            this.fraMain.Controls.Add(this.txtFrom);
            this.fraMain.Controls.Add(this.txtAuthentication);
            this.fraMain.Controls.Add(this.txtTo);
            this.fraMain.Controls.Add(this.lblBody);
            this.fraMain.Controls.Add(this.lblSubject);
            this.fraMain.Controls.Add(this.lblCC);
            this.fraMain.Controls.Add(this.lblFrom);
            this.fraMain.Controls.Add(this.lblAuthentication);
            this.fraMain.Controls.Add(this.lblTo);
            this.fraMain.Location = new System.Drawing.Point(6, 160);
            this.fraMain.Name = "fraMain";
            this.fraMain.Size = new System.Drawing.Size(376, 221);
            this.fraMain.TabIndex = 1;
            this.fraMain.TabStop = false;
            this.fraMain.Text = "Mail";
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.Location = new System.Drawing.Point(64, 20);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(23, 13);
            this.lblTo.TabIndex = 0;
            this.lblTo.Text = "To:";
            this.lblTo.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblAuthentication
            // 
            this.lblAuthentication.AutoSize = true;
            this.lblAuthentication.Location = new System.Drawing.Point(10, 46);
            this.lblAuthentication.Name = "lblAuthentication";
            this.lblAuthentication.Size = new System.Drawing.Size(78, 13);
            this.lblAuthentication.TabIndex = 2;
            this.lblAuthentication.Text = "Authentication:";
            this.lblAuthentication.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.Location = new System.Drawing.Point(54, 72);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(33, 13);
            this.lblFrom.TabIndex = 4;
            this.lblFrom.Text = "From:";
            this.lblFrom.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCC
            // 
            this.lblCC.AutoSize = true;
            this.lblCC.Location = new System.Drawing.Point(63, 98);
            this.lblCC.Name = "lblCC";
            this.lblCC.Size = new System.Drawing.Size(24, 13);
            this.lblCC.TabIndex = 6;
            this.lblCC.Text = "CC:";
            this.lblCC.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblSubject
            // 
            this.lblSubject.AutoSize = true;
            this.lblSubject.Location = new System.Drawing.Point(41, 124);
            this.lblSubject.Name = "lblSubject";
            this.lblSubject.Size = new System.Drawing.Size(46, 13);
            this.lblSubject.TabIndex = 8;
            this.lblSubject.Text = "Subject:";
            this.lblSubject.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblBody
            // 
            this.lblBody.AutoSize = true;
            this.lblBody.Location = new System.Drawing.Point(53, 150);
            this.lblBody.Name = "lblBody";
            this.lblBody.Size = new System.Drawing.Size(34, 13);
            this.lblBody.TabIndex = 10;
            this.lblBody.Text = "Body:";
            this.lblBody.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTo
            // 
            this.txtTo.Location = new System.Drawing.Point(92, 17);
            this.txtTo.Name = "txtTo";
            this.txtTo.Size = new System.Drawing.Size(276, 20);
            this.txtTo.TabIndex = 1;
            this.txtTo.TextChanged += new System.EventHandler(this.txtTo_TextChanged);
            // 
            // txtAuthentication
            // 
            this.txtAuthentication.Location = new System.Drawing.Point(92, 43);
            this.txtAuthentication.Name = "txtAuthentication";
            this.txtAuthentication.Size = new System.Drawing.Size(276, 20);
            this.txtAuthentication.TabIndex = 3;
            this.txtAuthentication.TextChanged += new System.EventHandler(this.txtAuthentication_TextChanged);
            // 
            // txtFrom
            // 
            this.txtFrom.Location = new System.Drawing.Point(92, 69);
            this.txtFrom.Name = "txtFrom";
            this.txtFrom.Size = new System.Drawing.Size(276, 20);
            this.txtFrom.TabIndex = 5;
            this.txtFrom.TextChanged += new System.EventHandler(this.txtFrom_TextChanged);
            // 
            // txtCC
            // 
            this.txtCC.Location = new System.Drawing.Point(92, 95);
            this.txtCC.Name = "txtCC";
            this.txtCC.Size = new System.Drawing.Size(276, 20);
            this.txtCC.TabIndex = 7;
            this.txtCC.TextChanged += new System.EventHandler(this.txtCC_TextChanged);
            // 
            // txtSubject
            // 
            this.txtSubject.Location = new System.Drawing.Point(92, 121);
            this.txtSubject.Name = "txtSubject";
            this.txtSubject.Size = new System.Drawing.Size(276, 20);
            this.txtSubject.TabIndex = 9;
            this.txtSubject.TextChanged += new System.EventHandler(this.txtSubject_TextChanged);
            // 
            // txtBody
            // 
            this.txtBody.Location = new System.Drawing.Point(92, 147);
            this.txtBody.Multiline = true;
            this.txtBody.Name = "txtBody";
            this.txtBody.Size = new System.Drawing.Size(276, 65);
            this.txtBody.TabIndex = 11;
            this.txtBody.TextChanged += new System.EventHandler(this.txtBody_TextChanged);
            // 
            // fraDisplay
            // 
            this.fraDisplay.Controls.Add(this.cmdSend);
            this.fraDisplay.Controls.Add(this.cmdClear);
            this.fraDisplay.Controls.Add(this.txtDisplay);
            this.fraDisplay.Location = new System.Drawing.Point(6, 389);
            this.fraDisplay.Name = "fraDisplay";
            this.fraDisplay.Size = new System.Drawing.Size(376, 204);
            this.fraDisplay.TabIndex = 2;
            this.fraDisplay.TabStop = false;
            this.fraDisplay.Text = "Transaction";
            // 
            // txtDisplay
            // 
            this.txtDisplay.Location = new System.Drawing.Point(8, 19);
            this.txtDisplay.Multiline = true;
            this.txtDisplay.Name = "txtDisplay";
            this.txtDisplay.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDisplay.Size = new System.Drawing.Size(360, 131);
            this.txtDisplay.TabIndex = 2;
            this.txtDisplay.WordWrap = false;
            // 
            // cmdClear
            // 
            this.cmdClear.Location = new System.Drawing.Point(180, 162);
            this.cmdClear.Name = "cmdClear";
            this.cmdClear.Size = new System.Drawing.Size(90, 32);
            this.cmdClear.TabIndex = 1;
            this.cmdClear.Text = "Clear Display";
            this.cmdClear.UseVisualStyleBackColor = true;
            this.cmdClear.Click += new System.EventHandler(this.cmdClear_Click);
            // 
            // cmdSend
            // 
            this.cmdSend.Location = new System.Drawing.Point(278, 162);
            this.cmdSend.Name = "cmdSend";
            this.cmdSend.Size = new System.Drawing.Size(90, 32);
            this.cmdSend.TabIndex = 0;
            this.cmdSend.Text = "Send";
            this.cmdSend.UseVisualStyleBackColor = true;
            this.cmdSend.Click += new System.EventHandler(this.cmdSend_Click);
            // 
            // sbrStatus
            // 
            this.sbrStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslStatus,
            this.tsslTime});
            this.sbrStatus.Location = new System.Drawing.Point(0, 598);
            this.sbrStatus.Name = "sbrStatus";
            this.sbrStatus.ShowItemToolTips = true;
            this.sbrStatus.Size = new System.Drawing.Size(387, 24);
            this.sbrStatus.SizingGrip = false;
            this.sbrStatus.TabIndex = 3;
            this.sbrStatus.Text = "statusStrip1";
            // 
            // tsslStatus
            // 
            this.tsslStatus.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslStatus.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslStatus.Name = "tsslStatus";
            this.tsslStatus.Size = new System.Drawing.Size(186, 19);
            this.tsslStatus.Spring = true;
            this.tsslStatus.Text = "Idle";
            this.tsslStatus.ToolTipText = "Connection status...";
            // 
            // tsslTime
            // 
            this.tsslTime.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.tsslTime.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenOuter;
            this.tsslTime.Name = "tsslTime";
            this.tsslTime.Size = new System.Drawing.Size(186, 19);
            this.tsslTime.Spring = true;
            this.tsslTime.Text = "Current Time";
            this.tsslTime.ToolTipText = "Current system time and date...";
            // 
            // tmrClock
            // 
            this.tmrClock.Enabled = true;
            this.tmrClock.Interval = 1000;
            this.tmrClock.Tick += new System.EventHandler(this.tmrClock_Tick);
            // 
            // tmrConnection
            // 
            this.tmrConnection.Interval = 250;
            this.tmrConnection.Tick += new System.EventHandler(this.tmrConnection_Tick);
            // 
            // Main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(387, 622);
            this.Controls.Add(this.sbrStatus);
            this.Controls.Add(this.fraDisplay);
            this.Controls.Add(this.fraMain);
            this.Controls.Add(this.fraSMTPServer);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "Main";
            this.Text = "SMTP Test Tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Main_FormClosing);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.fraSMTPServer.ResumeLayout(false);
            this.fraSMTPServer.PerformLayout();
            this.fraAuthentication.ResumeLayout(false);
            this.fraAuthentication.PerformLayout();
            this.fraMain.ResumeLayout(false);
            this.fraMain.PerformLayout();
            this.fraDisplay.ResumeLayout(false);
            this.fraDisplay.PerformLayout();
            this.sbrStatus.ResumeLayout(false);
            this.sbrStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem userGuideToolStripMenuItem;

        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.GroupBox fraSMTPServer;
        private System.Windows.Forms.GroupBox fraAuthentication;
        private System.Windows.Forms.CheckBox chbUse_Authentication;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtAccountName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblAccountName;
        private System.Windows.Forms.TextBox txtRemotePort;
        private System.Windows.Forms.Label lblRemotePort;
        private System.Windows.Forms.TextBox txtRemoteHost;
        private System.Windows.Forms.Label lblRemoteHost;
        private System.Windows.Forms.GroupBox fraMain;
        private System.Windows.Forms.TextBox txtBody;
        private System.Windows.Forms.TextBox txtSubject;
        private System.Windows.Forms.TextBox txtCC;
        private System.Windows.Forms.TextBox txtFrom;
        private System.Windows.Forms.TextBox txtAuthentication;
        private System.Windows.Forms.TextBox txtTo;
        private System.Windows.Forms.Label lblBody;
        private System.Windows.Forms.Label lblSubject;
        private System.Windows.Forms.Label lblCC;
        private System.Windows.Forms.Label lblFrom;
        private System.Windows.Forms.Label lblAuthentication;
        private System.Windows.Forms.Label lblTo;
        private System.Windows.Forms.GroupBox fraDisplay;
        private System.Windows.Forms.Button cmdSend;
        private System.Windows.Forms.Button cmdClear;
        private System.Windows.Forms.TextBox txtDisplay;
        private System.Windows.Forms.StatusStrip sbrStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslStatus;
        private System.Windows.Forms.ToolStripStatusLabel tsslTime;

        /// <summary>Tool Tip</summary>
        private System.Windows.Forms.ToolTip toolTip1;
        /// <summary>Clock/Timer</summary>
        private System.Windows.Forms.Timer tmrClock;
        /// <summary>Connection Timer</summary>
        private System.Windows.Forms.Timer tmrConnection;
    }
}
