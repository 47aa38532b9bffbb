using System;
using System.Windows.Forms;

namespace LoggerReferenceTool
{
    partial class UserControl3
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Releases the container only on an explicit dispose; the charts and labels are child
        /// controls, so base.Dispose frees them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: both charts start with "ChartArea1" and Legend "Legend1". The Load
        /// handler clears their series and rebuilds them, so series set here are replaced at run
        /// time.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea1 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend1 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series1 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title1 = new System.Windows.Forms.DataVisualization.Charting.Title();
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea2 = new System.Windows.Forms.DataVisualization.Charting.ChartArea();
            System.Windows.Forms.DataVisualization.Charting.Legend legend2 = new System.Windows.Forms.DataVisualization.Charting.Legend();
            System.Windows.Forms.DataVisualization.Charting.Series series2 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series3 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Series series4 = new System.Windows.Forms.DataVisualization.Charting.Series();
            System.Windows.Forms.DataVisualization.Charting.Title title2 = new System.Windows.Forms.DataVisualization.Charting.Title();
            this.chartTemperature = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.chartImpact = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.groupBoxHistory = new System.Windows.Forms.GroupBox();
            this.labelDebug_IsThreadLive = new System.Windows.Forms.Label();
            this.labelDebug_IsSerial = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.labelUnit_HTWL_HTEL_Duration = new System.Windows.Forms.Label();
            this.labelUnit_LTEL_Duration = new System.Windows.Forms.Label();
            this.labelUnit_HTEL_Duration = new System.Windows.Forms.Label();
            this.labelUnit_LTWL_LTEL_Duration = new System.Windows.Forms.Label();
            this.labelCountLTEL = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.labelLTEL_FirstTime = new System.Windows.Forms.Label();
            this.labelHTEL_FirstTime = new System.Windows.Forms.Label();
            this.label108 = new System.Windows.Forms.Label();
            this.label107 = new System.Windows.Forms.Label();
            this.labelCountHTEL = new System.Windows.Forms.Label();
            this.label104 = new System.Windows.Forms.Label();
            this.labelMinTempTime = new System.Windows.Forms.Label();
            this.labelMinTemp = new System.Windows.Forms.Label();
            this.label96 = new System.Windows.Forms.Label();
            this.labelMaxTempTime = new System.Windows.Forms.Label();
            this.labelMaxTemp = new System.Windows.Forms.Label();
            this.label86 = new System.Windows.Forms.Label();
            this.labelLTEL_Duration = new System.Windows.Forms.Label();
            this.label85 = new System.Windows.Forms.Label();
            this.labelHTEL_Duration = new System.Windows.Forms.Label();
            this.label82 = new System.Windows.Forms.Label();
            this.labelLTWL_LTEL_Duration = new System.Windows.Forms.Label();
            this.label79 = new System.Windows.Forms.Label();
            this.labelHTWL_HTEL_Duration = new System.Windows.Forms.Label();
            this.label88 = new System.Windows.Forms.Label();
            this.comboLoggerSelect = new System.Windows.Forms.ComboBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.btnPlusI = new System.Windows.Forms.Button();
            this.btnPlusT = new System.Windows.Forms.Button();
            this.btnMinusI = new System.Windows.Forms.Button();
            this.btnMinusT = new System.Windows.Forms.Button();
            this.groupBoxLogger = new System.Windows.Forms.GroupBox();
            this.groupBoxCurrentCondition = new System.Windows.Forms.GroupBox();
            this.labelErrorStatus = new System.Windows.Forms.Label();
            this.labelUnit_Interval = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.labelInterval = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.labelVddLevel = new System.Windows.Forms.Label();
            this.labelHumidity = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelTemp = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.btnMinusTt = new System.Windows.Forms.Button();
            this.btnPlusTt = new System.Windows.Forms.Button();
            this.btnMinusIt = new System.Windows.Forms.Button();
            this.btnPlusIt = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.labelAirPressure = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.chartTemperature)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartImpact)).BeginInit();
            this.groupBoxHistory.SuspendLayout();
            this.groupBoxLogger.SuspendLayout();
            this.groupBoxCurrentCondition.SuspendLayout();
            this.SuspendLayout();
            // 
            // chartTemperature
            // 
            chartArea1.AxisX.IsLabelAutoFit = false;
            chartArea1.AxisX.IsMarginVisible = false;
            chartArea1.AxisX.LabelStyle.Angle = 45;
            chartArea1.AxisX.MajorGrid.Enabled = false;
            chartArea1.AxisY.Interval = 10D;
            chartArea1.AxisY.IntervalOffset = 10D;
            chartArea1.AxisY.MajorGrid.Enabled = false;
            chartArea1.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.Maximum = 60D;
            chartArea1.AxisY.Minimum = -10D;
            chartArea1.AxisY.MinorGrid.Interval = 10D;
            chartArea1.AxisY.MinorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea1.AxisY.MinorTickMark.Enabled = true;
            chartArea1.AxisY.MinorTickMark.Interval = 5D;
            chartArea1.AxisY.Title = "[℃]";
            chartArea1.InnerPlotPosition.Auto = false;
            chartArea1.InnerPlotPosition.Height = 80F;
            chartArea1.InnerPlotPosition.Width = 82F;
            chartArea1.InnerPlotPosition.X = 15F;
            chartArea1.InnerPlotPosition.Y = 2F;
            chartArea1.Name = "ChartArea1";
            chartArea1.Position.Auto = false;
            chartArea1.Position.Height = 80F;
            chartArea1.Position.Width = 95F;
            chartArea1.Position.X = 3F;
            chartArea1.Position.Y = 12F;
            this.chartTemperature.ChartAreas.Add(chartArea1);
            legend1.Name = "Legend1";
            legend1.Position.Auto = false;
            legend1.Position.Height = 5.633803F;
            legend1.Position.Width = 29.53368F;
            legend1.Position.X = 67.46632F;
            this.chartTemperature.Legends.Add(legend1);
            this.chartTemperature.Location = new System.Drawing.Point(19, 190);
            this.chartTemperature.Name = "chartTemperature";
            series1.ChartArea = "ChartArea1";
            series1.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            series1.Legend = "Legend1";
            series1.Name = "Temperature";
            series1.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.chartTemperature.Series.Add(series1);
            this.chartTemperature.Size = new System.Drawing.Size(387, 395);
            this.chartTemperature.TabIndex = 3;
            this.chartTemperature.TabStop = false;
            this.chartTemperature.Text = "chartTemperature";
            title1.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title1.Name = "Title1";
            title1.Text = "Temperature";
            this.chartTemperature.Titles.Add(title1);
            // 
            // chartImpact
            // 
            chartArea2.AxisX.IsLabelAutoFit = false;
            chartArea2.AxisX.IsMarginVisible = false;
            chartArea2.AxisX.LabelStyle.Angle = 45;
            chartArea2.AxisX.MajorGrid.Enabled = false;
            chartArea2.AxisX.MinorTickMark.Interval = 1D;
            chartArea2.AxisY.Interval = 2D;
            chartArea2.AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartArea2.AxisY.MajorTickMark.Interval = 1D;
            chartArea2.AxisY.Maximum = 4D;
            chartArea2.AxisY.Minimum = -4D;
            chartArea2.AxisY.MinorTickMark.Enabled = true;
            chartArea2.AxisY.MinorTickMark.Interval = 1D;
            chartArea2.AxisY.Title = "[G]";
            chartArea2.InnerPlotPosition.Auto = false;
            chartArea2.InnerPlotPosition.Height = 80F;
            chartArea2.InnerPlotPosition.Width = 82F;
            chartArea2.InnerPlotPosition.X = 15F;
            chartArea2.InnerPlotPosition.Y = 2F;
            chartArea2.Name = "ChartArea1";
            chartArea2.Position.Auto = false;
            chartArea2.Position.Height = 80F;
            chartArea2.Position.Width = 95F;
            chartArea2.Position.X = 3F;
            chartArea2.Position.Y = 12F;
            this.chartImpact.ChartAreas.Add(chartArea2);
            legend2.AutoFitMinFontSize = 6;
            legend2.BackColor = System.Drawing.Color.Transparent;
            legend2.BorderWidth = 0;
            legend2.IsTextAutoFit = false;
            legend2.ItemColumnSpacing = 10;
            legend2.LegendStyle = System.Windows.Forms.DataVisualization.Charting.LegendStyle.Column;
            legend2.MaximumAutoSize = 10F;
            legend2.Name = "Legend1";
            legend2.Position.Auto = false;
            legend2.Position.Height = 13F;
            legend2.Position.Width = 20F;
            legend2.Position.X = 80F;
            legend2.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chartImpact.Legends.Add(legend2);
            this.chartImpact.Location = new System.Drawing.Point(412, 190);
            this.chartImpact.Name = "chartImpact";
            series2.ChartArea = "ChartArea1";
            series2.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series2.Legend = "Legend1";
            series2.Name = "X";
            series2.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series3.ChartArea = "ChartArea1";
            series3.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series3.Legend = "Legend1";
            series3.Name = "Y";
            series3.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            series4.ChartArea = "ChartArea1";
            series4.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            series4.Legend = "Legend1";
            series4.Name = "Z";
            series4.XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.String;
            this.chartImpact.Series.Add(series2);
            this.chartImpact.Series.Add(series3);
            this.chartImpact.Series.Add(series4);
            this.chartImpact.Size = new System.Drawing.Size(387, 395);
            this.chartImpact.TabIndex = 4;
            this.chartImpact.TabStop = false;
            this.chartImpact.Text = "chartImpact";
            title2.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            title2.Name = "Title1";
            title2.Text = "Impact";
            this.chartImpact.Titles.Add(title2);
            // 
            // groupBoxHistory
            // 
            this.groupBoxHistory.Controls.Add(this.labelDebug_IsThreadLive);
            this.groupBoxHistory.Controls.Add(this.labelDebug_IsSerial);
            this.groupBoxHistory.Controls.Add(this.label15);
            this.groupBoxHistory.Controls.Add(this.label14);
            this.groupBoxHistory.Controls.Add(this.labelUnit_HTWL_HTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.labelUnit_LTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.labelUnit_HTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.labelUnit_LTWL_LTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.labelCountLTEL);
            this.groupBoxHistory.Controls.Add(this.label3);
            this.groupBoxHistory.Controls.Add(this.labelLTEL_FirstTime);
            this.groupBoxHistory.Controls.Add(this.labelHTEL_FirstTime);
            this.groupBoxHistory.Controls.Add(this.label108);
            this.groupBoxHistory.Controls.Add(this.label107);
            this.groupBoxHistory.Controls.Add(this.labelCountHTEL);
            this.groupBoxHistory.Controls.Add(this.label104);
            this.groupBoxHistory.Controls.Add(this.labelMinTempTime);
            this.groupBoxHistory.Controls.Add(this.labelMinTemp);
            this.groupBoxHistory.Controls.Add(this.label96);
            this.groupBoxHistory.Controls.Add(this.labelMaxTempTime);
            this.groupBoxHistory.Controls.Add(this.labelMaxTemp);
            this.groupBoxHistory.Controls.Add(this.label86);
            this.groupBoxHistory.Controls.Add(this.labelLTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.label85);
            this.groupBoxHistory.Controls.Add(this.labelHTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.label82);
            this.groupBoxHistory.Controls.Add(this.labelLTWL_LTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.label79);
            this.groupBoxHistory.Controls.Add(this.labelHTWL_HTEL_Duration);
            this.groupBoxHistory.Controls.Add(this.label88);
            this.groupBoxHistory.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxHistory.Location = new System.Drawing.Point(412, 3);
            this.groupBoxHistory.Name = "groupBoxHistory";
            this.groupBoxHistory.Size = new System.Drawing.Size(387, 181);
            this.groupBoxHistory.TabIndex = 2;
            this.groupBoxHistory.TabStop = false;
            this.groupBoxHistory.Text = "History";
            // 
            // labelDebug_IsThreadLive
            // 
            this.labelDebug_IsThreadLive.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDebug_IsThreadLive.Location = new System.Drawing.Point(303, 31);
            this.labelDebug_IsThreadLive.Name = "labelDebug_IsThreadLive";
            this.labelDebug_IsThreadLive.Size = new System.Drawing.Size(78, 15);
            this.labelDebug_IsThreadLive.TabIndex = 28;
            this.labelDebug_IsThreadLive.Text = "XXXXX";
            this.labelDebug_IsThreadLive.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDebug_IsThreadLive.Visible = false;
            // 
            // labelDebug_IsSerial
            // 
            this.labelDebug_IsSerial.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDebug_IsSerial.Location = new System.Drawing.Point(303, 15);
            this.labelDebug_IsSerial.Name = "labelDebug_IsSerial";
            this.labelDebug_IsSerial.Size = new System.Drawing.Size(78, 15);
            this.labelDebug_IsSerial.TabIndex = 28;
            this.labelDebug_IsSerial.Text = "XXXXX";
            this.labelDebug_IsSerial.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelDebug_IsSerial.Visible = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(350, 157);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(25, 15);
            this.label15.TabIndex = 27;
            this.label15.Text = "[℃]";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(350, 141);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(25, 15);
            this.label14.TabIndex = 26;
            this.label14.Text = "[℃]";
            // 
            // labelUnit_HTWL_HTEL_Duration
            // 
            this.labelUnit_HTWL_HTEL_Duration.AutoSize = true;
            this.labelUnit_HTWL_HTEL_Duration.Location = new System.Drawing.Point(236, 48);
            this.labelUnit_HTWL_HTEL_Duration.Name = "labelUnit_HTWL_HTEL_Duration";
            this.labelUnit_HTWL_HTEL_Duration.Size = new System.Drawing.Size(32, 15);
            this.labelUnit_HTWL_HTEL_Duration.TabIndex = 25;
            this.labelUnit_HTWL_HTEL_Duration.Text = "[sec]";
            // 
            // labelUnit_LTEL_Duration
            // 
            this.labelUnit_LTEL_Duration.AutoSize = true;
            this.labelUnit_LTEL_Duration.Location = new System.Drawing.Point(236, 93);
            this.labelUnit_LTEL_Duration.Name = "labelUnit_LTEL_Duration";
            this.labelUnit_LTEL_Duration.Size = new System.Drawing.Size(32, 15);
            this.labelUnit_LTEL_Duration.TabIndex = 24;
            this.labelUnit_LTEL_Duration.Text = "[sec]";
            // 
            // labelUnit_HTEL_Duration
            // 
            this.labelUnit_HTEL_Duration.AutoSize = true;
            this.labelUnit_HTEL_Duration.Location = new System.Drawing.Point(236, 78);
            this.labelUnit_HTEL_Duration.Name = "labelUnit_HTEL_Duration";
            this.labelUnit_HTEL_Duration.Size = new System.Drawing.Size(32, 15);
            this.labelUnit_HTEL_Duration.TabIndex = 23;
            this.labelUnit_HTEL_Duration.Text = "[sec]";
            // 
            // labelUnit_LTWL_LTEL_Duration
            // 
            this.labelUnit_LTWL_LTEL_Duration.AutoSize = true;
            this.labelUnit_LTWL_LTEL_Duration.Location = new System.Drawing.Point(236, 63);
            this.labelUnit_LTWL_LTEL_Duration.Name = "labelUnit_LTWL_LTEL_Duration";
            this.labelUnit_LTWL_LTEL_Duration.Size = new System.Drawing.Size(32, 15);
            this.labelUnit_LTWL_LTEL_Duration.TabIndex = 22;
            this.labelUnit_LTWL_LTEL_Duration.Text = "[sec]";
            // 
            // labelCountLTEL
            // 
            this.labelCountLTEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCountLTEL.Location = new System.Drawing.Point(187, 31);
            this.labelCountLTEL.Name = "labelCountLTEL";
            this.labelCountLTEL.Size = new System.Drawing.Size(47, 15);
            this.labelCountLTEL.TabIndex = 11;
            this.labelCountLTEL.Text = "XXXXX";
            this.labelCountLTEL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(176, 15);
            this.label3.TabIndex = 1;
            this.label3.Text = "Number of LTEL occurrences : ";
            // 
            // labelLTEL_FirstTime
            // 
            this.labelLTEL_FirstTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLTEL_FirstTime.Location = new System.Drawing.Point(187, 125);
            this.labelLTEL_FirstTime.Name = "labelLTEL_FirstTime";
            this.labelLTEL_FirstTime.Size = new System.Drawing.Size(124, 15);
            this.labelLTEL_FirstTime.TabIndex = 17;
            this.labelLTEL_FirstTime.Text = "YY.MM.DD hh:mm:ss";
            this.labelLTEL_FirstTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelHTEL_FirstTime
            // 
            this.labelHTEL_FirstTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHTEL_FirstTime.Location = new System.Drawing.Point(187, 108);
            this.labelHTEL_FirstTime.Name = "labelHTEL_FirstTime";
            this.labelHTEL_FirstTime.Size = new System.Drawing.Size(124, 15);
            this.labelHTEL_FirstTime.TabIndex = 16;
            this.labelHTEL_FirstTime.Text = "YY.MM.DD hh:mm:ss";
            this.labelHTEL_FirstTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label108
            // 
            this.label108.AutoSize = true;
            this.label108.Location = new System.Drawing.Point(12, 125);
            this.label108.Name = "label108";
            this.label108.Size = new System.Drawing.Size(158, 15);
            this.label108.TabIndex = 7;
            this.label108.Text = "LTEL first occurrence time : ";
            // 
            // label107
            // 
            this.label107.AutoSize = true;
            this.label107.Location = new System.Drawing.Point(12, 108);
            this.label107.Name = "label107";
            this.label107.Size = new System.Drawing.Size(160, 15);
            this.label107.TabIndex = 6;
            this.label107.Text = "HTEL first occurrence time : ";
            // 
            // labelCountHTEL
            // 
            this.labelCountHTEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCountHTEL.Location = new System.Drawing.Point(187, 15);
            this.labelCountHTEL.Name = "labelCountHTEL";
            this.labelCountHTEL.Size = new System.Drawing.Size(47, 15);
            this.labelCountHTEL.TabIndex = 10;
            this.labelCountHTEL.Text = "XXXXX";
            this.labelCountHTEL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label104
            // 
            this.label104.AutoSize = true;
            this.label104.Location = new System.Drawing.Point(12, 15);
            this.label104.Name = "label104";
            this.label104.Size = new System.Drawing.Size(178, 15);
            this.label104.TabIndex = 0;
            this.label104.Text = "Number of HTEL occurrences : ";
            // 
            // labelMinTempTime
            // 
            this.labelMinTempTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMinTempTime.Location = new System.Drawing.Point(187, 157);
            this.labelMinTempTime.Name = "labelMinTempTime";
            this.labelMinTempTime.Size = new System.Drawing.Size(124, 15);
            this.labelMinTempTime.TabIndex = 19;
            this.labelMinTempTime.Text = "YY.MM.DD hh:mm:ss";
            this.labelMinTempTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMinTemp
            // 
            this.labelMinTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMinTemp.Location = new System.Drawing.Point(311, 157);
            this.labelMinTemp.Name = "labelMinTemp";
            this.labelMinTemp.Size = new System.Drawing.Size(39, 15);
            this.labelMinTemp.TabIndex = 21;
            this.labelMinTemp.Text = "XXXX";
            this.labelMinTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label96
            // 
            this.label96.AutoSize = true;
            this.label96.Location = new System.Drawing.Point(12, 157);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(139, 15);
            this.label96.TabIndex = 9;
            this.label96.Text = "Minimum temperature : ";
            // 
            // labelMaxTempTime
            // 
            this.labelMaxTempTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxTempTime.Location = new System.Drawing.Point(187, 141);
            this.labelMaxTempTime.Name = "labelMaxTempTime";
            this.labelMaxTempTime.Size = new System.Drawing.Size(124, 15);
            this.labelMaxTempTime.TabIndex = 18;
            this.labelMaxTempTime.Text = "YY.MM.DD hh:mm:ss";
            this.labelMaxTempTime.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelMaxTemp
            // 
            this.labelMaxTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelMaxTemp.Location = new System.Drawing.Point(311, 141);
            this.labelMaxTemp.Name = "labelMaxTemp";
            this.labelMaxTemp.Size = new System.Drawing.Size(39, 15);
            this.labelMaxTemp.TabIndex = 20;
            this.labelMaxTemp.Text = "XXXX";
            this.labelMaxTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label86
            // 
            this.label86.AutoSize = true;
            this.label86.Location = new System.Drawing.Point(12, 141);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(142, 15);
            this.label86.TabIndex = 8;
            this.label86.Text = "Maximum temperature : ";
            // 
            // labelLTEL_Duration
            // 
            this.labelLTEL_Duration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLTEL_Duration.Location = new System.Drawing.Point(187, 93);
            this.labelLTEL_Duration.Name = "labelLTEL_Duration";
            this.labelLTEL_Duration.Size = new System.Drawing.Size(47, 15);
            this.labelLTEL_Duration.TabIndex = 15;
            this.labelLTEL_Duration.Text = "XXXXX";
            this.labelLTEL_Duration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label85
            // 
            this.label85.AutoSize = true;
            this.label85.Location = new System.Drawing.Point(12, 93);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(95, 15);
            this.label85.TabIndex = 5;
            this.label85.Text = "LTEL Duration : ";
            // 
            // labelHTEL_Duration
            // 
            this.labelHTEL_Duration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHTEL_Duration.Location = new System.Drawing.Point(187, 78);
            this.labelHTEL_Duration.Name = "labelHTEL_Duration";
            this.labelHTEL_Duration.Size = new System.Drawing.Size(47, 15);
            this.labelHTEL_Duration.TabIndex = 14;
            this.labelHTEL_Duration.Text = "XXXXX";
            this.labelHTEL_Duration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(12, 78);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(97, 15);
            this.label82.TabIndex = 4;
            this.label82.Text = "HTEL Duration : ";
            // 
            // labelLTWL_LTEL_Duration
            // 
            this.labelLTWL_LTEL_Duration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLTWL_LTEL_Duration.Location = new System.Drawing.Point(187, 63);
            this.labelLTWL_LTEL_Duration.Name = "labelLTWL_LTEL_Duration";
            this.labelLTWL_LTEL_Duration.Size = new System.Drawing.Size(47, 15);
            this.labelLTWL_LTEL_Duration.TabIndex = 13;
            this.labelLTWL_LTEL_Duration.Text = "XXXXX";
            this.labelLTWL_LTEL_Duration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(12, 63);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(154, 15);
            this.label79.TabIndex = 3;
            this.label79.Text = "LTWL and LTEL Duration : ";
            // 
            // labelHTWL_HTEL_Duration
            // 
            this.labelHTWL_HTEL_Duration.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHTWL_HTEL_Duration.Location = new System.Drawing.Point(187, 47);
            this.labelHTWL_HTEL_Duration.Name = "labelHTWL_HTEL_Duration";
            this.labelHTWL_HTEL_Duration.Size = new System.Drawing.Size(47, 15);
            this.labelHTWL_HTEL_Duration.TabIndex = 12;
            this.labelHTWL_HTEL_Duration.Text = "XXXXX";
            this.labelHTWL_HTEL_Duration.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label88
            // 
            this.label88.AutoSize = true;
            this.label88.Location = new System.Drawing.Point(12, 47);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(158, 15);
            this.label88.TabIndex = 2;
            this.label88.Text = "HTWL and HTEL Duration : ";
            // 
            // comboLoggerSelect
            // 
            this.comboLoggerSelect.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLoggerSelect.FormattingEnabled = true;
            this.comboLoggerSelect.Location = new System.Drawing.Point(5, 20);
            this.comboLoggerSelect.Name = "comboLoggerSelect";
            this.comboLoggerSelect.Size = new System.Drawing.Size(188, 23);
            this.comboLoggerSelect.Sorted = true;
            this.comboLoggerSelect.TabIndex = 0;
            this.comboLoggerSelect.DropDown += new System.EventHandler(this.comboLoggerSelect_DropDown);
            this.comboLoggerSelect.SelectedIndexChanged += new System.EventHandler(this.comboLoggerSelect_SelectedIndexChanged);
            // 
            // buttonClear
            // 
            this.buttonClear.Enabled = false;
            this.buttonClear.Location = new System.Drawing.Point(309, 20);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(72, 25);
            this.buttonClear.TabIndex = 2;
            this.buttonClear.Text = "Clear";
            this.buttonClear.UseVisualStyleBackColor = true;
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Enabled = false;
            this.buttonSave.Location = new System.Drawing.Point(231, 20);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(72, 25);
            this.buttonSave.TabIndex = 1;
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(769, 512);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(32, 13);
            this.label4.TabIndex = 14;
            this.label4.Text = "[time]";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = System.Drawing.Color.White;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(375, 512);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(32, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "[time]";
            // 
            // btnPlusI
            // 
            this.btnPlusI.Image = global::LoggerReferenceTool.Properties.Resources.plus;
            this.btnPlusI.Location = new System.Drawing.Point(416, 199);
            this.btnPlusI.Name = "btnPlusI";
            this.btnPlusI.Size = new System.Drawing.Size(23, 23);
            this.btnPlusI.TabIndex = 10;
            this.btnPlusI.UseVisualStyleBackColor = true;
            this.btnPlusI.Click += new System.EventHandler(this.btnPlusI_Click);
            // 
            // btnPlusT
            // 
            this.btnPlusT.Image = global::LoggerReferenceTool.Properties.Resources.plus;
            this.btnPlusT.Location = new System.Drawing.Point(24, 199);
            this.btnPlusT.Name = "btnPlusT";
            this.btnPlusT.Size = new System.Drawing.Size(23, 23);
            this.btnPlusT.TabIndex = 5;
            this.btnPlusT.UseVisualStyleBackColor = true;
            this.btnPlusT.Click += new System.EventHandler(this.btnPlusT_Click);
            // 
            // btnMinusI
            // 
            this.btnMinusI.Image = global::LoggerReferenceTool.Properties.Resources.minus;
            this.btnMinusI.Location = new System.Drawing.Point(416, 223);
            this.btnMinusI.Name = "btnMinusI";
            this.btnMinusI.Size = new System.Drawing.Size(23, 23);
            this.btnMinusI.TabIndex = 11;
            this.btnMinusI.UseVisualStyleBackColor = true;
            this.btnMinusI.Click += new System.EventHandler(this.btnMinusI_Click);
            // 
            // btnMinusT
            // 
            this.btnMinusT.Image = global::LoggerReferenceTool.Properties.Resources.minus;
            this.btnMinusT.Location = new System.Drawing.Point(24, 223);
            this.btnMinusT.Name = "btnMinusT";
            this.btnMinusT.Size = new System.Drawing.Size(23, 23);
            this.btnMinusT.TabIndex = 6;
            this.btnMinusT.UseVisualStyleBackColor = true;
            this.btnMinusT.Click += new System.EventHandler(this.btnMinusT_Click);
            // 
            // groupBoxLogger
            // 
            this.groupBoxLogger.Controls.Add(this.buttonSave);
            this.groupBoxLogger.Controls.Add(this.buttonClear);
            this.groupBoxLogger.Controls.Add(this.comboLoggerSelect);
            this.groupBoxLogger.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBoxLogger.Location = new System.Drawing.Point(19, 3);
            this.groupBoxLogger.Name = "groupBoxLogger";
            this.groupBoxLogger.Size = new System.Drawing.Size(387, 57);
            this.groupBoxLogger.TabIndex = 0;
            this.groupBoxLogger.TabStop = false;
            this.groupBoxLogger.Text = "Logger";
            // 
            // groupBoxCurrentCondition
            // 
            this.groupBoxCurrentCondition.Controls.Add(this.label11);
            this.groupBoxCurrentCondition.Controls.Add(this.labelAirPressure);
            this.groupBoxCurrentCondition.Controls.Add(this.label17);
            this.groupBoxCurrentCondition.Controls.Add(this.labelErrorStatus);
            this.groupBoxCurrentCondition.Controls.Add(this.labelUnit_Interval);
            this.groupBoxCurrentCondition.Controls.Add(this.label7);
            this.groupBoxCurrentCondition.Controls.Add(this.label1);
            this.groupBoxCurrentCondition.Controls.Add(this.label16);
            this.groupBoxCurrentCondition.Controls.Add(this.labelInterval);
            this.groupBoxCurrentCondition.Controls.Add(this.label8);
            this.groupBoxCurrentCondition.Controls.Add(this.label9);
            this.groupBoxCurrentCondition.Controls.Add(this.labelVddLevel);
            this.groupBoxCurrentCondition.Controls.Add(this.labelHumidity);
            this.groupBoxCurrentCondition.Controls.Add(this.label13);
            this.groupBoxCurrentCondition.Controls.Add(this.labelTemp);
            this.groupBoxCurrentCondition.Controls.Add(this.label6);
            this.groupBoxCurrentCondition.Controls.Add(this.label2);
            this.groupBoxCurrentCondition.Location = new System.Drawing.Point(19, 66);
            this.groupBoxCurrentCondition.Name = "groupBoxCurrentCondition";
            this.groupBoxCurrentCondition.Size = new System.Drawing.Size(387, 118);
            this.groupBoxCurrentCondition.TabIndex = 1;
            this.groupBoxCurrentCondition.TabStop = false;
            this.groupBoxCurrentCondition.Text = "Current Condition";
            // 
            // labelErrorStatus
            // 
            this.labelErrorStatus.Location = new System.Drawing.Point(71, 94);
            this.labelErrorStatus.Name = "labelErrorStatus";
            this.labelErrorStatus.Size = new System.Drawing.Size(310, 15);
            this.labelErrorStatus.TabIndex = 12;
            this.labelErrorStatus.Text = "XXXX";
            this.labelErrorStatus.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelUnit_Interval
            // 
            this.labelUnit_Interval.AutoSize = true;
            this.labelUnit_Interval.Location = new System.Drawing.Point(246, 63);
            this.labelUnit_Interval.Name = "labelUnit_Interval";
            this.labelUnit_Interval.Size = new System.Drawing.Size(32, 15);
            this.labelUnit_Interval.TabIndex = 8;
            this.labelUnit_Interval.Text = "[sec]";
            this.labelUnit_Interval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(246, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 15);
            this.label7.TabIndex = 7;
            this.label7.Text = "[%]";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(246, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(25, 15);
            this.label1.TabIndex = 6;
            this.label1.Text = "[℃]";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(15, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(43, 15);
            this.label16.TabIndex = 9;
            this.label16.Text = "Error : ";
            // 
            // labelInterval
            // 
            this.labelInterval.Location = new System.Drawing.Point(195, 62);
            this.labelInterval.Name = "labelInterval";
            this.labelInterval.Size = new System.Drawing.Size(45, 15);
            this.labelInterval.TabIndex = 5;
            this.labelInterval.Text = "XXX";
            this.labelInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(246, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(20, 15);
            this.label8.TabIndex = 8;
            this.label8.Text = "[V]";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(15, 62);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(86, 15);
            this.label9.TabIndex = 2;
            this.label9.Text = "Interval Time : ";
            // 
            // labelVddLevel
            // 
            this.labelVddLevel.Location = new System.Drawing.Point(198, 79);
            this.labelVddLevel.Name = "labelVddLevel";
            this.labelVddLevel.Size = new System.Drawing.Size(42, 15);
            this.labelVddLevel.TabIndex = 5;
            this.labelVddLevel.Text = "XXX";
            this.labelVddLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelHumidity
            // 
            this.labelHumidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelHumidity.Location = new System.Drawing.Point(139, 32);
            this.labelHumidity.Name = "labelHumidity";
            this.labelHumidity.Size = new System.Drawing.Size(101, 15);
            this.labelHumidity.TabIndex = 4;
            this.labelHumidity.Text = "XXXX";
            this.labelHumidity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(15, 78);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(73, 15);
            this.label13.TabIndex = 2;
            this.label13.Text = "VDD Level : ";
            // 
            // labelTemp
            // 
            this.labelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTemp.Location = new System.Drawing.Point(139, 17);
            this.labelTemp.Name = "labelTemp";
            this.labelTemp.Size = new System.Drawing.Size(101, 15);
            this.labelTemp.TabIndex = 3;
            this.labelTemp.Text = "XXXX";
            this.labelTemp.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(15, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(64, 15);
            this.label6.TabIndex = 1;
            this.label6.Text = "Humidity : ";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(84, 15);
            this.label2.TabIndex = 0;
            this.label2.Text = "Temperature :";
            // 
            // btnMinusTt
            // 
            this.btnMinusTt.Image = global::LoggerReferenceTool.Properties.Resources.minus;
            this.btnMinusTt.Location = new System.Drawing.Point(357, 560);
            this.btnMinusTt.Name = "btnMinusTt";
            this.btnMinusTt.Size = new System.Drawing.Size(23, 23);
            this.btnMinusTt.TabIndex = 7;
            this.btnMinusTt.UseVisualStyleBackColor = true;
            this.btnMinusTt.Click += new System.EventHandler(this.btnMinusTt_Click);
            // 
            // btnPlusTt
            // 
            this.btnPlusTt.Image = global::LoggerReferenceTool.Properties.Resources.plus;
            this.btnPlusTt.Location = new System.Drawing.Point(381, 560);
            this.btnPlusTt.Name = "btnPlusTt";
            this.btnPlusTt.Size = new System.Drawing.Size(23, 23);
            this.btnPlusTt.TabIndex = 8;
            this.btnPlusTt.UseVisualStyleBackColor = true;
            this.btnPlusTt.Click += new System.EventHandler(this.btnPlusTt_Click);
            // 
            // btnMinusIt
            // 
            this.btnMinusIt.Image = global::LoggerReferenceTool.Properties.Resources.minus;
            this.btnMinusIt.Location = new System.Drawing.Point(749, 560);
            this.btnMinusIt.Name = "btnMinusIt";
            this.btnMinusIt.Size = new System.Drawing.Size(23, 23);
            this.btnMinusIt.TabIndex = 12;
            this.btnMinusIt.UseVisualStyleBackColor = true;
            this.btnMinusIt.Click += new System.EventHandler(this.btnMinusIt_Click);
            // 
            // btnPlusIt
            // 
            this.btnPlusIt.Image = global::LoggerReferenceTool.Properties.Resources.plus;
            this.btnPlusIt.Location = new System.Drawing.Point(773, 560);
            this.btnPlusIt.Name = "btnPlusIt";
            this.btnPlusIt.Size = new System.Drawing.Size(23, 23);
            this.btnPlusIt.TabIndex = 13;
            this.btnPlusIt.UseVisualStyleBackColor = true;
            this.btnPlusIt.Click += new System.EventHandler(this.btnPlusIt_Click);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(246, 47);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 15);
            this.label11.TabIndex = 16;
            this.label11.Text = "[hPa]";
            // 
            // labelAirPressure
            // 
            this.labelAirPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAirPressure.Location = new System.Drawing.Point(139, 47);
            this.labelAirPressure.Name = "labelAirPressure";
            this.labelAirPressure.Size = new System.Drawing.Size(101, 15);
            this.labelAirPressure.TabIndex = 15;
            this.labelAirPressure.Text = "XXXX";
            this.labelAirPressure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 47);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(82, 15);
            this.label17.TabIndex = 14;
            this.label17.Text = "Air Pressure : ";
            // 
            // UserControl3
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnMinusIt);
            this.Controls.Add(this.btnPlusIt);
            this.Controls.Add(this.btnMinusTt);
            this.Controls.Add(this.btnPlusTt);
            this.Controls.Add(this.groupBoxCurrentCondition);
            this.Controls.Add(this.groupBoxLogger);
            this.Controls.Add(this.btnMinusT);
            this.Controls.Add(this.btnMinusI);
            this.Controls.Add(this.btnPlusT);
            this.Controls.Add(this.btnPlusI);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.chartTemperature);
            this.Controls.Add(this.chartImpact);
            this.Controls.Add(this.groupBoxHistory);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "UserControl3";
            this.Size = new System.Drawing.Size(818, 595);
            this.Load += new System.EventHandler(this.UserControl3_Load);
            this.Resize += new System.EventHandler(this.UserControl3_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.chartTemperature)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chartImpact)).EndInit();
            this.groupBoxHistory.ResumeLayout(false);
            this.groupBoxHistory.PerformLayout();
            this.groupBoxLogger.ResumeLayout(false);
            this.groupBoxCurrentCondition.ResumeLayout(false);
            this.groupBoxCurrentCondition.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Chart lookups use Controls["chartTemperature"] and Controls["chartImpact"], so renaming
        /// these fields or their Name values without updating those strings makes the casts get
        /// null.
        /// </summary>
        private System.Windows.Forms.DataVisualization.Charting.Chart chartTemperature;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartImpact;
        private System.Windows.Forms.GroupBox groupBoxHistory;
        private System.Windows.Forms.Label labelLTEL_FirstTime;
        private System.Windows.Forms.Label labelHTEL_FirstTime;
        private System.Windows.Forms.Label label108;
        private System.Windows.Forms.Label label107;
        private System.Windows.Forms.Label labelCountHTEL;
        private System.Windows.Forms.Label label104;
        private System.Windows.Forms.Label labelMinTempTime;
        private System.Windows.Forms.Label labelMinTemp;
        private System.Windows.Forms.Label label96;
        private System.Windows.Forms.Label labelMaxTempTime;
        private System.Windows.Forms.Label labelMaxTemp;
        private System.Windows.Forms.Label label86;
        private System.Windows.Forms.Label labelLTEL_Duration;
        private System.Windows.Forms.Label label85;
        private System.Windows.Forms.Label labelHTEL_Duration;
        private System.Windows.Forms.Label label82;
        private System.Windows.Forms.Label labelLTWL_LTEL_Duration;
        private System.Windows.Forms.Label label79;
        private System.Windows.Forms.Label labelHTWL_HTEL_Duration;
        private System.Windows.Forms.Label label88;
        /// <summary>
        /// DropDownList with Sorted = true, so Items stay alphabetical. Selecting a logger is the
        /// only way Save and Clear become enabled; both start disabled.
        /// </summary>
        private System.Windows.Forms.ComboBox comboLoggerSelect;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label labelCountLTEL;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Plus buttons zoom in and minus buttons zoom out. The suffix I, T, It or Tt names which
        /// chart axis each one zooms, and the Resize handler repositions all eight.
        /// </summary>
        private System.Windows.Forms.Button btnPlusI;
        private System.Windows.Forms.Button btnPlusT;
        private System.Windows.Forms.Button btnMinusI;
        private System.Windows.Forms.Button btnMinusT;
        private System.Windows.Forms.GroupBox groupBoxLogger;
        private System.Windows.Forms.GroupBox groupBoxCurrentCondition;
        private System.Windows.Forms.Label labelHumidity;
        private System.Windows.Forms.Label labelTemp;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelInterval;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnMinusTt;
        private System.Windows.Forms.Button btnPlusTt;
        private System.Windows.Forms.Button btnMinusIt;
        private System.Windows.Forms.Button btnPlusIt;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label labelUnit_HTWL_HTEL_Duration;
        private System.Windows.Forms.Label labelUnit_LTEL_Duration;
        private System.Windows.Forms.Label labelUnit_HTEL_Duration;
        private System.Windows.Forms.Label labelUnit_LTWL_LTEL_Duration;
        private System.Windows.Forms.Label labelUnit_Interval;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labelDebug_IsSerial;
        private System.Windows.Forms.Label labelDebug_IsThreadLive;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelVddLevel;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labelErrorStatus;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label labelAirPressure;
        private System.Windows.Forms.Label label17;
    }
}
