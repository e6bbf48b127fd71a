namespace quickSMTP
{
    partial class FormMsgDetails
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
            this.groupMsg = new System.Windows.Forms.GroupBox();
            this.labIdCap = new System.Windows.Forms.Label();
            this.labId = new System.Windows.Forms.Label();
            this.labArrivedCap = new System.Windows.Forms.Label();
            this.labArrived = new System.Windows.Forms.Label();
            this.labTimeCap = new System.Windows.Forms.Label();
            this.labTime = new System.Windows.Forms.Label();
            this.labSizeCap = new System.Windows.Forms.Label();
            this.labSize = new System.Windows.Forms.Label();
            this.labServerCap = new System.Windows.Forms.Label();
            this.labServer = new System.Windows.Forms.Label();
            this.labAddressCap = new System.Windows.Forms.Label();
            this.labAddress = new System.Windows.Forms.Label();
            this.labFromCap = new System.Windows.Forms.Label();
            this.labFrom = new System.Windows.Forms.Label();
            this.groupRcpt = new System.Windows.Forms.GroupBox();
            this.lvRcpt = new System.Windows.Forms.ListView();
            this.lvRcptHdrRcpt = new System.Windows.Forms.ColumnHeader();
            this.lvRcptHdrStatus = new System.Windows.Forms.ColumnHeader();
            this.lvRcptHdrAttempts = new System.Windows.Forms.ColumnHeader();
            this.lvRcptHdrLast = new System.Windows.Forms.ColumnHeader();
            this.lvRcptHdrMX = new System.Windows.Forms.ColumnHeader();
            this.btnEraseRcpt = new System.Windows.Forms.Button();
            this.btnFreeze = new System.Windows.Forms.Button();
            this.btnUnfreeze = new System.Windows.Forms.Button();
            this.btnResetCounter = new System.Windows.Forms.Button();
            this.groupBody = new System.Windows.Forms.GroupBox();
            this.txtBody = new System.Windows.Forms.TextBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnEraseMsg = new System.Windows.Forms.Button();
            this.btnBlock = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.groupMsg.SuspendLayout();
            this.groupRcpt.SuspendLayout();
            this.groupBody.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupMsg
            // 
            this.groupMsg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupMsg.Controls.Add(this.labIdCap);
            this.groupMsg.Controls.Add(this.labId);
            this.groupMsg.Controls.Add(this.labArrivedCap);
            this.groupMsg.Controls.Add(this.labArrived);
            this.groupMsg.Controls.Add(this.labTimeCap);
            this.groupMsg.Controls.Add(this.labTime);
            this.groupMsg.Controls.Add(this.labSizeCap);
            this.groupMsg.Controls.Add(this.labSize);
            this.groupMsg.Controls.Add(this.labServerCap);
            this.groupMsg.Controls.Add(this.labServer);
            this.groupMsg.Controls.Add(this.labAddressCap);
            this.groupMsg.Controls.Add(this.labAddress);
            this.groupMsg.Controls.Add(this.labFromCap);
            this.groupMsg.Controls.Add(this.labFrom);
            this.groupMsg.Location = new System.Drawing.Point(10, 8);
            this.groupMsg.Name = "groupMsg";
            this.groupMsg.Size = new System.Drawing.Size(624, 112);
            this.groupMsg.TabIndex = 0;
            this.groupMsg.TabStop = false;
            this.groupMsg.Text = "Message";
            // 
            // labIdCap
            // 
            this.labIdCap.Location = new System.Drawing.Point(10, 20);
            this.labIdCap.Name = "labIdCap";
            this.labIdCap.Size = new System.Drawing.Size(100, 18);
            this.labIdCap.Text = "Queue id:";
            // 
            // labId
            // 
            this.labId.Location = new System.Drawing.Point(112, 20);
            this.labId.Name = "labId";
            this.labId.Size = new System.Drawing.Size(190, 18);
            // 
            // labArrivedCap
            // 
            this.labArrivedCap.Location = new System.Drawing.Point(10, 42);
            this.labArrivedCap.Name = "labArrivedCap";
            this.labArrivedCap.Size = new System.Drawing.Size(100, 18);
            this.labArrivedCap.Text = "Arrived at:";
            // 
            // labArrived
            // 
            this.labArrived.Location = new System.Drawing.Point(112, 42);
            this.labArrived.Name = "labArrived";
            this.labArrived.Size = new System.Drawing.Size(190, 18);
            // 
            // labTimeCap
            // 
            this.labTimeCap.Location = new System.Drawing.Point(10, 64);
            this.labTimeCap.Name = "labTimeCap";
            this.labTimeCap.Size = new System.Drawing.Size(100, 18);
            this.labTimeCap.Text = "Time to receive:";
            // 
            // labTime
            // 
            this.labTime.Location = new System.Drawing.Point(112, 64);
            this.labTime.Name = "labTime";
            this.labTime.Size = new System.Drawing.Size(190, 18);
            // 
            // labSizeCap
            // 
            this.labSizeCap.Location = new System.Drawing.Point(10, 86);
            this.labSizeCap.Name = "labSizeCap";
            this.labSizeCap.Size = new System.Drawing.Size(100, 18);
            this.labSizeCap.Text = "Size:";
            // 
            // labSize
            // 
            this.labSize.Location = new System.Drawing.Point(112, 86);
            this.labSize.Name = "labSize";
            this.labSize.Size = new System.Drawing.Size(190, 18);
            // 
            // labServerCap
            // 
            this.labServerCap.Location = new System.Drawing.Point(312, 20);
            this.labServerCap.Name = "labServerCap";
            this.labServerCap.Size = new System.Drawing.Size(100, 18);
            this.labServerCap.Text = "Sending server:";
            // 
            // labServer
            // 
            this.labServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labServer.AutoEllipsis = true;
            this.labServer.Location = new System.Drawing.Point(414, 20);
            this.labServer.Name = "labServer";
            this.labServer.Size = new System.Drawing.Size(200, 18);
            // 
            // labAddressCap
            // 
            this.labAddressCap.Location = new System.Drawing.Point(312, 42);
            this.labAddressCap.Name = "labAddressCap";
            this.labAddressCap.Size = new System.Drawing.Size(100, 18);
            this.labAddressCap.Text = "Address:";
            // 
            // labAddress
            // 
            this.labAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labAddress.Location = new System.Drawing.Point(414, 42);
            this.labAddress.Name = "labAddress";
            this.labAddress.Size = new System.Drawing.Size(200, 18);
            // 
            // labFromCap
            // 
            this.labFromCap.Location = new System.Drawing.Point(312, 64);
            this.labFromCap.Name = "labFromCap";
            this.labFromCap.Size = new System.Drawing.Size(100, 18);
            this.labFromCap.Text = "Sender:";
            // 
            // labFrom
            // 
            this.labFrom.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labFrom.AutoEllipsis = true;
            this.labFrom.Location = new System.Drawing.Point(414, 64);
            this.labFrom.Name = "labFrom";
            this.labFrom.Size = new System.Drawing.Size(200, 18);
            // 
            // groupRcpt
            // 
            this.groupRcpt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupRcpt.Controls.Add(this.lvRcpt);
            this.groupRcpt.Controls.Add(this.btnEraseRcpt);
            this.groupRcpt.Controls.Add(this.btnFreeze);
            this.groupRcpt.Controls.Add(this.btnUnfreeze);
            this.groupRcpt.Controls.Add(this.btnResetCounter);
            this.groupRcpt.Location = new System.Drawing.Point(10, 126);
            this.groupRcpt.Name = "groupRcpt";
            this.groupRcpt.Size = new System.Drawing.Size(624, 196);
            this.groupRcpt.TabIndex = 1;
            this.groupRcpt.TabStop = false;
            this.groupRcpt.Text = "Recipients";
            // 
            // lvRcpt
            // 
            this.lvRcpt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lvRcpt.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.lvRcptHdrRcpt,
            this.lvRcptHdrStatus,
            this.lvRcptHdrAttempts,
            this.lvRcptHdrLast,
            this.lvRcptHdrMX});
            this.lvRcpt.FullRowSelect = true;
            this.lvRcpt.GridLines = true;
            this.lvRcpt.HideSelection = false;
            this.lvRcpt.Location = new System.Drawing.Point(10, 20);
            this.lvRcpt.MultiSelect = false;
            this.lvRcpt.Name = "lvRcpt";
            this.lvRcpt.Size = new System.Drawing.Size(604, 134);
            this.lvRcpt.TabIndex = 0;
            this.lvRcpt.UseCompatibleStateImageBehavior = false;
            this.lvRcpt.View = System.Windows.Forms.View.Details;
            this.lvRcpt.SelectedIndexChanged += new System.EventHandler(this.lvRcpt_SelectedIndexChanged);
            // 
            // lvRcptHdrRcpt
            // 
            this.lvRcptHdrRcpt.Text = "Recipient";
            this.lvRcptHdrRcpt.Width = 180;
            // 
            // lvRcptHdrStatus
            // 
            this.lvRcptHdrStatus.Text = "Status";
            this.lvRcptHdrStatus.Width = 70;
            // 
            // lvRcptHdrAttempts
            // 
            this.lvRcptHdrAttempts.Text = "Attempts";
            this.lvRcptHdrAttempts.Width = 65;
            // 
            // lvRcptHdrLast
            // 
            this.lvRcptHdrLast.Text = "Last attempt";
            this.lvRcptHdrLast.Width = 140;
            // 
            // lvRcptHdrMX
            // 
            this.lvRcptHdrMX.Text = "MX";
            this.lvRcptHdrMX.Width = 140;
            // 
            // btnEraseRcpt
            // 
            this.btnEraseRcpt.Location = new System.Drawing.Point(10, 162);
            this.btnEraseRcpt.Name = "btnEraseRcpt";
            this.btnEraseRcpt.Size = new System.Drawing.Size(120, 25);
            this.btnEraseRcpt.TabIndex = 1;
            this.btnEraseRcpt.Text = "Erase recipient";
            this.btnEraseRcpt.UseVisualStyleBackColor = true;
            this.btnEraseRcpt.Click += new System.EventHandler(this.btnEraseRcpt_Click);
            // 
            // btnFreeze
            // 
            this.btnFreeze.Location = new System.Drawing.Point(136, 162);
            this.btnFreeze.Name = "btnFreeze";
            this.btnFreeze.Size = new System.Drawing.Size(90, 25);
            this.btnFreeze.TabIndex = 2;
            this.btnFreeze.Text = "Freeze";
            this.btnFreeze.UseVisualStyleBackColor = true;
            this.btnFreeze.Click += new System.EventHandler(this.btnFreeze_Click);
            // 
            // btnUnfreeze
            // 
            this.btnUnfreeze.Location = new System.Drawing.Point(232, 162);
            this.btnUnfreeze.Name = "btnUnfreeze";
            this.btnUnfreeze.Size = new System.Drawing.Size(90, 25);
            this.btnUnfreeze.TabIndex = 3;
            this.btnUnfreeze.Text = "Unfreeze";
            this.btnUnfreeze.UseVisualStyleBackColor = true;
            this.btnUnfreeze.Click += new System.EventHandler(this.btnUnfreeze_Click);
            // 
            // btnResetCounter
            // 
            this.btnResetCounter.Location = new System.Drawing.Point(328, 162);
            this.btnResetCounter.Name = "btnResetCounter";
            this.btnResetCounter.Size = new System.Drawing.Size(120, 25);
            this.btnResetCounter.TabIndex = 4;
            this.btnResetCounter.Text = "Reset attempts";
            this.btnResetCounter.UseVisualStyleBackColor = true;
            this.btnResetCounter.Click += new System.EventHandler(this.btnResetCounter_Click);
            // 
            // groupBody
            // 
            this.groupBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBody.Controls.Add(this.txtBody);
            this.groupBody.Location = new System.Drawing.Point(10, 328);
            this.groupBody.Name = "groupBody";
            this.groupBody.Size = new System.Drawing.Size(624, 170);
            this.groupBody.TabIndex = 2;
            this.groupBody.TabStop = false;
            this.groupBody.Text = "Message text";
            // 
            // txtBody
            // 
            this.txtBody.Multiline = true;
            this.txtBody.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBody.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 8.25F);
            this.txtBody.Location = new System.Drawing.Point(10, 20);
            this.txtBody.Size = new System.Drawing.Size(604, 140);
            this.txtBody.Name = "txtBody";
            this.txtBody.ReadOnly = true;
            this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtBody.TabIndex = 0;
            this.txtBody.WordWrap = false;
            // 
            // labStatus
            // 
            this.labStatus.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labStatus.AutoEllipsis = true;
            this.labStatus.Location = new System.Drawing.Point(10, 502);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(282, 34);
            // 
            // btnEraseMsg
            // 
            this.btnEraseMsg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEraseMsg.Location = new System.Drawing.Point(298, 506);
            this.btnEraseMsg.Name = "btnEraseMsg";
            this.btnEraseMsg.Size = new System.Drawing.Size(110, 25);
            this.btnEraseMsg.TabIndex = 3;
            this.btnEraseMsg.Text = "Erase message";
            this.btnEraseMsg.UseVisualStyleBackColor = true;
            this.btnEraseMsg.Click += new System.EventHandler(this.btnEraseMsg_Click);
            // 
            // btnBlock
            // 
            this.btnBlock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBlock.Location = new System.Drawing.Point(414, 506);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(120, 25);
            this.btnBlock.TabIndex = 4;
            this.btnBlock.Text = "Block sender IP";
            this.btnBlock.UseVisualStyleBackColor = true;
            this.btnBlock.Click += new System.EventHandler(this.btnBlock_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(544, 506);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(90, 25);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // FormMsgDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(644, 540);
            this.Controls.Add(this.groupMsg);
            this.Controls.Add(this.groupRcpt);
            this.Controls.Add(this.groupBody);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.btnEraseMsg);
            this.Controls.Add(this.btnBlock);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(560, 480);
            this.Name = "FormMsgDetails";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Message details";
            this.groupMsg.ResumeLayout(false);
            this.groupRcpt.ResumeLayout(false);
            this.groupBody.ResumeLayout(false);
            this.groupBody.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupMsg;
        private System.Windows.Forms.Label labIdCap;
        private System.Windows.Forms.Label labId;
        private System.Windows.Forms.Label labArrivedCap;
        private System.Windows.Forms.Label labArrived;
        private System.Windows.Forms.Label labTimeCap;
        private System.Windows.Forms.Label labTime;
        private System.Windows.Forms.Label labSizeCap;
        private System.Windows.Forms.Label labSize;
        private System.Windows.Forms.Label labServerCap;
        private System.Windows.Forms.Label labServer;
        private System.Windows.Forms.Label labAddressCap;
        private System.Windows.Forms.Label labAddress;
        private System.Windows.Forms.Label labFromCap;
        internal System.Windows.Forms.Label labFrom;
        private System.Windows.Forms.GroupBox groupRcpt;
        internal System.Windows.Forms.ListView lvRcpt;
        private System.Windows.Forms.ColumnHeader lvRcptHdrRcpt;
        private System.Windows.Forms.ColumnHeader lvRcptHdrStatus;
        private System.Windows.Forms.ColumnHeader lvRcptHdrAttempts;
        private System.Windows.Forms.ColumnHeader lvRcptHdrLast;
        private System.Windows.Forms.ColumnHeader lvRcptHdrMX;
        internal System.Windows.Forms.Button btnEraseRcpt;
        internal System.Windows.Forms.Button btnFreeze;
        internal System.Windows.Forms.Button btnUnfreeze;
        internal System.Windows.Forms.Button btnResetCounter;
        private System.Windows.Forms.GroupBox groupBody;
        internal System.Windows.Forms.TextBox txtBody;
        internal System.Windows.Forms.Label labStatus;
        internal System.Windows.Forms.Button btnEraseMsg;
        internal System.Windows.Forms.Button btnBlock;
        private System.Windows.Forms.Button btnClose;
    }
}
