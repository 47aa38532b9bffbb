namespace LoggerReferenceTool
{
    partial class UserControl1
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
            this.buttonInit = new System.Windows.Forms.Button();
            this.buttonDL = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.labelConnectStatus = new System.Windows.Forms.Label();
            this.groupBoxEL = new System.Windows.Forms.GroupBox();
            this.bindingSliderLTEL = new LoggerReferenceTool.MyControl.BindingSliderDecimal();
            this.bindingSliderHTEL = new LoggerReferenceTool.MyControl.BindingSliderDecimal();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBoxWL = new System.Windows.Forms.GroupBox();
            this.bindingSliderLTWL = new LoggerReferenceTool.MyControl.BindingSliderDecimal();
            this.bindingSliderHTWL = new LoggerReferenceTool.MyControl.BindingSliderDecimal();
            this.numericLTWL = new System.Windows.Forms.NumericUpDown();
            this.numericHTWL = new System.Windows.Forms.NumericUpDown();
            this.comboLTWL = new System.Windows.Forms.ComboBox();
            this.comboHTWL = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBoxSensing = new System.Windows.Forms.GroupBox();
            this.numericSensingIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.numericSensingIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this.radioSensingIntervalMinutes = new System.Windows.Forms.RadioButton();
            this.radioSensingIntervalSeconds = new System.Windows.Forms.RadioButton();
            this.groupBoxImpact = new System.Windows.Forms.GroupBox();
            this.numericImpactStep = new System.Windows.Forms.NumericUpDown();
            this.numericImpactValue = new System.Windows.Forms.NumericUpDown();
            this.radioImpactStep = new System.Windows.Forms.RadioButton();
            this.radioImpactValue = new System.Windows.Forms.RadioButton();
            this.groupBoxRTC = new System.Windows.Forms.GroupBox();
            this.numericRTCMinute = new System.Windows.Forms.NumericUpDown();
            this.numericRTCHour = new System.Windows.Forms.NumericUpDown();
            this.numericRTCDay = new System.Windows.Forms.NumericUpDown();
            this.numericRTCMonth = new System.Windows.Forms.NumericUpDown();
            this.numericRTCYear = new System.Windows.Forms.NumericUpDown();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.radioRTCManual = new System.Windows.Forms.RadioButton();
            this.radioRTCAuto = new System.Windows.Forms.RadioButton();
            this.groupBoxSerial = new System.Windows.Forms.GroupBox();
            this.numericSerialNextNo = new System.Windows.Forms.NumericUpDown();
            this.label11 = new System.Windows.Forms.Label();
            this.groupBoxLog = new System.Windows.Forms.GroupBox();
            this.listBoxLog = new System.Windows.Forms.ListBox();
            this.groupBoxEL.SuspendLayout();
            this.groupBoxWL.SuspendLayout();
            this.groupBoxSensing.SuspendLayout();
            this.groupBoxImpact.SuspendLayout();
            this.groupBoxRTC.SuspendLayout();
            this.groupBoxSerial.SuspendLayout();
            this.groupBoxLog.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLTWL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHTWL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensingIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensingIntervalSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImpactStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImpactValue)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCMinute)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCDay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCMonth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCYear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSerialNextNo)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonInit
            // 
            this.buttonInit.Location = new System.Drawing.Point(25, 8);
            this.buttonInit.Name = "buttonInit";
            this.buttonInit.Size = new System.Drawing.Size(72, 27);
            this.buttonInit.TabIndex = 0;
            this.buttonInit.Text = "Initialize";
            this.buttonInit.UseVisualStyleBackColor = true;
            this.buttonInit.Click += new System.EventHandler(this.buttonInit_Click);
            // 
            // buttonDL
            // 
            this.buttonDL.Location = new System.Drawing.Point(103, 8);
            this.buttonDL.Name = "buttonDL";
            this.buttonDL.Size = new System.Drawing.Size(72, 27);
            this.buttonDL.TabIndex = 1;
            this.buttonDL.Text = "Download";
            this.buttonDL.UseVisualStyleBackColor = true;
            this.buttonDL.Click += new System.EventHandler(this.buttonDL_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(181, 14);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(103, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Connection Status : ";
            // 
            // labelConnectStatus
            // 
            this.labelConnectStatus.AutoSize = true;
            this.labelConnectStatus.Location = new System.Drawing.Point(290, 15);
            this.labelConnectStatus.Name = "labelConnectStatus";
            this.labelConnectStatus.Size = new System.Drawing.Size(61, 13);
            this.labelConnectStatus.TabIndex = 3;
            this.labelConnectStatus.Text = "Disconnect";
            // 
            // groupBoxEL
            // 
            this.groupBoxEL.Controls.Add(this.bindingSliderLTEL);
            this.groupBoxEL.Controls.Add(this.bindingSliderHTEL);
            this.groupBoxEL.Controls.Add(this.label3);
            this.groupBoxEL.Controls.Add(this.label2);
            this.groupBoxEL.Location = new System.Drawing.Point(19, 43);
            this.groupBoxEL.Name = "groupBoxEL";
            this.groupBoxEL.Size = new System.Drawing.Size(438, 159);
            this.groupBoxEL.TabIndex = 4;
            this.groupBoxEL.TabStop = false;
            this.groupBoxEL.Text = "Emergency Limit Setting";
            // 
            // bindingSliderLTEL
            // 
            this.bindingSliderLTEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderLTEL.Interval = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.bindingSliderLTEL.Location = new System.Drawing.Point(26, 105);
            this.bindingSliderLTEL.Max = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.bindingSliderLTEL.Min = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.bindingSliderLTEL.Name = "bindingSliderLTEL";
            this.bindingSliderLTEL.Size = new System.Drawing.Size(390, 52);
            this.bindingSliderLTEL.TabIndex = 3;
            this.bindingSliderLTEL.Val = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // bindingSliderHTEL
            // 
            this.bindingSliderHTEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderHTEL.Interval = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.bindingSliderHTEL.Location = new System.Drawing.Point(26, 33);
            this.bindingSliderHTEL.Max = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.bindingSliderHTEL.Min = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.bindingSliderHTEL.Name = "bindingSliderHTEL";
            this.bindingSliderHTEL.Size = new System.Drawing.Size(390, 52);
            this.bindingSliderHTEL.TabIndex = 1;
            this.bindingSliderHTEL.Val = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(19, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(211, 13);
            this.label3.TabIndex = 2;
            this.label3.Text = "LTEL : Lower Temperature Emergency Limit";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(19, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(215, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "HTEL : Higher Temperature Emergency Limit";
            // 
            // groupBoxWL
            // 
            this.groupBoxWL.Controls.Add(this.bindingSliderLTWL);
            this.groupBoxWL.Controls.Add(this.bindingSliderHTWL);
            this.groupBoxWL.Controls.Add(this.numericLTWL);
            this.groupBoxWL.Controls.Add(this.numericHTWL);
            this.groupBoxWL.Controls.Add(this.comboLTWL);
            this.groupBoxWL.Controls.Add(this.comboHTWL);
            this.groupBoxWL.Controls.Add(this.label7);
            this.groupBoxWL.Controls.Add(this.label6);
            this.groupBoxWL.Controls.Add(this.label5);
            this.groupBoxWL.Controls.Add(this.label4);
            this.groupBoxWL.Location = new System.Drawing.Point(19, 208);
            this.groupBoxWL.Name = "groupBoxWL";
            this.groupBoxWL.Size = new System.Drawing.Size(438, 213);
            this.groupBoxWL.TabIndex = 5;
            this.groupBoxWL.TabStop = false;
            this.groupBoxWL.Text = "Warning Limit Setting";
            // 
            // bindingSliderLTWL
            // 
            this.bindingSliderLTWL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderLTWL.Interval = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.bindingSliderLTWL.Location = new System.Drawing.Point(26, 102);
            this.bindingSliderLTWL.Max = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.bindingSliderLTWL.Min = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.bindingSliderLTWL.Name = "bindingSliderLTWL";
            this.bindingSliderLTWL.Size = new System.Drawing.Size(390, 52);
            this.bindingSliderLTWL.TabIndex = 3;
            this.bindingSliderLTWL.Val = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // bindingSliderHTWL
            // 
            this.bindingSliderHTWL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderHTWL.Interval = new decimal(new int[] {
            5,
            0,
            0,
            65536});
            this.bindingSliderHTWL.Location = new System.Drawing.Point(26, 33);
            this.bindingSliderHTWL.Max = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.bindingSliderHTWL.Min = new decimal(new int[] {
            10,
            0,
            0,
            -2147483648});
            this.bindingSliderHTWL.Name = "bindingSliderHTWL";
            this.bindingSliderHTWL.Size = new System.Drawing.Size(390, 52);
            this.bindingSliderHTWL.TabIndex = 1;
            this.bindingSliderHTWL.Val = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // numericLTWL
            // 
            this.numericLTWL.Location = new System.Drawing.Point(212, 182);
            this.numericLTWL.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericLTWL.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLTWL.Name = "numericLTWL";
            this.numericLTWL.Size = new System.Drawing.Size(56, 20);
            this.numericLTWL.TabIndex = 8;
            this.numericLTWL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericLTWL.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericHTWL
            // 
            this.numericHTWL.Location = new System.Drawing.Point(212, 155);
            this.numericHTWL.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericHTWL.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHTWL.Name = "numericHTWL";
            this.numericHTWL.Size = new System.Drawing.Size(56, 20);
            this.numericHTWL.TabIndex = 5;
            this.numericHTWL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericHTWL.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // comboLTWL
            // 
            this.comboLTWL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLTWL.FormattingEnabled = true;
            this.comboLTWL.Items.AddRange(new object[] {
            "sec",
            "min",
            "hour",
            "day"});
            this.comboLTWL.Location = new System.Drawing.Point(274, 181);
            this.comboLTWL.Name = "comboLTWL";
            this.comboLTWL.Size = new System.Drawing.Size(58, 21);
            this.comboLTWL.TabIndex = 9;
            // 
            // comboHTWL
            // 
            this.comboHTWL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHTWL.FormattingEnabled = true;
            this.comboHTWL.Items.AddRange(new object[] {
            "sec",
            "min",
            "hour",
            "day"});
            this.comboHTWL.Location = new System.Drawing.Point(274, 154);
            this.comboHTWL.Name = "comboHTWL";
            this.comboHTWL.Size = new System.Drawing.Size(58, 21);
            this.comboHTWL.TabIndex = 6;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(19, 184);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(174, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "Total time over LTWL (1 to 1000) : ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 157);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(176, 13);
            this.label6.TabIndex = 4;
            this.label6.Text = "Total time over HTWL (1 to 1000) : ";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(19, 85);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(202, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "LTWL : Lower Temperature Warning Limit";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(19, 16);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(206, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "HTWL : Higher Temperature Warning Limit";
            // 
            // groupBoxSensing
            // 
            this.groupBoxSensing.Controls.Add(this.numericSensingIntervalMinutes);
            this.groupBoxSensing.Controls.Add(this.numericSensingIntervalSeconds);
            this.groupBoxSensing.Controls.Add(this.radioSensingIntervalMinutes);
            this.groupBoxSensing.Controls.Add(this.radioSensingIntervalSeconds);
            this.groupBoxSensing.Location = new System.Drawing.Point(473, 43);
            this.groupBoxSensing.Name = "groupBoxSensing";
            this.groupBoxSensing.Size = new System.Drawing.Size(330, 75);
            this.groupBoxSensing.TabIndex = 6;
            this.groupBoxSensing.TabStop = false;
            this.groupBoxSensing.Text = "Sensing Interval";
            // 
            // numericSensingIntervalMinutes
            // 
            this.numericSensingIntervalMinutes.Location = new System.Drawing.Point(190, 44);
            this.numericSensingIntervalMinutes.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericSensingIntervalMinutes.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericSensingIntervalMinutes.Name = "numericSensingIntervalMinutes";
            this.numericSensingIntervalMinutes.Size = new System.Drawing.Size(56, 20);
            this.numericSensingIntervalMinutes.TabIndex = 3;
            this.numericSensingIntervalMinutes.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericSensingIntervalMinutes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericSensingIntervalSeconds
            // 
            this.numericSensingIntervalSeconds.Location = new System.Drawing.Point(190, 18);
            this.numericSensingIntervalSeconds.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            this.numericSensingIntervalSeconds.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericSensingIntervalSeconds.Name = "numericSensingIntervalSeconds";
            this.numericSensingIntervalSeconds.Size = new System.Drawing.Size(56, 20);
            this.numericSensingIntervalSeconds.TabIndex = 1;
            this.numericSensingIntervalSeconds.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericSensingIntervalSeconds.Value = new decimal(new int[] { 2, 0, 0, 0 });
            // 
            // radioSensingIntervalMinutes
            // 
            this.radioSensingIntervalMinutes.AutoSize = true;
            this.radioSensingIntervalMinutes.Location = new System.Drawing.Point(19, 46);
            this.radioSensingIntervalMinutes.Name = "radioSensingIntervalMinutes";
            this.radioSensingIntervalMinutes.Size = new System.Drawing.Size(124, 17);
            this.radioSensingIntervalMinutes.TabIndex = 2;
            this.radioSensingIntervalMinutes.Text = "Minutes (1 to 1000) : ";
            this.radioSensingIntervalMinutes.UseVisualStyleBackColor = true;
            // 
            // radioSensingIntervalSeconds
            // 
            this.radioSensingIntervalSeconds.AutoSize = true;
            this.radioSensingIntervalSeconds.Checked = true;
            this.radioSensingIntervalSeconds.Location = new System.Drawing.Point(19, 20);
            this.radioSensingIntervalSeconds.Name = "radioSensingIntervalSeconds";
            this.radioSensingIntervalSeconds.Size = new System.Drawing.Size(128, 17);
            this.radioSensingIntervalSeconds.TabIndex = 0;
            this.radioSensingIntervalSeconds.TabStop = true;
            this.radioSensingIntervalSeconds.Text = "Seconds (1 to 3600) : ";
            this.radioSensingIntervalSeconds.UseVisualStyleBackColor = true;
            // 
            // groupBoxImpact
            // 
            this.groupBoxImpact.Controls.Add(this.numericImpactStep);
            this.groupBoxImpact.Controls.Add(this.numericImpactValue);
            this.groupBoxImpact.Controls.Add(this.radioImpactStep);
            this.groupBoxImpact.Controls.Add(this.radioImpactValue);
            this.groupBoxImpact.Location = new System.Drawing.Point(473, 124);
            this.groupBoxImpact.Name = "groupBoxImpact";
            this.groupBoxImpact.Size = new System.Drawing.Size(330, 75);
            this.groupBoxImpact.TabIndex = 7;
            this.groupBoxImpact.TabStop = false;
            this.groupBoxImpact.Text = "Impact Detecting Threshold";
            // 
            // numericImpactStep
            // 
            this.numericImpactStep.Location = new System.Drawing.Point(190, 44);
            this.numericImpactStep.Maximum = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericImpactStep.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericImpactStep.Name = "numericImpactStep";
            this.numericImpactStep.Size = new System.Drawing.Size(56, 20);
            this.numericImpactStep.TabIndex = 3;
            this.numericImpactStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericImpactStep.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericImpactValue
            // 
            this.numericImpactValue.Location = new System.Drawing.Point(190, 18);
            this.numericImpactValue.Maximum = new decimal(new int[] { 255, 0, 0, 0 });
            this.numericImpactValue.Name = "numericImpactValue";
            this.numericImpactValue.Size = new System.Drawing.Size(56, 20);
            this.numericImpactValue.TabIndex = 1;
            this.numericImpactValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // radioImpactStep
            // 
            this.radioImpactStep.AutoSize = true;
            this.radioImpactStep.Location = new System.Drawing.Point(19, 46);
            this.radioImpactStep.Name = "radioImpactStep";
            this.radioImpactStep.Size = new System.Drawing.Size(95, 17);
            this.radioImpactStep.TabIndex = 2;
            this.radioImpactStep.Text = "Step (1 to 5) : ";
            this.radioImpactStep.UseVisualStyleBackColor = true;
            // 
            // radioImpactValue
            // 
            this.radioImpactValue.AutoSize = true;
            this.radioImpactValue.Checked = true;
            this.radioImpactValue.Location = new System.Drawing.Point(19, 20);
            this.radioImpactValue.Name = "radioImpactValue";
            this.radioImpactValue.Size = new System.Drawing.Size(109, 17);
            this.radioImpactValue.TabIndex = 0;
            this.radioImpactValue.TabStop = true;
            this.radioImpactValue.Text = "Value (0 to 255) : ";
            this.radioImpactValue.UseVisualStyleBackColor = true;
            // 
            // groupBoxRTC
            // 
            this.groupBoxRTC.Controls.Add(this.numericRTCMinute);
            this.groupBoxRTC.Controls.Add(this.numericRTCHour);
            this.groupBoxRTC.Controls.Add(this.numericRTCDay);
            this.groupBoxRTC.Controls.Add(this.numericRTCMonth);
            this.groupBoxRTC.Controls.Add(this.numericRTCYear);
            this.groupBoxRTC.Controls.Add(this.label10);
            this.groupBoxRTC.Controls.Add(this.label9);
            this.groupBoxRTC.Controls.Add(this.label8);
            this.groupBoxRTC.Controls.Add(this.radioRTCManual);
            this.groupBoxRTC.Controls.Add(this.radioRTCAuto);
            this.groupBoxRTC.Location = new System.Drawing.Point(473, 205);
            this.groupBoxRTC.Name = "groupBoxRTC";
            this.groupBoxRTC.Size = new System.Drawing.Size(330, 100);
            this.groupBoxRTC.TabIndex = 8;
            this.groupBoxRTC.TabStop = false;
            this.groupBoxRTC.Text = "RTC Setting";
            // 
            // numericRTCMinute
            // 
            this.numericRTCMinute.Location = new System.Drawing.Point(249, 70);
            this.numericRTCMinute.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.numericRTCMinute.Name = "numericRTCMinute";
            this.numericRTCMinute.Size = new System.Drawing.Size(40, 20);
            this.numericRTCMinute.TabIndex = 9;
            this.numericRTCMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericRTCHour
            // 
            this.numericRTCHour.Location = new System.Drawing.Point(195, 70);
            this.numericRTCHour.Maximum = new decimal(new int[] { 23, 0, 0, 0 });
            this.numericRTCHour.Name = "numericRTCHour";
            this.numericRTCHour.Size = new System.Drawing.Size(40, 20);
            this.numericRTCHour.TabIndex = 7;
            this.numericRTCHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // numericRTCDay
            // 
            this.numericRTCDay.Location = new System.Drawing.Point(139, 70);
            this.numericRTCDay.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericRTCDay.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRTCDay.Name = "numericRTCDay";
            this.numericRTCDay.Size = new System.Drawing.Size(40, 20);
            this.numericRTCDay.TabIndex = 6;
            this.numericRTCDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericRTCDay.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericRTCMonth
            // 
            this.numericRTCMonth.Location = new System.Drawing.Point(85, 70);
            this.numericRTCMonth.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericRTCMonth.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRTCMonth.Name = "numericRTCMonth";
            this.numericRTCMonth.Size = new System.Drawing.Size(40, 20);
            this.numericRTCMonth.TabIndex = 4;
            this.numericRTCMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericRTCMonth.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericRTCMonth.ValueChanged += new System.EventHandler(this.numericRTCYearMonth_ValueChanged);
            // 
            // numericRTCYear
            // 
            this.numericRTCYear.Location = new System.Drawing.Point(19, 70);
            this.numericRTCYear.Maximum = new decimal(new int[] { 2099, 0, 0, 0 });
            this.numericRTCYear.Minimum = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericRTCYear.Name = "numericRTCYear";
            this.numericRTCYear.Size = new System.Drawing.Size(52, 20);
            this.numericRTCYear.TabIndex = 2;
            this.numericRTCYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericRTCYear.Value = new decimal(new int[] { 2000, 0, 0, 0 });
            this.numericRTCYear.ValueChanged += new System.EventHandler(this.numericRTCYearMonth_ValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(237, 72);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(10, 13);
            this.label10.TabIndex = 8;
            this.label10.Text = ":";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(127, 72);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(12, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "/";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(73, 72);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(12, 13);
            this.label8.TabIndex = 3;
            this.label8.Text = "/";
            // 
            // radioRTCManual
            // 
            this.radioRTCManual.AutoSize = true;
            this.radioRTCManual.Location = new System.Drawing.Point(19, 46);
            this.radioRTCManual.Name = "radioRTCManual";
            this.radioRTCManual.Size = new System.Drawing.Size(141, 17);
            this.radioRTCManual.TabIndex = 1;
            this.radioRTCManual.Text = "Manual (Y / M / D  h : m)";
            this.radioRTCManual.UseVisualStyleBackColor = true;
            // 
            // radioRTCAuto
            // 
            this.radioRTCAuto.AutoSize = true;
            this.radioRTCAuto.Checked = true;
            this.radioRTCAuto.Location = new System.Drawing.Point(19, 20);
            this.radioRTCAuto.Name = "radioRTCAuto";
            this.radioRTCAuto.Size = new System.Drawing.Size(66, 17);
            this.radioRTCAuto.TabIndex = 0;
            this.radioRTCAuto.TabStop = true;
            this.radioRTCAuto.Text = "PC Time";
            this.radioRTCAuto.UseVisualStyleBackColor = true;
            // 
            // groupBoxSerial
            // 
            this.groupBoxSerial.Controls.Add(this.numericSerialNextNo);
            this.groupBoxSerial.Controls.Add(this.label11);
            this.groupBoxSerial.Location = new System.Drawing.Point(473, 311);
            this.groupBoxSerial.Name = "groupBoxSerial";
            this.groupBoxSerial.Size = new System.Drawing.Size(330, 50);
            this.groupBoxSerial.TabIndex = 9;
            this.groupBoxSerial.TabStop = false;
            this.groupBoxSerial.Text = "Serial No.";
            // 
            // numericSerialNextNo
            // 
            this.numericSerialNextNo.Hexadecimal = true;
            this.numericSerialNextNo.Location = new System.Drawing.Point(230, 20);
            this.numericSerialNextNo.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericSerialNextNo.Name = "numericSerialNextNo";
            this.numericSerialNextNo.Size = new System.Drawing.Size(64, 20);
            this.numericSerialNextNo.TabIndex = 1;
            this.numericSerialNextNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(19, 22);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(173, 13);
            this.label11.TabIndex = 0;
            this.label11.Text = "Next Serial No. (0000 to FFFF) : 0x";
            // 
            // groupBoxLog
            // 
            this.groupBoxLog.Controls.Add(this.listBoxLog);
            this.groupBoxLog.Location = new System.Drawing.Point(19, 427);
            this.groupBoxLog.Name = "groupBoxLog";
            this.groupBoxLog.Size = new System.Drawing.Size(784, 160);
            this.groupBoxLog.TabIndex = 10;
            this.groupBoxLog.TabStop = false;
            this.groupBoxLog.Text = "Communication Log";
            // 
            // listBoxLog
            // 
            this.listBoxLog.FormattingEnabled = true;
            this.listBoxLog.HorizontalScrollbar = true;
            this.listBoxLog.Location = new System.Drawing.Point(6, 19);
            this.listBoxLog.Name = "listBoxLog";
            this.listBoxLog.Size = new System.Drawing.Size(772, 134);
            this.listBoxLog.TabIndex = 0;
            // 
            // UserControl1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelConnectStatus);
            this.Controls.Add(this.buttonDL);
            this.Controls.Add(this.buttonInit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBoxLog);
            this.Controls.Add(this.groupBoxSerial);
            this.Controls.Add(this.groupBoxRTC);
            this.Controls.Add(this.groupBoxImpact);
            this.Controls.Add(this.groupBoxSensing);
            this.Controls.Add(this.groupBoxWL);
            this.Controls.Add(this.groupBoxEL);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(818, 595);
            this.groupBoxEL.ResumeLayout(false);
            this.groupBoxEL.PerformLayout();
            this.groupBoxWL.ResumeLayout(false);
            this.groupBoxWL.PerformLayout();
            this.groupBoxSensing.ResumeLayout(false);
            this.groupBoxSensing.PerformLayout();
            this.groupBoxImpact.ResumeLayout(false);
            this.groupBoxImpact.PerformLayout();
            this.groupBoxRTC.ResumeLayout(false);
            this.groupBoxRTC.PerformLayout();
            this.groupBoxSerial.ResumeLayout(false);
            this.groupBoxSerial.PerformLayout();
            this.groupBoxLog.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericLTWL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHTWL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensingIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSensingIntervalSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImpactStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericImpactValue)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCMinute)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCDay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCMonth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericRTCYear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericSerialNextNo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonInit;
        private System.Windows.Forms.Button buttonDL;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelConnectStatus;
        private System.Windows.Forms.GroupBox groupBoxEL;
        private LoggerReferenceTool.MyControl.BindingSliderDecimal bindingSliderLTEL;
        private LoggerReferenceTool.MyControl.BindingSliderDecimal bindingSliderHTEL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBoxWL;
        private LoggerReferenceTool.MyControl.BindingSliderDecimal bindingSliderLTWL;
        private LoggerReferenceTool.MyControl.BindingSliderDecimal bindingSliderHTWL;
        private System.Windows.Forms.NumericUpDown numericLTWL;
        private System.Windows.Forms.NumericUpDown numericHTWL;
        private System.Windows.Forms.ComboBox comboLTWL;
        private System.Windows.Forms.ComboBox comboHTWL;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBoxSensing;
        private System.Windows.Forms.NumericUpDown numericSensingIntervalMinutes;
        private System.Windows.Forms.NumericUpDown numericSensingIntervalSeconds;
        private System.Windows.Forms.RadioButton radioSensingIntervalMinutes;
        private System.Windows.Forms.RadioButton radioSensingIntervalSeconds;
        private System.Windows.Forms.GroupBox groupBoxImpact;
        private System.Windows.Forms.NumericUpDown numericImpactStep;
        private System.Windows.Forms.NumericUpDown numericImpactValue;
        private System.Windows.Forms.RadioButton radioImpactStep;
        private System.Windows.Forms.RadioButton radioImpactValue;
        private System.Windows.Forms.GroupBox groupBoxRTC;
        private System.Windows.Forms.NumericUpDown numericRTCMinute;
        private System.Windows.Forms.NumericUpDown numericRTCHour;
        private System.Windows.Forms.NumericUpDown numericRTCDay;
        private System.Windows.Forms.NumericUpDown numericRTCMonth;
        private System.Windows.Forms.NumericUpDown numericRTCYear;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.RadioButton radioRTCManual;
        private System.Windows.Forms.RadioButton radioRTCAuto;
        private System.Windows.Forms.GroupBox groupBoxSerial;
        private System.Windows.Forms.NumericUpDown numericSerialNextNo;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.GroupBox groupBoxLog;
        private System.Windows.Forms.ListBox listBoxLog;
    }
}
