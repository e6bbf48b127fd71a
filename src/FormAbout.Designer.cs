namespace quickSMTP
{
    partial class FormAbout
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
            this.labName = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.labDescription = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtSettings = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.labName.Location = new System.Drawing.Point(12, 12);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(110, 24);
            this.labName.TabIndex = 0;
            this.labName.Text = "Mail server";
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.Location = new System.Drawing.Point(14, 42);
            this.labVersion.Name = "labVersion";
            this.labVersion.Size = new System.Drawing.Size(72, 13);
            this.labVersion.TabIndex = 1;
            this.labVersion.Text = "Version";
            // 
            // labDescription
            // 
            this.labDescription.Location = new System.Drawing.Point(14, 64);
            this.labDescription.Name = "labDescription";
            this.labDescription.Size = new System.Drawing.Size(416, 36);
            this.labDescription.TabIndex = 2;
            this.labDescription.Text = "Description";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.txtSettings);
            this.groupBox1.Location = new System.Drawing.Point(12, 104);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(420, 150);
            this.groupBox1.TabIndex = 3;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Settings";
            // 
            // txtSettings
            // 
            this.txtSettings.BackColor = System.Drawing.SystemColors.Control;
            this.txtSettings.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSettings.Location = new System.Drawing.Point(10, 20);
            this.txtSettings.Multiline = true;
            this.txtSettings.Name = "txtSettings";
            this.txtSettings.ReadOnly = true;
            this.txtSettings.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtSettings.Size = new System.Drawing.Size(400, 122);
            this.txtSettings.TabIndex = 0;
            this.txtSettings.TabStop = false;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(357, 264);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormAbout
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(444, 298);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.labVersion);
            this.Controls.Add(this.labDescription);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAbout";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.Label labVersion;
        private System.Windows.Forms.Label labDescription;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox txtSettings;
        private System.Windows.Forms.Button btnClose;
    }
}
