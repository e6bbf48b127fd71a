namespace quickSMTP
{
    partial class FormDomainsCatch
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
            this.labDomain = new System.Windows.Forms.Label();
            this.labCatchAll = new System.Windows.Forms.Label();
            this.cmbCatchAll = new System.Windows.Forms.ComboBox();
            this.labCatchAllInfo = new System.Windows.Forms.Label();
            this.labCatchNone = new System.Windows.Forms.Label();
            this.cmbCatchNone = new System.Windows.Forms.ComboBox();
            this.labCatchNoneInfo = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labDomain
            // 
            this.labDomain.AutoSize = true;
            this.labDomain.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.labDomain.Location = new System.Drawing.Point(12, 12);
            this.labDomain.Name = "labDomain";
            // 
            // labCatchAll
            // 
            this.labCatchAll.AutoSize = true;
            this.labCatchAll.Location = new System.Drawing.Point(12, 45);
            this.labCatchAll.Name = "labCatchAll";
            this.labCatchAll.Text = "Catch-all mailbox:";
            // 
            // cmbCatchAll
            // 
            this.cmbCatchAll.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatchAll.Location = new System.Drawing.Point(130, 42);
            this.cmbCatchAll.Name = "cmbCatchAll";
            this.cmbCatchAll.Size = new System.Drawing.Size(250, 21);
            this.cmbCatchAll.TabIndex = 0;
            // 
            // labCatchAllInfo
            // 
            this.labCatchAllInfo.ForeColor = System.Drawing.Color.Gray;
            this.labCatchAllInfo.Location = new System.Drawing.Point(130, 67);
            this.labCatchAllInfo.Name = "labCatchAllInfo";
            this.labCatchAllInfo.Size = new System.Drawing.Size(250, 30);
            this.labCatchAllInfo.Text = "Gets a copy of every mail delivered to an account of this domain.";
            // 
            // labCatchNone
            // 
            this.labCatchNone.AutoSize = true;
            this.labCatchNone.Location = new System.Drawing.Point(12, 108);
            this.labCatchNone.Name = "labCatchNone";
            this.labCatchNone.Text = "Catch-none mailbox:";
            // 
            // cmbCatchNone
            // 
            this.cmbCatchNone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCatchNone.Location = new System.Drawing.Point(130, 105);
            this.cmbCatchNone.Name = "cmbCatchNone";
            this.cmbCatchNone.Size = new System.Drawing.Size(250, 21);
            this.cmbCatchNone.TabIndex = 1;
            // 
            // labCatchNoneInfo
            // 
            this.labCatchNoneInfo.ForeColor = System.Drawing.Color.Gray;
            this.labCatchNoneInfo.Location = new System.Drawing.Point(130, 130);
            this.labCatchNoneInfo.Name = "labCatchNoneInfo";
            this.labCatchNoneInfo.Size = new System.Drawing.Size(250, 30);
            this.labCatchNoneInfo.Text = "Gets the mail to addresses of this domain that have no account; without it such mail is refused.";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(224, 172);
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
            this.btnCancel.Location = new System.Drawing.Point(305, 172);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormDomainsCatch
            // 
            this.AcceptButton = this.btnSave;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(394, 209);
            this.Controls.Add(this.labDomain);
            this.Controls.Add(this.labCatchAll);
            this.Controls.Add(this.cmbCatchAll);
            this.Controls.Add(this.labCatchAllInfo);
            this.Controls.Add(this.labCatchNone);
            this.Controls.Add(this.cmbCatchNone);
            this.Controls.Add(this.labCatchNoneInfo);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDomainsCatch";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Catch all/none";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labDomain;
        private System.Windows.Forms.Label labCatchAll;
        internal System.Windows.Forms.ComboBox cmbCatchAll;
        private System.Windows.Forms.Label labCatchAllInfo;
        private System.Windows.Forms.Label labCatchNone;
        internal System.Windows.Forms.ComboBox cmbCatchNone;
        private System.Windows.Forms.Label labCatchNoneInfo;
        internal System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
