/*
 * Firmware download panel. The user picks a .bin file through the Browse dialog or by dropping it
 * on the file-name label, chooses Normal or Recovery mode, and presses Download, which raises
 * DownloadEvent with the path and the mode. The Setting group shows fixed serial and XMODEM
 * parameters as static text only. While a transfer runs, the host calls StartLabelProgress, keeps
 * setting BlockNumber, and finally calls StopLabelProgress. The progress label blinks only while
 * new block numbers keep arriving.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace LoggerReferenceTool
{
    public class UserControl5 : UserControl
    {
        private const string cnstFileName = "( Select a firmware )";
        private const string cnstFileFilter = "Binary files (*.bin) |*.bin|All files (*.*)|*.*";

        private System.Windows.Forms.Timer progressTimer;
        /// <summary>
        /// Block number seen at the last timer tick, compared with nowBlockNumber to detect
        /// progress.
        /// </summary>
        private byte prevBlockNumber;
        private byte nowBlockNumber;

        private IContainer components;
        private GroupBox groupMode;
        private RadioButton radioRecovery;
        private RadioButton radioNormal;
        private Button buttonDL;
        private GroupBox groupSetting;
        private Label labelErrorDetection_Value;
        private Label labelBlockSize_Value;
        private Label labelProtocol_Value;
        private Label labelStop_Value;
        private Label labelParity_Value;
        private Label labelData_Value;
        private Label labelBaudRate_Value;
        private Label labelErrorDetection;
        private Label labelBlockSize;
        private Label labelProtocol;
        private Label labelStop;
        private Label labelParity;
        private Label labelData;
        private Label labelBaudRate;
        private GroupBox groupFile;
        private Button buttonBrowse;
        private Label labelFileName;
        /// <summary>
        /// An empty string means no file is chosen. SetFileFullPath keeps this field and the label
        /// in step.
        /// </summary>
        private string strFileFullPath = string.Empty;
        private Label labelProgress;

        public event DownloadEventHandler DownloadEvent;

        public UserControl5()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// An empty path shows the prompt text. Any other path shows only the file name, while the
        /// full path is kept for the download.
        /// </summary>
        private void SetFileFullPath(string path = "")
        {
            this.strFileFullPath = path;
            this.labelFileName.Text = (path == "") ? cnstFileName : Path.GetFileName(path);
        }

        /// <summary>
        /// Replaces the designer's "firmware.bin" text with the prompt and makes Normal the default
        /// mode.
        /// </summary>
        private void UserControl5_Load(object sender, EventArgs e)
        {
            this.radioNormal.Checked = true;
            this.SetFileFullPath();
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            var openFileDialog1 = new OpenFileDialog()
            {
                Filter = UserControl5.cnstFileFilter
            };

            //初期設定
            if (this.strFileFullPath != "")
            {
                // Reopens the dialog in the folder of the previous choice, with that file
                // preselected.
                openFileDialog1.InitialDirectory = Path.GetDirectoryName(this.strFileFullPath);
                openFileDialog1.FileName = Path.GetFileName(this.strFileFullPath);
            }

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                this.SetFileFullPath(openFileDialog1.FileName);
            }
        }

        private void labelFileName_DragEnter(object sender, DragEventArgs e)
        {
            // Only file drops get the Copy effect. Anything else is refused, so DragDrop is not
            // raised for it.
            e.Effect = e.Data.GetDataPresent(DataFormats.FileDrop) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void labelFileName_DragDrop(object sender, DragEventArgs e)
        {
            //ドロップされたすべてのファイル名を取得する
            string[] fileNames = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            // The first dropped path that is an existing file is taken. Directories fail
            // File.Exists and are skipped. If nothing qualifies, the current choice stays.
            foreach (string file in fileNames)
            {
                //ファイルかどうか調べる
                if (File.Exists(file))
                {
                    this.SetFileFullPath(file);
                    break;
                }
            }
        }

        private void buttonDL_Click(object sender, EventArgs e)
        {
            // Existence is checked again at click time, because the file may have moved since it
            // was chosen. An empty path also fails this check and brings up the message.
            if (File.Exists(this.strFileFullPath))
            {
                var isRecovery = radioRecovery.Checked;
                // The subscriber runs synchronously on the UI thread before this handler returns.
                this.DownloadEvent.Invoke(this, new DownloadEventArgs(this.strFileFullPath, isRecovery));
            }
            else
            {
                MessageBox.Show(
                    "ISP exeution error. File not found.",
                    "NG",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Write-only. The value is only stored here and is read by the progress timer's tick.
        /// </summary>
        public byte BlockNumber
        {
            set
            {
                this.nowBlockNumber = value;
            }
        }

        public void StartLabelProgress()
        {
            // An already running timer is left alone, so repeated calls do not stack timers.
            if (this.progressTimer != null) return;

            this.labelProgress.Visible = true;

            // A Windows Forms timer ticks on the UI thread, so the tick handler may change the
            // label directly.
            this.progressTimer =
                new System.Windows.Forms.Timer { Interval = 1000 };
            this.progressTimer.Tick +=
                new EventHandler((object sender, EventArgs e) =>
                {
                    // If BlockNumber went from 3 to 5 since the last tick, the border flips and 5
                    // is remembered. With no new block, the border stays put and the blinking
                    // stops.
                    if (prevBlockNumber == nowBlockNumber) return;

                    this.labelProgress.BorderStyle
                        = (labelProgress.BorderStyle != BorderStyle.None) ? BorderStyle.None : BorderStyle.FixedSingle;

                    prevBlockNumber = nowBlockNumber;
                });
            this.progressTimer.Start();
        }

        public void StopLabelProgress()
        {
            // Repeated calls do nothing. Setting the field to null lets StartLabelProgress create
            // a fresh timer later.
            if (this.progressTimer == null) return;

            this.progressTimer.Stop();
            this.progressTimer.Dispose();
            this.progressTimer = null;
            this.labelProgress.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupMode = new GroupBox();
            this.radioRecovery = new RadioButton();
            this.radioNormal = new RadioButton();
            this.buttonDL = new Button();
            this.groupSetting = new GroupBox();
            this.labelErrorDetection_Value = new Label();
            this.labelBlockSize_Value = new Label();
            this.labelProtocol_Value = new Label();
            this.labelStop_Value = new Label();
            this.labelParity_Value = new Label();
            this.labelData_Value = new Label();
            this.labelBaudRate_Value = new Label();
            this.labelErrorDetection = new Label();
            this.labelBlockSize = new Label();
            this.labelProtocol = new Label();
            this.labelStop = new Label();
            this.labelParity = new Label();
            this.labelData = new Label();
            this.labelBaudRate = new Label();
            this.groupFile = new GroupBox();
            this.buttonBrowse = new Button();
            this.labelFileName = new Label();
            this.labelProgress = new Label();
            this.groupMode.SuspendLayout();
            this.groupSetting.SuspendLayout();
            this.groupFile.SuspendLayout();
            this.SuspendLayout();
            this.groupMode.Controls.Add(this.radioRecovery);
            this.groupMode.Controls.Add(this.radioNormal);
            this.groupMode.Location = new System.Drawing.Point(27, 31);
            this.groupMode.Name = "groupMode";
            this.groupMode.Size = new System.Drawing.Size(201, 68);
            this.groupMode.TabIndex = 7;
            this.groupMode.TabStop = false;
            this.groupMode.Text = "Mode";
            this.radioRecovery.AutoSize = true;
            this.radioRecovery.Location = new System.Drawing.Point(21, 43);
            this.radioRecovery.Name = "radioRecovery";
            this.radioRecovery.Size = new System.Drawing.Size(75, 19);
            this.radioRecovery.TabIndex = 1;
            this.radioRecovery.TabStop = true;
            this.radioRecovery.Text = "Recovery";
            this.radioRecovery.UseVisualStyleBackColor = true;
            this.radioNormal.AutoSize = true;
            this.radioNormal.Location = new System.Drawing.Point(21, 19);
            this.radioNormal.Name = "radioNormal";
            this.radioNormal.Size = new System.Drawing.Size(66, 19);
            this.radioNormal.TabIndex = 0;
            this.radioNormal.TabStop = true;
            this.radioNormal.Text = "Normal";
            this.radioNormal.UseVisualStyleBackColor = true;
            this.buttonDL.Location = new System.Drawing.Point(270, 56);
            this.buttonDL.Name = "buttonDL";
            this.buttonDL.Size = new System.Drawing.Size(72, 27);
            this.buttonDL.TabIndex = 8;
            this.buttonDL.Text = "Download";
            this.buttonDL.UseVisualStyleBackColor = true;
            this.buttonDL.Click += new EventHandler(this.buttonDL_Click);
            this.groupSetting.Controls.Add(this.labelErrorDetection_Value);
            this.groupSetting.Controls.Add(this.labelBlockSize_Value);
            this.groupSetting.Controls.Add(this.labelProtocol_Value);
            this.groupSetting.Controls.Add(this.labelStop_Value);
            this.groupSetting.Controls.Add(this.labelParity_Value);
            this.groupSetting.Controls.Add(this.labelData_Value);
            this.groupSetting.Controls.Add(this.labelBaudRate_Value);
            this.groupSetting.Controls.Add(this.labelErrorDetection);
            this.groupSetting.Controls.Add(this.labelBlockSize);
            this.groupSetting.Controls.Add(this.labelProtocol);
            this.groupSetting.Controls.Add(this.labelStop);
            this.groupSetting.Controls.Add(this.labelParity);
            this.groupSetting.Controls.Add(this.labelData);
            this.groupSetting.Controls.Add(this.labelBaudRate);
            this.groupSetting.Location = new System.Drawing.Point(27, 156);
            this.groupSetting.Name = "groupSetting";
            this.groupSetting.Size = new System.Drawing.Size(225, 213);
            this.groupSetting.TabIndex = 9;
            this.groupSetting.TabStop = false;
            this.groupSetting.Text = "Setting";
            this.labelErrorDetection_Value.AutoSize = true;
            this.labelErrorDetection_Value.Location = new System.Drawing.Point(129, 183);
            this.labelErrorDetection_Value.Name = "labelErrorDetection_Value";
            this.labelErrorDetection_Value.Size = new System.Drawing.Size(32, 15);
            this.labelErrorDetection_Value.TabIndex = 13;
            this.labelErrorDetection_Value.Text = "CRC";
            this.labelBlockSize_Value.AutoSize = true;
            this.labelBlockSize_Value.Location = new System.Drawing.Point(129, 157);
            this.labelBlockSize_Value.Name = "labelBlockSize_Value";
            this.labelBlockSize_Value.Size = new System.Drawing.Size(53, 15);
            this.labelBlockSize_Value.TabIndex = 12;
            this.labelBlockSize_Value.Text = "128 byte";
            this.labelProtocol_Value.AutoSize = true;
            this.labelProtocol_Value.Location = new System.Drawing.Point(129, 131);
            this.labelProtocol_Value.Name = "labelProtocol_Value";
            this.labelProtocol_Value.Size = new System.Drawing.Size(63, 15);
            this.labelProtocol_Value.TabIndex = 11;
            this.labelProtocol_Value.Text = "XMODEM";
            this.labelStop_Value.AutoSize = true;
            this.labelStop_Value.Location = new System.Drawing.Point(129, 105);
            this.labelStop_Value.Name = "labelStop_Value";
            this.labelStop_Value.Size = new System.Drawing.Size(30, 15);
            this.labelStop_Value.TabIndex = 10;
            this.labelStop_Value.Text = "1 bit";
            this.labelParity_Value.AutoSize = true;
            this.labelParity_Value.Location = new System.Drawing.Point(129, 79);
            this.labelParity_Value.Name = "labelParity_Value";
            this.labelParity_Value.Size = new System.Drawing.Size(35, 15);
            this.labelParity_Value.TabIndex = 9;
            this.labelParity_Value.Text = "none";
            this.labelData_Value.AutoSize = true;
            this.labelData_Value.Location = new System.Drawing.Point(129, 53);
            this.labelData_Value.Name = "labelData_Value";
            this.labelData_Value.Size = new System.Drawing.Size(30, 15);
            this.labelData_Value.TabIndex = 8;
            this.labelData_Value.Text = "8 bit";
            this.labelBaudRate_Value.AutoSize = true;
            this.labelBaudRate_Value.Location = new System.Drawing.Point(129, 27);
            this.labelBaudRate_Value.Name = "labelBaudRate_Value";
            this.labelBaudRate_Value.Size = new System.Drawing.Size(72, 15);
            this.labelBaudRate_Value.TabIndex = 7;
            this.labelBaudRate_Value.Text = "115200 bps";
            this.labelErrorDetection.AutoSize = true;
            this.labelErrorDetection.Location = new System.Drawing.Point(18, 183);
            this.labelErrorDetection.Name = "labelErrorDetection";
            this.labelErrorDetection.Size = new System.Drawing.Size(96, 15);
            this.labelErrorDetection.TabIndex = 6;
            this.labelErrorDetection.Text = "Error detection : ";
            this.labelBlockSize.AutoSize = true;
            this.labelBlockSize.Location = new System.Drawing.Point(19, 157);
            this.labelBlockSize.Name = "labelBlockSize";
            this.labelBlockSize.Size = new System.Drawing.Size(71, 15);
            this.labelBlockSize.TabIndex = 5;
            this.labelBlockSize.Text = "Block size : ";
            this.labelProtocol.AutoSize = true;
            this.labelProtocol.Location = new System.Drawing.Point(18, 131);
            this.labelProtocol.Name = "labelProtocol";
            this.labelProtocol.Size = new System.Drawing.Size(61, 15);
            this.labelProtocol.TabIndex = 4;
            this.labelProtocol.Text = "Protocol : ";
            this.labelStop.AutoSize = true;
            this.labelStop.Location = new System.Drawing.Point(18, 105);
            this.labelStop.Name = "labelStop";
            this.labelStop.Size = new System.Drawing.Size(41, 15);
            this.labelStop.TabIndex = 3;
            this.labelStop.Text = "Stop : ";
            this.labelParity.AutoSize = true;
            this.labelParity.Location = new System.Drawing.Point(18, 79);
            this.labelParity.Name = "labelParity";
            this.labelParity.Size = new System.Drawing.Size(46, 15);
            this.labelParity.TabIndex = 2;
            this.labelParity.Text = "Parity : ";
            this.labelData.AutoSize = true;
            this.labelData.Location = new System.Drawing.Point(18, 53);
            this.labelData.Name = "labelData";
            this.labelData.Size = new System.Drawing.Size(42, 15);
            this.labelData.TabIndex = 1;
            this.labelData.Text = "Data : ";
            this.labelBaudRate.AutoSize = true;
            this.labelBaudRate.Location = new System.Drawing.Point(18, 27);
            this.labelBaudRate.Name = "labelBaudRate";
            this.labelBaudRate.Size = new System.Drawing.Size(69, 15);
            this.labelBaudRate.TabIndex = 0;
            this.labelBaudRate.Text = "Baud rate : ";
            this.groupFile.Controls.Add(this.buttonBrowse);
            this.groupFile.Controls.Add(this.labelFileName);
            this.groupFile.Location = new System.Drawing.Point(27, 105);
            this.groupFile.Name = "groupFile";
            this.groupFile.Size = new System.Drawing.Size(420, 45);
            this.groupFile.TabIndex = 10;
            this.groupFile.TabStop = false;
            this.groupFile.Text = "File";
            this.buttonBrowse.Location = new System.Drawing.Point(340, 12);
            this.buttonBrowse.Name = "buttonBrowse";
            this.buttonBrowse.Size = new System.Drawing.Size(72, 27);
            this.buttonBrowse.TabIndex = 9;
            this.buttonBrowse.Text = "Browse...";
            this.buttonBrowse.UseVisualStyleBackColor = true;
            this.buttonBrowse.Click += new EventHandler(this.buttonBrowse_Click);
            this.labelFileName.AllowDrop = true;
            this.labelFileName.AutoSize = true;
            this.labelFileName.Location = new System.Drawing.Point(18, 18);
            this.labelFileName.Name = "labelFileName";
            this.labelFileName.Size = new System.Drawing.Size(75, 15);
            this.labelFileName.TabIndex = 1;
            this.labelFileName.Text = "firmware.bin";
            this.labelFileName.DragDrop += new DragEventHandler(this.labelFileName_DragDrop);
            this.labelFileName.DragEnter += new DragEventHandler(this.labelFileName_DragEnter);
            this.labelProgress.AutoSize = true;
            this.labelProgress.Location = new System.Drawing.Point(364, 62);
            this.labelProgress.Name = "labelProgress";
            this.labelProgress.Size = new System.Drawing.Size(89, 15);
            this.labelProgress.TabIndex = 11;
            this.labelProgress.Text = "Downloading...";
            this.labelProgress.Visible = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelProgress);
            this.Controls.Add(this.groupFile);
            this.Controls.Add(this.groupSetting);
            this.Controls.Add(this.buttonDL);
            this.Controls.Add(this.groupMode);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f);
            this.Name = "UserControl5";
            this.Size = new System.Drawing.Size(818, 595);
            this.Load += new EventHandler(this.UserControl5_Load);
            this.groupMode.ResumeLayout(false);
            this.groupMode.PerformLayout();
            this.groupSetting.ResumeLayout(false);
            this.groupSetting.PerformLayout();
            this.groupFile.ResumeLayout(false);
            this.groupFile.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Carries the chosen firmware path and the Recovery flag from buttonDL_Click to
        /// DownloadEvent subscribers. Both are read-only after construction.
        /// </summary>
        public class DownloadEventArgs : EventArgs
        {
            private string _path;
            private bool _isRecovery;

            public DownloadEventArgs(string path, bool isRecovery)
            {
                _path = path;
                _isRecovery = isRecovery;
            }

            public string Path
            {
                get { return _path; }
            }

            public bool IsRecovery
            {
                get { return _isRecovery; }
            }
        }

        public delegate void DownloadEventHandler(object sender, DownloadEventArgs args);
    }
}
