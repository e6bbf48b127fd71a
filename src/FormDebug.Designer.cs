namespace quickSMTP
{
    partial class FormDebug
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
            this.labException = new System.Windows.Forms.Label();
            this.txtException = new System.Windows.Forms.TextBox();
            this.labDebugInfo = new System.Windows.Forms.Label();
            this.txtDebugInfo = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labIntro
            // 
            this.labIntro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labIntro.Location = new System.Drawing.Point(12, 9);
            this.labIntro.Name = "labIntro";
            this.labIntro.Size = new System.Drawing.Size(536, 30);
            this.labIntro.Text = "The program hit an error it could not handle and will close when this window is closed. The details below help to find the cause.";
            // 
            // labException
            // 
            this.labException.Location = new System.Drawing.Point(12, 42);
            this.labException.Name = "labException";
            this.labException.Size = new System.Drawing.Size(300, 13);
            this.labException.Text = "Error:";
            // 
            // txtException
            // 
            this.txtException.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtException.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtException.Location = new System.Drawing.Point(12, 58);
            this.txtException.Multiline = true;
            this.txtException.Name = "txtException";
            this.txtException.ReadOnly = true;
            this.txtException.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtException.Size = new System.Drawing.Size(536, 160);
            this.txtException.TabIndex = 1;
            this.txtException.WordWrap = false;
            // 
            // labDebugInfo
            // 
            this.labDebugInfo.Location = new System.Drawing.Point(12, 226);
            this.labDebugInfo.Name = "labDebugInfo";
            this.labDebugInfo.Size = new System.Drawing.Size(300, 13);
            this.labDebugInfo.Text = "Debug log of this session:";
            // 
            // txtDebugInfo
            // 
            this.txtDebugInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDebugInfo.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.txtDebugInfo.Location = new System.Drawing.Point(12, 242);
            this.txtDebugInfo.Multiline = true;
            this.txtDebugInfo.Name = "txtDebugInfo";
            this.txtDebugInfo.ReadOnly = true;
            this.txtDebugInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDebugInfo.Size = new System.Drawing.Size(536, 130);
            this.txtDebugInfo.TabIndex = 2;
            this.txtDebugInfo.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(473, 382);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 25);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormDebug
            // 
            this.AcceptButton = this.btnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(560, 419);
            this.Controls.Add(this.labIntro);
            this.Controls.Add(this.labException);
            this.Controls.Add(this.txtException);
            this.Controls.Add(this.labDebugInfo);
            this.Controls.Add(this.txtDebugInfo);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(400, 350);
            this.Name = "FormDebug";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Program error";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labIntro;
        private System.Windows.Forms.Label labException;
        private System.Windows.Forms.TextBox txtException;
        private System.Windows.Forms.Label labDebugInfo;
        private System.Windows.Forms.TextBox txtDebugInfo;
        private System.Windows.Forms.Button btnClose;
    }
}
