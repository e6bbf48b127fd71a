namespace quickSMTP
{
    partial class FormSetup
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
            this.labIntro = new System.Windows.Forms.Label();
            this.grpServer = new System.Windows.Forms.GroupBox();
            this.labWorkDir = new System.Windows.Forms.Label();
            this.txtWorkDir = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.labHostName = new System.Windows.Forms.Label();
            this.txtHostName = new System.Windows.Forms.TextBox();
            this.labServerEmail = new System.Windows.Forms.Label();
            this.txtServerEmail = new System.Windows.Forms.TextBox();
            this.labListenIP = new System.Windows.Forms.Label();
            this.cmbListenIP = new System.Windows.Forms.ComboBox();
            this.labSMTPPort = new System.Windows.Forms.Label();
            this.numSMTPPort = new System.Windows.Forms.NumericUpDown();
            this.labPOPPort = new System.Windows.Forms.Label();
            this.numPOPPort = new System.Windows.Forms.NumericUpDown();
            this.grpMailbox = new System.Windows.Forms.GroupBox();
            this.labDomain = new System.Windows.Forms.Label();
            this.txtDomain = new System.Windows.Forms.TextBox();
            this.labUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.labEmail = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpServer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSMTPPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPOPPort)).BeginInit();
            this.grpMailbox.SuspendLayout();
            this.SuspendLayout();
            // 
            // labIntro
            // 
            this.labIntro.Location = new System.Drawing.Point(12, 9);
            this.labIntro.Size = new System.Drawing.Size(416, 30);
            this.labIntro.Text = "Welcome. Fill in these settings to set up the mail server; they can be changed later in the preferences.";
            this.labIntro.Name = "labIntro";
            // 
            // grpServer
            // 
            this.grpServer.Controls.Add(this.labWorkDir);
            this.grpServer.Controls.Add(this.txtWorkDir);
            this.grpServer.Controls.Add(this.btnBrowse);
            this.grpServer.Controls.Add(this.labHostName);
            this.grpServer.Controls.Add(this.txtHostName);
            this.grpServer.Controls.Add(this.labServerEmail);
            this.grpServer.Controls.Add(this.txtServerEmail);
            this.grpServer.Controls.Add(this.labListenIP);
            this.grpServer.Controls.Add(this.cmbListenIP);
            this.grpServer.Controls.Add(this.labSMTPPort);
            this.grpServer.Controls.Add(this.numSMTPPort);
            this.grpServer.Controls.Add(this.labPOPPort);
            this.grpServer.Controls.Add(this.numPOPPort);
            this.grpServer.Location = new System.Drawing.Point(12, 45);
            this.grpServer.Size = new System.Drawing.Size(416, 170);
            this.grpServer.TabIndex = 0;
            this.grpServer.TabStop = false;
            this.grpServer.Text = "Server";
            this.grpServer.Name = "grpServer";
            // 
            // labWorkDir
            // 
            this.labWorkDir.Location = new System.Drawing.Point(10, 25);
            this.labWorkDir.Size = new System.Drawing.Size(110, 13);
            this.labWorkDir.Text = "Work directory:";
            this.labWorkDir.Name = "labWorkDir";
            // 
            // txtWorkDir
            // 
            this.txtWorkDir.Location = new System.Drawing.Point(125, 22);
            this.txtWorkDir.Size = new System.Drawing.Size(245, 20);
            this.txtWorkDir.TabIndex = 0;
            this.txtWorkDir.Name = "txtWorkDir";
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(375, 21);
            this.btnBrowse.Size = new System.Drawing.Size(30, 22);
            this.btnBrowse.TabIndex = 1;
            this.btnBrowse.Text = "...";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            this.btnBrowse.Name = "btnBrowse";
            // 
            // labHostName
            // 
            this.labHostName.Location = new System.Drawing.Point(10, 53);
            this.labHostName.Size = new System.Drawing.Size(110, 13);
            this.labHostName.Text = "Host name:";
            this.labHostName.Name = "labHostName";
            // 
            // txtHostName
            // 
            this.txtHostName.Location = new System.Drawing.Point(125, 50);
            this.txtHostName.Size = new System.Drawing.Size(280, 20);
            this.txtHostName.TabIndex = 2;
            this.txtHostName.Name = "txtHostName";
            // 
            // labServerEmail
            // 
            this.labServerEmail.Location = new System.Drawing.Point(10, 81);
            this.labServerEmail.Size = new System.Drawing.Size(110, 13);
            this.labServerEmail.Text = "Server address:";
            this.labServerEmail.Name = "labServerEmail";
            // 
            // txtServerEmail
            // 
            this.txtServerEmail.Location = new System.Drawing.Point(125, 78);
            this.txtServerEmail.Size = new System.Drawing.Size(280, 20);
            this.txtServerEmail.TabIndex = 3;
            this.txtServerEmail.Name = "txtServerEmail";
            // 
            // labListenIP
            // 
            this.labListenIP.Location = new System.Drawing.Point(10, 109);
            this.labListenIP.Size = new System.Drawing.Size(110, 13);
            this.labListenIP.Text = "Listen on:";
            this.labListenIP.Name = "labListenIP";
            // 
            // cmbListenIP
            // 
            this.cmbListenIP.Location = new System.Drawing.Point(125, 106);
            this.cmbListenIP.Size = new System.Drawing.Size(150, 20);
            this.cmbListenIP.TabIndex = 4;
            this.cmbListenIP.Name = "cmbListenIP";
            // 
            // labSMTPPort
            // 
            this.labSMTPPort.Location = new System.Drawing.Point(10, 137);
            this.labSMTPPort.Size = new System.Drawing.Size(110, 13);
            this.labSMTPPort.Text = "SMTP port:";
            this.labSMTPPort.Name = "labSMTPPort";
            // 
            // numSMTPPort
            // 
            this.numSMTPPort.Location = new System.Drawing.Point(125, 134);
            this.numSMTPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numSMTPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSMTPPort.Size = new System.Drawing.Size(70, 20);
            this.numSMTPPort.TabIndex = 5;
            this.numSMTPPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numSMTPPort.Name = "numSMTPPort";
            // 
            // labPOPPort
            // 
            this.labPOPPort.Location = new System.Drawing.Point(215, 137);
            this.labPOPPort.Size = new System.Drawing.Size(70, 13);
            this.labPOPPort.Text = "POP3 port:";
            this.labPOPPort.Name = "labPOPPort";
            // 
            // numPOPPort
            // 
            this.numPOPPort.Location = new System.Drawing.Point(290, 134);
            this.numPOPPort.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numPOPPort.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPOPPort.Size = new System.Drawing.Size(70, 20);
            this.numPOPPort.TabIndex = 6;
            this.numPOPPort.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numPOPPort.Name = "numPOPPort";
            // 
            // grpMailbox
            // 
            this.grpMailbox.Controls.Add(this.labDomain);
            this.grpMailbox.Controls.Add(this.txtDomain);
            this.grpMailbox.Controls.Add(this.labUser);
            this.grpMailbox.Controls.Add(this.txtUser);
            this.grpMailbox.Controls.Add(this.labPassword);
            this.grpMailbox.Controls.Add(this.txtPassword);
            this.grpMailbox.Controls.Add(this.labEmail);
            this.grpMailbox.Location = new System.Drawing.Point(12, 225);
            this.grpMailbox.Size = new System.Drawing.Size(416, 135);
            this.grpMailbox.TabIndex = 1;
            this.grpMailbox.TabStop = false;
            this.grpMailbox.Text = "First domain and mailbox";
            this.grpMailbox.Name = "grpMailbox";
            // 
            // labDomain
            // 
            this.labDomain.Location = new System.Drawing.Point(10, 25);
            this.labDomain.Size = new System.Drawing.Size(110, 13);
            this.labDomain.Text = "Domain:";
            this.labDomain.Name = "labDomain";
            // 
            // txtDomain
            // 
            this.txtDomain.Location = new System.Drawing.Point(125, 22);
            this.txtDomain.Size = new System.Drawing.Size(280, 20);
            this.txtDomain.TabIndex = 0;
            this.txtDomain.TextChanged += new System.EventHandler(this.mailboxField_TextChanged);
            this.txtDomain.Name = "txtDomain";
            // 
            // labUser
            // 
            this.labUser.Location = new System.Drawing.Point(10, 53);
            this.labUser.Size = new System.Drawing.Size(110, 13);
            this.labUser.Text = "User name:";
            this.labUser.Name = "labUser";
            // 
            // txtUser
            // 
            this.txtUser.Location = new System.Drawing.Point(125, 50);
            this.txtUser.Size = new System.Drawing.Size(280, 20);
            this.txtUser.TabIndex = 1;
            this.txtUser.TextChanged += new System.EventHandler(this.mailboxField_TextChanged);
            this.txtUser.Name = "txtUser";
            // 
            // labPassword
            // 
            this.labPassword.Location = new System.Drawing.Point(10, 81);
            this.labPassword.Size = new System.Drawing.Size(110, 13);
            this.labPassword.Text = "Password:";
            this.labPassword.Name = "labPassword";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(125, 78);
            this.txtPassword.Size = new System.Drawing.Size(280, 20);
            this.txtPassword.TabIndex = 2;
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Name = "txtPassword";
            // 
            // labEmail
            // 
            this.labEmail.ForeColor = System.Drawing.SystemColors.GrayText;
            this.labEmail.Location = new System.Drawing.Point(122, 109);
            this.labEmail.Size = new System.Drawing.Size(283, 13);
            this.labEmail.Text = "Mailbox:";
            this.labEmail.Name = "labEmail";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(272, 372);
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.Name = "btnSave";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(353, 372);
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.Name = "btnCancel";
            // 
            // FormSetup
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(440, 409);
            this.Controls.Add(this.labIntro);
            this.Controls.Add(this.grpServer);
            this.Controls.Add(this.grpMailbox);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail server setup";
            this.grpServer.ResumeLayout(false);
            this.grpServer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numSMTPPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPOPPort)).EndInit();
            this.grpMailbox.ResumeLayout(false);
            this.grpMailbox.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label labIntro;
        private System.Windows.Forms.GroupBox grpServer;
        private System.Windows.Forms.Label labWorkDir;
        internal System.Windows.Forms.TextBox txtWorkDir;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Label labHostName;
        internal System.Windows.Forms.TextBox txtHostName;
        private System.Windows.Forms.Label labServerEmail;
        internal System.Windows.Forms.TextBox txtServerEmail;
        private System.Windows.Forms.Label labListenIP;
        internal System.Windows.Forms.ComboBox cmbListenIP;
        private System.Windows.Forms.Label labSMTPPort;
        internal System.Windows.Forms.NumericUpDown numSMTPPort;
        private System.Windows.Forms.Label labPOPPort;
        internal System.Windows.Forms.NumericUpDown numPOPPort;
        private System.Windows.Forms.GroupBox grpMailbox;
        private System.Windows.Forms.Label labDomain;
        internal System.Windows.Forms.TextBox txtDomain;
        private System.Windows.Forms.Label labUser;
        internal System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label labPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label labEmail;
        internal System.Windows.Forms.Button btnSave;
        internal System.Windows.Forms.Button btnCancel;
    }
}
