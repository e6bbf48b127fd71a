namespace quickSMTP
{
    partial class FormAccountEdit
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
            this.labEmail = new System.Windows.Forms.Label();
            this.labFolder = new System.Windows.Forms.Label();
            this.groupPassword = new System.Windows.Forms.GroupBox();
            this.labPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.labPassword2 = new System.Windows.Forms.Label();
            this.txtPassword2 = new System.Windows.Forms.TextBox();
            this.groupDelete = new System.Windows.Forms.GroupBox();
            this.chkDelete = new System.Windows.Forms.CheckBox();
            this.chkDeleteMail = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.groupPassword.SuspendLayout();
            this.groupDelete.SuspendLayout();
            this.SuspendLayout();
            // 
            // labEmail
            // 
            this.labEmail.AutoSize = true;
            this.labEmail.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labEmail.Location = new System.Drawing.Point(12, 12);
            this.labEmail.Name = "labEmail";
            // 
            // labFolder
            // 
            this.labFolder.AutoEllipsis = true;
            this.labFolder.Location = new System.Drawing.Point(12, 34);
            this.labFolder.Name = "labFolder";
            this.labFolder.Size = new System.Drawing.Size(396, 16);
            // 
            // groupPassword
            // 
            this.groupPassword.Controls.Add(this.labPassword);
            this.groupPassword.Controls.Add(this.txtPassword);
            this.groupPassword.Controls.Add(this.labPassword2);
            this.groupPassword.Controls.Add(this.txtPassword2);
            this.groupPassword.Location = new System.Drawing.Point(12, 58);
            this.groupPassword.Name = "groupPassword";
            this.groupPassword.Size = new System.Drawing.Size(396, 82);
            this.groupPassword.TabIndex = 0;
            this.groupPassword.TabStop = false;
            this.groupPassword.Text = "Change the password";
            // 
            // labPassword
            // 
            this.labPassword.AutoSize = true;
            this.labPassword.Location = new System.Drawing.Point(10, 25);
            this.labPassword.Name = "labPassword";
            this.labPassword.Text = "New password:";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(130, 22);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new System.Drawing.Size(160, 20);
            this.txtPassword.TabIndex = 0;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // labPassword2
            // 
            this.labPassword2.AutoSize = true;
            this.labPassword2.Location = new System.Drawing.Point(10, 53);
            this.labPassword2.Name = "labPassword2";
            this.labPassword2.Text = "Repeat password:";
            // 
            // txtPassword2
            // 
            this.txtPassword2.Location = new System.Drawing.Point(130, 50);
            this.txtPassword2.Name = "txtPassword2";
            this.txtPassword2.Size = new System.Drawing.Size(160, 20);
            this.txtPassword2.TabIndex = 1;
            this.txtPassword2.UseSystemPasswordChar = true;
            // 
            // groupDelete
            // 
            this.groupDelete.Controls.Add(this.chkDelete);
            this.groupDelete.Controls.Add(this.chkDeleteMail);
            this.groupDelete.Location = new System.Drawing.Point(12, 148);
            this.groupDelete.Name = "groupDelete";
            this.groupDelete.Size = new System.Drawing.Size(396, 72);
            this.groupDelete.TabIndex = 1;
            this.groupDelete.TabStop = false;
            this.groupDelete.Text = "Delete";
            // 
            // chkDelete
            // 
            this.chkDelete.AutoSize = true;
            this.chkDelete.Location = new System.Drawing.Point(10, 20);
            this.chkDelete.Name = "chkDelete";
            this.chkDelete.TabIndex = 0;
            this.chkDelete.Text = "Delete this account";
            this.chkDelete.UseVisualStyleBackColor = true;
            this.chkDelete.CheckedChanged += new System.EventHandler(this.chkDelete_CheckedChanged);
            // 
            // chkDeleteMail
            // 
            this.chkDeleteMail.AutoSize = true;
            this.chkDeleteMail.Enabled = false;
            this.chkDeleteMail.Location = new System.Drawing.Point(28, 44);
            this.chkDeleteMail.Name = "chkDeleteMail";
            this.chkDeleteMail.TabIndex = 1;
            this.chkDeleteMail.Text = "Also delete its stored mail";
            this.chkDeleteMail.UseVisualStyleBackColor = true;
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(252, 230);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 2;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(333, 230);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormAccountEdit
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(420, 267);
            this.Controls.Add(this.labEmail);
            this.Controls.Add(this.labFolder);
            this.Controls.Add(this.groupPassword);
            this.Controls.Add(this.groupDelete);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAccountEdit";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Account";
            this.groupPassword.ResumeLayout(false);
            this.groupPassword.PerformLayout();
            this.groupDelete.ResumeLayout(false);
            this.groupDelete.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labEmail;
        private System.Windows.Forms.Label labFolder;
        private System.Windows.Forms.GroupBox groupPassword;
        private System.Windows.Forms.Label labPassword;
        internal System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.Label labPassword2;
        internal System.Windows.Forms.TextBox txtPassword2;
        private System.Windows.Forms.GroupBox groupDelete;
        internal System.Windows.Forms.CheckBox chkDelete;
        internal System.Windows.Forms.CheckBox chkDeleteMail;
        internal System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
