namespace quickSMTP
{
    partial class FormBlocks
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
            this.labInfo = new System.Windows.Forms.Label();
            this.lstRanges = new System.Windows.Forms.ListBox();
            this.labLow = new System.Windows.Forms.Label();
            this.txtLow = new System.Windows.Forms.TextBox();
            this.labHigh = new System.Windows.Forms.Label();
            this.txtHigh = new System.Windows.Forms.TextBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labInfo
            // 
            this.labInfo.Location = new System.Drawing.Point(12, 9);
            this.labInfo.Name = "labInfo";
            this.labInfo.Size = new System.Drawing.Size(356, 20);
            this.labInfo.TabIndex = 0;
            // 
            // lstRanges
            // 
            this.lstRanges.IntegralHeight = false;
            this.lstRanges.Location = new System.Drawing.Point(12, 32);
            this.lstRanges.Name = "lstRanges";
            this.lstRanges.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstRanges.Size = new System.Drawing.Size(356, 190);
            this.lstRanges.TabIndex = 1;
            // 
            // labLow
            // 
            this.labLow.AutoSize = true;
            this.labLow.Location = new System.Drawing.Point(12, 232);
            this.labLow.Name = "labLow";
            this.labLow.TabIndex = 2;
            this.labLow.Text = "Address (or first of a range):";
            // 
            // txtLow
            // 
            this.txtLow.Location = new System.Drawing.Point(12, 250);
            this.txtLow.Name = "txtLow";
            this.txtLow.Size = new System.Drawing.Size(170, 20);
            this.txtLow.TabIndex = 3;
            // 
            // labHigh
            // 
            this.labHigh.AutoSize = true;
            this.labHigh.Location = new System.Drawing.Point(198, 232);
            this.labHigh.Name = "labHigh";
            this.labHigh.TabIndex = 4;
            this.labHigh.Text = "Last of the range (optional):";
            // 
            // txtHigh
            // 
            this.txtHigh.Location = new System.Drawing.Point(198, 250);
            this.txtHigh.Name = "txtHigh";
            this.txtHigh.Size = new System.Drawing.Size(170, 20);
            this.txtHigh.TabIndex = 5;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(12, 280);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(80, 25);
            this.btnAdd.TabIndex = 6;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(98, 280);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(120, 25);
            this.btnRemove.TabIndex = 7;
            this.btnRemove.Text = "Remove selected";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(212, 322);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 8;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(293, 322);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // FormBlocks
            // 
            this.AcceptButton = this.btnAdd;
            this.CancelButton = this.btnCancel;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 359);
            this.Controls.Add(this.labInfo);
            this.Controls.Add(this.lstRanges);
            this.Controls.Add(this.labLow);
            this.Controls.Add(this.txtLow);
            this.Controls.Add(this.labHigh);
            this.Controls.Add(this.txtHigh);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnRemove);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormBlocks";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Address ranges";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labInfo;
        private System.Windows.Forms.ListBox lstRanges;
        private System.Windows.Forms.Label labLow;
        private System.Windows.Forms.TextBox txtLow;
        private System.Windows.Forms.Label labHigh;
        private System.Windows.Forms.TextBox txtHigh;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;
    }
}
