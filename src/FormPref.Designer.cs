namespace quickSMTP
{
    partial class FormPref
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
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.labHostName = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.labServerEmail = new System.Windows.Forms.Label();
            this.txtServerEmail = new System.Windows.Forms.TextBox();
            this.labListenOnIP = new System.Windows.Forms.Label();
            this.cmbListenOnIP = new System.Windows.Forms.ComboBox();
            this.labListenPort = new System.Windows.Forms.Label();
            this.txtListenPort = new System.Windows.Forms.TextBox();
            this.labListenPortPOP = new System.Windows.Forms.Label();
            this.txtListenPortPOP = new System.Windows.Forms.TextBox();
            this.labQueueProcessigTime = new System.Windows.Forms.Label();
            this.txtQueueProcessigTime = new System.Windows.Forms.TextBox();
            this.labGiveUpAttempts = new System.Windows.Forms.Label();
            this.txtGiveUpAttempts = new System.Windows.Forms.TextBox();
            this.labLanguage = new System.Windows.Forms.Label();
            this.cmbLanguage = new System.Windows.Forms.ComboBox();
            this.labNote = new System.Windows.Forms.Label();
            this.chkImmediateDelivery = new System.Windows.Forms.CheckBox();
            this.chkDoNoEraseFromQueue = new System.Windows.Forms.CheckBox();
            this.chkAutoStartSMTP = new System.Windows.Forms.CheckBox();
            this.chkAutoStartPOP = new System.Windows.Forms.CheckBox();
            this.chkStartMinimized = new System.Windows.Forms.CheckBox();
            this.chkShowBaloonOnMinimize = new System.Windows.Forms.CheckBox();
            this.chkLockPOPBox = new System.Windows.Forms.CheckBox();
            this.chkPOPNoPlainAuth = new System.Windows.Forms.CheckBox();
            this.chkSMTPAuthCramMD5Only = new System.Windows.Forms.CheckBox();
            this.chkAllowLocalSendersFromAuth = new System.Windows.Forms.CheckBox();
            this.chkSendDebugData = new System.Windows.Forms.CheckBox();
            this.grpServer.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.labHostName);
            this.grpServer.Controls.Add(this.txtHostName);
            this.grpServer.Controls.Add(this.labServerEmail);
            this.grpServer.Controls.Add(this.txtServerEmail);
            this.grpServer.Controls.Add(this.labListenOnIP);
            this.grpServer.Controls.Add(this.cmbListenOnIP);
            this.grpServer.Controls.Add(this.labListenPort);
            this.grpServer.Controls.Add(this.txtListenPort);
            this.grpServer.Controls.Add(this.labListenPortPOP);
            this.grpServer.Controls.Add(this.txtListenPortPOP);
            this.grpServer.Controls.Add(this.labQueueProcessigTime);
            this.grpServer.Controls.Add(this.txtQueueProcessigTime);
            this.grpServer.Controls.Add(this.labGiveUpAttempts);
            this.grpServer.Controls.Add(this.txtGiveUpAttempts);
            this.grpServer.Controls.Add(this.labLanguage);
            this.grpServer.Controls.Add(this.cmbLanguage);
            this.grpServer.Controls.Add(this.labNote);
            this.grpServer.Location = new System.Drawing.Point(12, 12);
            this.grpServer.Name = "grpServer";
            this.grpServer.Size = new System.Drawing.Size(322, 330);
            this.grpServer.TabIndex = 0;
            this.grpServer.TabStop = false;
            this.grpServer.Text = "Server";
            // 
            // labHostName
            // 
            this.labHostName.AutoSize = true;
            this.labHostName.Location = new System.Drawing.Point(10, 27);
            this.labHostName.Name = "labHostName";
            this.labHostName.TabIndex = 0;
            this.labHostName.Text = "Host name:";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(160, 24);
            this.txtHostName.Name = "txtHostName";
            this.txtHostName.Size = new System.Drawing.Size(150, 20);
            this.txtHostName.TabIndex = 1;
            this.txtHostName.Tag = "HostName";
            // 
            // labServerEmail
            // 
            this.labServerEmail.AutoSize = true;
            this.labServerEmail.Location = new System.Drawing.Point(10, 57);
            this.labServerEmail.Name = "labServerEmail";
            this.labServerEmail.TabIndex = 2;
            this.labServerEmail.Text = "Server address:";
            // 
            // txtServerEmail
            // 
            this.txtServerEmail.Location = new System.Drawing.Point(160, 54);
            this.txtServerEmail.Name = "txtServerEmail";
            this.txtServerEmail.Size = new System.Drawing.Size(150, 20);
            this.txtServerEmail.TabIndex = 3;
            this.txtServerEmail.Tag = "ServerEmail";
            // 
            // labListenOnIP
            // 
            this.labListenOnIP.AutoSize = true;
            this.labListenOnIP.Location = new System.Drawing.Point(10, 87);
            this.labListenOnIP.Name = "labListenOnIP";
            this.labListenOnIP.TabIndex = 4;
            this.labListenOnIP.Text = "Listen on:";
            // 
            // cmbListenOnIP
            // 
            this.cmbListenOnIP.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbListenOnIP.Location = new System.Drawing.Point(160, 84);
            this.cmbListenOnIP.Name = "cmbListenOnIP";
            this.cmbListenOnIP.Size = new System.Drawing.Size(150, 21);
            this.cmbListenOnIP.TabIndex = 5;
            // 
            // labListenPort
            // 
            this.labListenPort.AutoSize = true;
            this.labListenPort.Location = new System.Drawing.Point(10, 117);
            this.labListenPort.Name = "labListenPort";
            this.labListenPort.TabIndex = 6;
            this.labListenPort.Text = "SMTP port:";
            // 
            // txtListenPort
            // 
            this.txtListenPort.Location = new System.Drawing.Point(160, 114);
            this.txtListenPort.Name = "txtListenPort";
            this.txtListenPort.Size = new System.Drawing.Size(150, 20);
            this.txtListenPort.TabIndex = 7;
            this.txtListenPort.Tag = "ListenPort";
            // 
            // labListenPortPOP
            // 
            this.labListenPortPOP.AutoSize = true;
            this.labListenPortPOP.Location = new System.Drawing.Point(10, 147);
            this.labListenPortPOP.Name = "labListenPortPOP";
            this.labListenPortPOP.TabIndex = 8;
            this.labListenPortPOP.Text = "POP3 port:";
            // 
            // txtListenPortPOP
            // 
            this.txtListenPortPOP.Location = new System.Drawing.Point(160, 144);
            this.txtListenPortPOP.Name = "txtListenPortPOP";
            this.txtListenPortPOP.Size = new System.Drawing.Size(150, 20);
            this.txtListenPortPOP.TabIndex = 9;
            this.txtListenPortPOP.Tag = "ListenPortPOP";
            // 
            // labQueueProcessigTime
            // 
            this.labQueueProcessigTime.AutoSize = true;
            this.labQueueProcessigTime.Location = new System.Drawing.Point(10, 177);
            this.labQueueProcessigTime.Name = "labQueueProcessigTime";
            this.labQueueProcessigTime.TabIndex = 10;
            this.labQueueProcessigTime.Text = "Queue interval (minutes):";
            // 
            // txtQueueProcessigTime
            // 
            this.txtQueueProcessigTime.Location = new System.Drawing.Point(160, 174);
            this.txtQueueProcessigTime.Name = "txtQueueProcessigTime";
            this.txtQueueProcessigTime.Size = new System.Drawing.Size(150, 20);
            this.txtQueueProcessigTime.TabIndex = 11;
            this.txtQueueProcessigTime.Tag = "QueueProcessigTime";
            // 
            // labGiveUpAttempts
            // 
            this.labGiveUpAttempts.AutoSize = true;
            this.labGiveUpAttempts.Location = new System.Drawing.Point(10, 207);
            this.labGiveUpAttempts.Name = "labGiveUpAttempts";
            this.labGiveUpAttempts.TabIndex = 12;
            this.labGiveUpAttempts.Text = "Give up after attempts:";
            // 
            // txtGiveUpAttempts
            // 
            this.txtGiveUpAttempts.Location = new System.Drawing.Point(160, 204);
            this.txtGiveUpAttempts.Name = "txtGiveUpAttempts";
            this.txtGiveUpAttempts.Size = new System.Drawing.Size(150, 20);
            this.txtGiveUpAttempts.TabIndex = 13;
            this.txtGiveUpAttempts.Tag = "GiveUpAttempts";
            // 
            // labLanguage
            // 
            this.labLanguage.AutoSize = true;
            this.labLanguage.Location = new System.Drawing.Point(10, 237);
            this.labLanguage.Name = "labLanguage";
            this.labLanguage.TabIndex = 14;
            this.labLanguage.Text = "Language:";
            // 
            // cmbLanguage
            // 
            this.cmbLanguage.Items.AddRange(new object[] { "English", "Български" });
            this.cmbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbLanguage.Location = new System.Drawing.Point(160, 234);
            this.cmbLanguage.Name = "cmbLanguage";
            this.cmbLanguage.Size = new System.Drawing.Size(150, 21);
            this.cmbLanguage.TabIndex = 15;
            // 
            // labNote
            // 
            this.labNote.Location = new System.Drawing.Point(10, 270);
            this.labNote.Name = "labNote";
            this.labNote.Size = new System.Drawing.Size(300, 60);
            this.labNote.TabIndex = 16;
            this.labNote.Text = "A new listen address or port takes effect at the next server start, a new language at the next program start.";
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.chkImmediateDelivery);
            this.grpOptions.Controls.Add(this.chkDoNoEraseFromQueue);
            this.grpOptions.Controls.Add(this.chkAutoStartSMTP);
            this.grpOptions.Controls.Add(this.chkAutoStartPOP);
            this.grpOptions.Controls.Add(this.chkStartMinimized);
            this.grpOptions.Controls.Add(this.chkShowBaloonOnMinimize);
            this.grpOptions.Controls.Add(this.chkLockPOPBox);
            this.grpOptions.Controls.Add(this.chkPOPNoPlainAuth);
            this.grpOptions.Controls.Add(this.chkSMTPAuthCramMD5Only);
            this.grpOptions.Controls.Add(this.chkAllowLocalSendersFromAuth);
            this.grpOptions.Controls.Add(this.chkSendDebugData);
            this.grpOptions.Location = new System.Drawing.Point(346, 12);
            this.grpOptions.Name = "grpOptions";
            this.grpOptions.Size = new System.Drawing.Size(300, 330);
            this.grpOptions.TabIndex = 1;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = "Options";
            // 
            // chkImmediateDelivery
            // 
            this.chkImmediateDelivery.AutoSize = true;
            this.chkImmediateDelivery.Location = new System.Drawing.Point(12, 24);
            this.chkImmediateDelivery.Name = "chkImmediateDelivery";
            this.chkImmediateDelivery.TabIndex = 17;
            this.chkImmediateDelivery.Tag = "ImmediateDelivery";
            this.chkImmediateDelivery.Text = "Deliver new mail immediately";
            this.chkImmediateDelivery.UseVisualStyleBackColor = true;
            // 
            // chkDoNoEraseFromQueue
            // 
            this.chkDoNoEraseFromQueue.AutoSize = true;
            this.chkDoNoEraseFromQueue.Location = new System.Drawing.Point(12, 51);
            this.chkDoNoEraseFromQueue.Name = "chkDoNoEraseFromQueue";
            this.chkDoNoEraseFromQueue.TabIndex = 18;
            this.chkDoNoEraseFromQueue.Tag = "DoNoEraseFromQueue";
            this.chkDoNoEraseFromQueue.Text = "Keep delivered mail in the queue";
            this.chkDoNoEraseFromQueue.UseVisualStyleBackColor = true;
            // 
            // chkAutoStartSMTP
            // 
            this.chkAutoStartSMTP.AutoSize = true;
            this.chkAutoStartSMTP.Location = new System.Drawing.Point(12, 78);
            this.chkAutoStartSMTP.Name = "chkAutoStartSMTP";
            this.chkAutoStartSMTP.TabIndex = 19;
            this.chkAutoStartSMTP.Tag = "AutoStartSMTP";
            this.chkAutoStartSMTP.Text = "Start the SMTP server with the program";
            this.chkAutoStartSMTP.UseVisualStyleBackColor = true;
            // 
            // chkAutoStartPOP
            // 
            this.chkAutoStartPOP.AutoSize = true;
            this.chkAutoStartPOP.Location = new System.Drawing.Point(12, 105);
            this.chkAutoStartPOP.Name = "chkAutoStartPOP";
            this.chkAutoStartPOP.TabIndex = 20;
            this.chkAutoStartPOP.Tag = "AutoStartPOP";
            this.chkAutoStartPOP.Text = "Start the POP3 server with the program";
            this.chkAutoStartPOP.UseVisualStyleBackColor = true;
            // 
            // chkStartMinimized
            // 
            this.chkStartMinimized.AutoSize = true;
            this.chkStartMinimized.Location = new System.Drawing.Point(12, 132);
            this.chkStartMinimized.Name = "chkStartMinimized";
            this.chkStartMinimized.TabIndex = 21;
            this.chkStartMinimized.Tag = "StartMinimized";
            this.chkStartMinimized.Text = "Start minimized";
            this.chkStartMinimized.UseVisualStyleBackColor = true;
            // 
            // chkShowBaloonOnMinimize
            // 
            this.chkShowBaloonOnMinimize.AutoSize = true;
            this.chkShowBaloonOnMinimize.Location = new System.Drawing.Point(12, 159);
            this.chkShowBaloonOnMinimize.Name = "chkShowBaloonOnMinimize";
            this.chkShowBaloonOnMinimize.TabIndex = 22;
            this.chkShowBaloonOnMinimize.Tag = "ShowBaloonOnMinimize";
            this.chkShowBaloonOnMinimize.Text = "Show a balloon when minimized";
            this.chkShowBaloonOnMinimize.UseVisualStyleBackColor = true;
            // 
            // chkLockPOPBox
            // 
            this.chkLockPOPBox.AutoSize = true;
            this.chkLockPOPBox.Location = new System.Drawing.Point(12, 186);
            this.chkLockPOPBox.Name = "chkLockPOPBox";
            this.chkLockPOPBox.TabIndex = 23;
            this.chkLockPOPBox.Tag = "LockPOPBox";
            this.chkLockPOPBox.Text = "Lock a POP3 mailbox while it is in use";
            this.chkLockPOPBox.UseVisualStyleBackColor = true;
            // 
            // chkPOPNoPlainAuth
            // 
            this.chkPOPNoPlainAuth.AutoSize = true;
            this.chkPOPNoPlainAuth.Location = new System.Drawing.Point(12, 213);
            this.chkPOPNoPlainAuth.Name = "chkPOPNoPlainAuth";
            this.chkPOPNoPlainAuth.TabIndex = 24;
            this.chkPOPNoPlainAuth.Tag = "POPNoPlainAuth";
            this.chkPOPNoPlainAuth.Text = "Refuse plain-text POP3 login";
            this.chkPOPNoPlainAuth.UseVisualStyleBackColor = true;
            // 
            // chkSMTPAuthCramMD5Only
            // 
            this.chkSMTPAuthCramMD5Only.AutoSize = true;
            this.chkSMTPAuthCramMD5Only.Location = new System.Drawing.Point(12, 240);
            this.chkSMTPAuthCramMD5Only.Name = "chkSMTPAuthCramMD5Only";
            this.chkSMTPAuthCramMD5Only.TabIndex = 25;
            this.chkSMTPAuthCramMD5Only.Tag = "SMTPAuthCramMD5Only";
            this.chkSMTPAuthCramMD5Only.Text = "SMTP login with CRAM-MD5 only";
            this.chkSMTPAuthCramMD5Only.UseVisualStyleBackColor = true;
            // 
            // chkAllowLocalSendersFromAuth
            // 
            this.chkAllowLocalSendersFromAuth.AutoSize = true;
            this.chkAllowLocalSendersFromAuth.Location = new System.Drawing.Point(12, 267);
            this.chkAllowLocalSendersFromAuth.Name = "chkAllowLocalSendersFromAuth";
            this.chkAllowLocalSendersFromAuth.TabIndex = 26;
            this.chkAllowLocalSendersFromAuth.Tag = "AllowLocalSendersFromAuth";
            this.chkAllowLocalSendersFromAuth.Text = "Local senders only after login";
            this.chkAllowLocalSendersFromAuth.UseVisualStyleBackColor = true;
            // 
            // chkSendDebugData
            // 
            this.chkSendDebugData.AutoSize = true;
            this.chkSendDebugData.Location = new System.Drawing.Point(12, 294);
            this.chkSendDebugData.Name = "chkSendDebugData";
            this.chkSendDebugData.TabIndex = 27;
            this.chkSendDebugData.Tag = "SendDebugData";
            this.chkSendDebugData.Text = "Send diagnostics data";
            this.chkSendDebugData.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(490, 354);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(571, 354);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormPref
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(658, 391);
            this.Controls.Add(this.grpServer);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPref";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label labHostName;
        private System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.Label labServerEmail;
        private System.Windows.Forms.TextBox txtServerEmail;
        private System.Windows.Forms.Label labListenOnIP;
        private System.Windows.Forms.ComboBox cmbListenOnIP;
        private System.Windows.Forms.Label labListenPort;
        private System.Windows.Forms.TextBox txtListenPort;
        private System.Windows.Forms.Label labListenPortPOP;
        private System.Windows.Forms.TextBox txtListenPortPOP;
        private System.Windows.Forms.Label labQueueProcessigTime;
        private System.Windows.Forms.TextBox txtQueueProcessigTime;
        private System.Windows.Forms.Label labGiveUpAttempts;
        private System.Windows.Forms.TextBox txtGiveUpAttempts;
        private System.Windows.Forms.Label labLanguage;
        private System.Windows.Forms.ComboBox cmbLanguage;
        private System.Windows.Forms.Label labNote;
        private System.Windows.Forms.CheckBox chkImmediateDelivery;
        private System.Windows.Forms.CheckBox chkDoNoEraseFromQueue;
        private System.Windows.Forms.CheckBox chkAutoStartSMTP;
        private System.Windows.Forms.CheckBox chkAutoStartPOP;
        private System.Windows.Forms.CheckBox chkStartMinimized;
        private System.Windows.Forms.CheckBox chkShowBaloonOnMinimize;
        private System.Windows.Forms.CheckBox chkLockPOPBox;
        private System.Windows.Forms.CheckBox chkPOPNoPlainAuth;
        private System.Windows.Forms.CheckBox chkSMTPAuthCramMD5Only;
        private System.Windows.Forms.CheckBox chkAllowLocalSendersFromAuth;
        private System.Windows.Forms.CheckBox chkSendDebugData;
    }
}
