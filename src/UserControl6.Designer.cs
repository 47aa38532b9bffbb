namespace LoggerReferenceTool
{
    partial class UserControl6
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.LockGroup = new System.Windows.Forms.GroupBox();
            this.KillLockAction = new System.Windows.Forms.ComboBox();
            this.AccLockAction = new System.Windows.Forms.ComboBox();
            this.EpcLockAction = new System.Windows.Forms.ComboBox();
            this.TidLockAction = new System.Windows.Forms.ComboBox();
            this.UserLockAction = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.QRCodeGroup = new System.Windows.Forms.GroupBox();
            this.QRCodeInfo = new System.Windows.Forms.Label();
            this.QRCodeImage = new System.Windows.Forms.PictureBox();
            this.QRCodeShow = new System.Windows.Forms.Button();
            this.QRCodeText = new System.Windows.Forms.TextBox();
            this.QRCodeMag = new System.Windows.Forms.ComboBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.EpcDataLen = new System.Windows.Forms.ComboBox();
            this.EpcData1 = new System.Windows.Forms.TextBox();
            this.EpcData2 = new System.Windows.Forms.TextBox();
            this.EpcData3 = new System.Windows.Forms.TextBox();
            this.EpcData4 = new System.Windows.Forms.TextBox();
            this.EpcData5 = new System.Windows.Forms.TextBox();
            this.EpcData6 = new System.Windows.Forms.TextBox();
            this.EpcData7 = new System.Windows.Forms.TextBox();
            this.EpcData8 = new System.Windows.Forms.TextBox();
            this.EpcData9 = new System.Windows.Forms.TextBox();
            this.EpcData10 = new System.Windows.Forms.TextBox();
            this.EpcData11 = new System.Windows.Forms.TextBox();
            this.EpcData12 = new System.Windows.Forms.TextBox();
            this.KillPwd = new System.Windows.Forms.TextBox();
            this.AccPwd = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.CommonGroup = new System.Windows.Forms.GroupBox();
            this.IniButton = new System.Windows.Forms.Button();
            this.DLButton = new System.Windows.Forms.Button();
            this.ConnectInfoLabel = new System.Windows.Forms.Label();
            this.ConnectStatus = new System.Windows.Forms.Label();
            this.LockGroup.SuspendLayout();
            this.QRCodeGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QRCodeImage)).BeginInit();
            this.CommonGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "EPC Data Length:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(21, 57);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "EPC Data:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(21, 109);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(76, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Kill Password:";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 141);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(98, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "Access Password:";
            // 
            // LockGroup
            // 
            this.LockGroup.Controls.Add(this.KillLockAction);
            this.LockGroup.Controls.Add(this.AccLockAction);
            this.LockGroup.Controls.Add(this.EpcLockAction);
            this.LockGroup.Controls.Add(this.TidLockAction);
            this.LockGroup.Controls.Add(this.UserLockAction);
            this.LockGroup.Controls.Add(this.label9);
            this.LockGroup.Controls.Add(this.label8);
            this.LockGroup.Controls.Add(this.label7);
            this.LockGroup.Controls.Add(this.label6);
            this.LockGroup.Controls.Add(this.label5);
            this.LockGroup.Location = new System.Drawing.Point(16, 210);
            this.LockGroup.Name = "LockGroup";
            this.LockGroup.Size = new System.Drawing.Size(401, 229);
            this.LockGroup.TabIndex = 4;
            this.LockGroup.TabStop = false;
            this.LockGroup.Text = "Lock Status";
            // 
            // KillLockAction
            // 
            this.KillLockAction.FormattingEnabled = true;
            this.KillLockAction.Location = new System.Drawing.Point(155, 141);
            this.KillLockAction.Name = "KillLockAction";
            this.KillLockAction.Size = new System.Drawing.Size(233, 20);
            this.KillLockAction.TabIndex = 19;
            // 
            // AccLockAction
            // 
            this.AccLockAction.FormattingEnabled = true;
            this.AccLockAction.Location = new System.Drawing.Point(154, 111);
            this.AccLockAction.Name = "AccLockAction";
            this.AccLockAction.Size = new System.Drawing.Size(234, 20);
            this.AccLockAction.TabIndex = 18;
            // 
            // EpcLockAction
            // 
            this.EpcLockAction.FormattingEnabled = true;
            this.EpcLockAction.Location = new System.Drawing.Point(155, 82);
            this.EpcLockAction.Name = "EpcLockAction";
            this.EpcLockAction.Size = new System.Drawing.Size(233, 20);
            this.EpcLockAction.TabIndex = 17;
            // 
            // TidLockAction
            // 
            this.TidLockAction.FormattingEnabled = true;
            this.TidLockAction.Location = new System.Drawing.Point(155, 52);
            this.TidLockAction.Name = "TidLockAction";
            this.TidLockAction.Size = new System.Drawing.Size(233, 20);
            this.TidLockAction.TabIndex = 16;
            // 
            // UserLockAction
            // 
            this.UserLockAction.FormattingEnabled = true;
            this.UserLockAction.Location = new System.Drawing.Point(154, 22);
            this.UserLockAction.Name = "UserLockAction";
            this.UserLockAction.Size = new System.Drawing.Size(234, 20);
            this.UserLockAction.TabIndex = 15;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(21, 144);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(23, 12);
            this.label9.TabIndex = 8;
            this.label9.Text = "Kill:";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(21, 114);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(45, 12);
            this.label8.TabIndex = 7;
            this.label8.Text = "Access:";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(21, 85);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(29, 12);
            this.label7.TabIndex = 6;
            this.label7.Text = "EPC:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(21, 55);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(25, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "TID:";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(21, 25);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(31, 12);
            this.label5.TabIndex = 4;
            this.label5.Text = "User:";
            // 
            // QRCodeGroup
            // 
            this.QRCodeGroup.Controls.Add(this.QRCodeInfo);
            this.QRCodeGroup.Controls.Add(this.QRCodeImage);
            this.QRCodeGroup.Controls.Add(this.QRCodeShow);
            this.QRCodeGroup.Controls.Add(this.QRCodeText);
            this.QRCodeGroup.Controls.Add(this.QRCodeMag);
            this.QRCodeGroup.Controls.Add(this.label13);
            this.QRCodeGroup.Controls.Add(this.label14);
            this.QRCodeGroup.Location = new System.Drawing.Point(423, 41);
            this.QRCodeGroup.Name = "QRCodeGroup";
            this.QRCodeGroup.Size = new System.Drawing.Size(379, 398);
            this.QRCodeGroup.TabIndex = 5;
            this.QRCodeGroup.TabStop = false;
            this.QRCodeGroup.Text = "QR Code";
            // 
            // QRCodeInfo
            // 
            this.QRCodeInfo.AutoSize = true;
            this.QRCodeInfo.Location = new System.Drawing.Point(153, 194);
            this.QRCodeInfo.Name = "QRCodeInfo";
            this.QRCodeInfo.Size = new System.Drawing.Size(53, 12);
            this.QRCodeInfo.TabIndex = 24;
            this.QRCodeInfo.Text = "No Image";
            // 
            // QRCodeImage
            // 
            this.QRCodeImage.Location = new System.Drawing.Point(155, 217);
            this.QRCodeImage.Name = "QRCodeImage";
            this.QRCodeImage.Size = new System.Drawing.Size(175, 175);
            this.QRCodeImage.TabIndex = 23;
            this.QRCodeImage.TabStop = false;
            // 
            // QRCodeShow
            // 
            this.QRCodeShow.Location = new System.Drawing.Point(155, 153);
            this.QRCodeShow.Name = "QRCodeShow";
            this.QRCodeShow.Size = new System.Drawing.Size(85, 26);
            this.QRCodeShow.TabIndex = 22;
            this.QRCodeShow.Text = "Show";
            this.QRCodeShow.UseVisualStyleBackColor = true;
            this.QRCodeShow.Click += new System.EventHandler(this.QRCodeShow_Click);
            // 
            // QRCodeText
            // 
            this.QRCodeText.Location = new System.Drawing.Point(155, 54);
            this.QRCodeText.Multiline = true;
            this.QRCodeText.Name = "QRCodeText";
            this.QRCodeText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.QRCodeText.Size = new System.Drawing.Size(209, 93);
            this.QRCodeText.TabIndex = 21;
            this.QRCodeText.WordWrap = false;
            // 
            // QRCodeMag
            // 
            this.QRCodeMag.FormattingEnabled = true;
            this.QRCodeMag.Location = new System.Drawing.Point(155, 22);
            this.QRCodeMag.Name = "QRCodeMag";
            this.QRCodeMag.Size = new System.Drawing.Size(75, 20);
            this.QRCodeMag.TabIndex = 20;
            this.QRCodeMag.TextChanged += new System.EventHandler(this.Mag_Changed);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(24, 57);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(30, 12);
            this.label13.TabIndex = 5;
            this.label13.Text = "Text:";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(24, 25);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(75, 12);
            this.label14.TabIndex = 4;
            this.label14.Text = "Magnification:";
            // 
            // EpcDataLen
            // 
            this.EpcDataLen.FormattingEnabled = true;
            this.EpcDataLen.Location = new System.Drawing.Point(154, 18);
            this.EpcDataLen.Name = "EpcDataLen";
            this.EpcDataLen.Size = new System.Drawing.Size(75, 20);
            this.EpcDataLen.TabIndex = 0;
            // 
            // EpcData1
            // 
            this.EpcData1.Location = new System.Drawing.Point(154, 50);
            this.EpcData1.Name = "EpcData1";
            this.EpcData1.Size = new System.Drawing.Size(34, 19);
            this.EpcData1.TabIndex = 1;
            this.EpcData1.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData2
            // 
            this.EpcData2.Location = new System.Drawing.Point(194, 50);
            this.EpcData2.Name = "EpcData2";
            this.EpcData2.Size = new System.Drawing.Size(34, 19);
            this.EpcData2.TabIndex = 2;
            this.EpcData2.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData3
            // 
            this.EpcData3.Location = new System.Drawing.Point(234, 50);
            this.EpcData3.Name = "EpcData3";
            this.EpcData3.Size = new System.Drawing.Size(34, 19);
            this.EpcData3.TabIndex = 3;
            this.EpcData3.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData4
            // 
            this.EpcData4.Location = new System.Drawing.Point(274, 50);
            this.EpcData4.Name = "EpcData4";
            this.EpcData4.Size = new System.Drawing.Size(34, 19);
            this.EpcData4.TabIndex = 4;
            this.EpcData4.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData5
            // 
            this.EpcData5.Location = new System.Drawing.Point(314, 50);
            this.EpcData5.Name = "EpcData5";
            this.EpcData5.Size = new System.Drawing.Size(34, 19);
            this.EpcData5.TabIndex = 5;
            this.EpcData5.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData6
            // 
            this.EpcData6.Location = new System.Drawing.Point(354, 50);
            this.EpcData6.Name = "EpcData6";
            this.EpcData6.Size = new System.Drawing.Size(34, 19);
            this.EpcData6.TabIndex = 6;
            this.EpcData6.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData7
            // 
            this.EpcData7.Location = new System.Drawing.Point(154, 75);
            this.EpcData7.Name = "EpcData7";
            this.EpcData7.Size = new System.Drawing.Size(34, 19);
            this.EpcData7.TabIndex = 7;
            this.EpcData7.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData8
            // 
            this.EpcData8.Location = new System.Drawing.Point(195, 75);
            this.EpcData8.Name = "EpcData8";
            this.EpcData8.Size = new System.Drawing.Size(34, 19);
            this.EpcData8.TabIndex = 8;
            this.EpcData8.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData9
            // 
            this.EpcData9.Location = new System.Drawing.Point(235, 75);
            this.EpcData9.Name = "EpcData9";
            this.EpcData9.Size = new System.Drawing.Size(34, 19);
            this.EpcData9.TabIndex = 9;
            this.EpcData9.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData10
            // 
            this.EpcData10.Location = new System.Drawing.Point(275, 75);
            this.EpcData10.Name = "EpcData10";
            this.EpcData10.Size = new System.Drawing.Size(34, 19);
            this.EpcData10.TabIndex = 10;
            this.EpcData10.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData11
            // 
            this.EpcData11.Location = new System.Drawing.Point(315, 75);
            this.EpcData11.Name = "EpcData11";
            this.EpcData11.Size = new System.Drawing.Size(34, 19);
            this.EpcData11.TabIndex = 11;
            this.EpcData11.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // EpcData12
            // 
            this.EpcData12.Location = new System.Drawing.Point(354, 75);
            this.EpcData12.Name = "EpcData12";
            this.EpcData12.Size = new System.Drawing.Size(34, 19);
            this.EpcData12.TabIndex = 12;
            this.EpcData12.TextChanged += new System.EventHandler(this.EpcData_Changed);
            // 
            // KillPwd
            // 
            this.KillPwd.Location = new System.Drawing.Point(154, 106);
            this.KillPwd.Name = "KillPwd";
            this.KillPwd.Size = new System.Drawing.Size(114, 19);
            this.KillPwd.TabIndex = 13;
            this.KillPwd.TextChanged += new System.EventHandler(this.Pwd_Changed);
            // 
            // AccPwd
            // 
            this.AccPwd.Location = new System.Drawing.Point(154, 138);
            this.AccPwd.Name = "AccPwd";
            this.AccPwd.Size = new System.Drawing.Size(114, 19);
            this.AccPwd.TabIndex = 14;
            this.AccPwd.TextChanged += new System.EventHandler(this.Pwd_Changed);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(139, 109);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(17, 12);
            this.label10.TabIndex = 21;
            this.label10.Text = "0x";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(140, 141);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(17, 12);
            this.label11.TabIndex = 22;
            this.label11.Text = "0x";
            // 
            // CommonGroup
            // 
            this.CommonGroup.Controls.Add(this.KillPwd);
            this.CommonGroup.Controls.Add(this.AccPwd);
            this.CommonGroup.Controls.Add(this.label11);
            this.CommonGroup.Controls.Add(this.label1);
            this.CommonGroup.Controls.Add(this.label10);
            this.CommonGroup.Controls.Add(this.label2);
            this.CommonGroup.Controls.Add(this.label3);
            this.CommonGroup.Controls.Add(this.label4);
            this.CommonGroup.Controls.Add(this.EpcData12);
            this.CommonGroup.Controls.Add(this.EpcDataLen);
            this.CommonGroup.Controls.Add(this.EpcData11);
            this.CommonGroup.Controls.Add(this.EpcData1);
            this.CommonGroup.Controls.Add(this.EpcData10);
            this.CommonGroup.Controls.Add(this.EpcData2);
            this.CommonGroup.Controls.Add(this.EpcData9);
            this.CommonGroup.Controls.Add(this.EpcData3);
            this.CommonGroup.Controls.Add(this.EpcData8);
            this.CommonGroup.Controls.Add(this.EpcData4);
            this.CommonGroup.Controls.Add(this.EpcData7);
            this.CommonGroup.Controls.Add(this.EpcData5);
            this.CommonGroup.Controls.Add(this.EpcData6);
            this.CommonGroup.Location = new System.Drawing.Point(16, 41);
            this.CommonGroup.Name = "CommonGroup";
            this.CommonGroup.Size = new System.Drawing.Size(401, 163);
            this.CommonGroup.TabIndex = 23;
            this.CommonGroup.TabStop = false;
            this.CommonGroup.Text = "RFID Common";
            // 
            // IniButton
            // 
            this.IniButton.Location = new System.Drawing.Point(16, 12);
            this.IniButton.Name = "IniButton";
            this.IniButton.Size = new System.Drawing.Size(78, 23);
            this.IniButton.TabIndex = 24;
            this.IniButton.Text = "Initialize";
            this.IniButton.UseVisualStyleBackColor = true;
            this.IniButton.Click += new System.EventHandler(this.IniButton_Click);
            // 
            // DLButton
            // 
            this.DLButton.Location = new System.Drawing.Point(100, 12);
            this.DLButton.Name = "DLButton";
            this.DLButton.Size = new System.Drawing.Size(78, 23);
            this.DLButton.TabIndex = 25;
            this.DLButton.Text = "Download";
            this.DLButton.UseVisualStyleBackColor = true;
            this.DLButton.Click += new System.EventHandler(this.DLButton_Click);
            // 
            // ConnectInfoLabel
            // 
            this.ConnectInfoLabel.AutoSize = true;
            this.ConnectInfoLabel.Location = new System.Drawing.Point(184, 17);
            this.ConnectInfoLabel.Name = "ConnectInfoLabel";
            this.ConnectInfoLabel.Size = new System.Drawing.Size(101, 12);
            this.ConnectInfoLabel.TabIndex = 27;
            this.ConnectInfoLabel.Text = "Connection Status:";
            // 
            // ConnectStatus
            // 
            this.ConnectStatus.AutoSize = true;
            this.ConnectStatus.Location = new System.Drawing.Point(291, 17);
            this.ConnectStatus.Name = "ConnectStatus";
            this.ConnectStatus.Size = new System.Drawing.Size(41, 12);
            this.ConnectStatus.TabIndex = 28;
            this.ConnectStatus.Text = "label12";
            // 
            // UserControl6
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ConnectStatus);
            this.Controls.Add(this.ConnectInfoLabel);
            this.Controls.Add(this.DLButton);
            this.Controls.Add(this.IniButton);
            this.Controls.Add(this.CommonGroup);
            this.Controls.Add(this.QRCodeGroup);
            this.Controls.Add(this.LockGroup);
            this.Name = "UserControl6";
            this.Size = new System.Drawing.Size(818, 595);
            this.Load += new System.EventHandler(this.UserControl6_Load);
            this.LockGroup.ResumeLayout(false);
            this.LockGroup.PerformLayout();
            this.QRCodeGroup.ResumeLayout(false);
            this.QRCodeGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.QRCodeImage)).EndInit();
            this.CommonGroup.ResumeLayout(false);
            this.CommonGroup.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox LockGroup;
        private System.Windows.Forms.ComboBox KillLockAction;
        private System.Windows.Forms.ComboBox AccLockAction;
        private System.Windows.Forms.ComboBox EpcLockAction;
        private System.Windows.Forms.ComboBox TidLockAction;
        private System.Windows.Forms.ComboBox UserLockAction;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox QRCodeGroup;
        private System.Windows.Forms.Button QRCodeShow;
        private System.Windows.Forms.TextBox QRCodeText;
        private System.Windows.Forms.ComboBox QRCodeMag;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox EpcDataLen;
        private System.Windows.Forms.TextBox EpcData1;
        private System.Windows.Forms.TextBox EpcData2;
        private System.Windows.Forms.TextBox EpcData3;
        private System.Windows.Forms.TextBox EpcData4;
        private System.Windows.Forms.TextBox EpcData5;
        private System.Windows.Forms.TextBox EpcData6;
        private System.Windows.Forms.TextBox EpcData7;
        private System.Windows.Forms.TextBox EpcData8;
        private System.Windows.Forms.TextBox EpcData9;
        private System.Windows.Forms.TextBox EpcData10;
        private System.Windows.Forms.TextBox EpcData11;
        private System.Windows.Forms.TextBox EpcData12;
        private System.Windows.Forms.TextBox KillPwd;
        private System.Windows.Forms.TextBox AccPwd;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox CommonGroup;
        private System.Windows.Forms.PictureBox QRCodeImage;
        private System.Windows.Forms.Label QRCodeInfo;
        private System.Windows.Forms.Button IniButton;
        private System.Windows.Forms.Button DLButton;
        private System.Windows.Forms.Label ConnectInfoLabel;
        private System.Windows.Forms.Label ConnectStatus;
    }
}
