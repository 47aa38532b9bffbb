/*
 * Shows a live temperature and humidity readout in large labels. The host calls setCurrentCondtion
 * with each reading, and the flag decides whether formatted values or dash placeholders are shown.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LoggerReferenceTool
{
    public class UserControl4 : UserControl
    {
        private const string INTEGER_TEXT_FORMAT = "D";
        private const string TEMPERATURE_TEXT_FORMAT = "0.0";
        private const string NO_DATA_TEMPERATURE_TEXT = "--.-";
        private const string NO_DATA_HUMIDITY_TEXT = "---";

        private IContainer components;
        private Label label1;
        private Label label2;
        private Label label3;
        private Label labelTemp;
        private Label labelHumidity;
        private Label label4;
        private Label label5;
        private Label labelMeasState;

        public UserControl4()
        {
            this.InitializeComponent();
            // This replaces the designer's "XXXXX" text, so it must run after InitializeComponent,
            // which creates the label.
            this.labelMeasState.Text = "温湿度測定中";
        }

        /// <summary>
        /// When the flag is set, 23.46f is shown as "23.5" and 45 as "45", using the current
        /// culture's decimal separator. When it is not set, the readings are ignored and dashes are
        /// shown.
        /// </summary>
        public void setCurrentCondtion(float temperature, int humidity, bool isEnableLoggingData)
        {
            if (isEnableLoggingData)
            {
                this.labelTemp.Text = temperature.ToString(TEMPERATURE_TEXT_FORMAT);
                this.labelHumidity.Text = humidity.ToString(INTEGER_TEXT_FORMAT);
            }
            else
            {
                this.labelTemp.Text = NO_DATA_TEMPERATURE_TEXT;
                this.labelHumidity.Text = NO_DATA_HUMIDITY_TEXT;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.labelTemp = new Label();
            this.labelHumidity = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.labelMeasState = new Label();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label1.Location = new System.Drawing.Point(91, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(640, 73);
            this.label1.TabIndex = 9;
            this.label1.Text = "Real Time monitoring";
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label2.Location = new System.Drawing.Point(13, 269);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(435, 73);
            this.label2.TabIndex = 0;
            this.label2.Text = "Temperature :";
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label3.Location = new System.Drawing.Point(13, 381);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(333, 73);
            this.label3.TabIndex = 1;
            this.label3.Text = "Humidity : ";
            this.labelTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelTemp.Location = new System.Drawing.Point(454, 269);
            this.labelTemp.Name = "labelTemp";
            this.labelTemp.Size = new System.Drawing.Size(223, 73);
            this.labelTemp.TabIndex = 3;
            this.labelTemp.Text = "XXXX";
            this.labelTemp.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.labelHumidity.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelHumidity.Location = new System.Drawing.Point(467, 381);
            this.labelHumidity.Name = "labelHumidity";
            this.labelHumidity.Size = new System.Drawing.Size(210, 73);
            this.labelHumidity.TabIndex = 4;
            this.labelHumidity.Text = "XXXX";
            this.labelHumidity.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label4.Location = new System.Drawing.Point(673, 269);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(132, 73);
            this.label4.TabIndex = 6;
            this.label4.Text = "[℃]";
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 48f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.label5.Location = new System.Drawing.Point(673, 381);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(125, 73);
            this.label5.TabIndex = 7;
            this.label5.Text = "[%]";
            this.labelMeasState.Font = new System.Drawing.Font("Microsoft Sans Serif", 27.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)0);
            this.labelMeasState.Location = new System.Drawing.Point(26, 146);
            this.labelMeasState.Name = "labelMeasState";
            this.labelMeasState.Size = new System.Drawing.Size(772, 73);
            this.labelMeasState.TabIndex = 10;
            this.labelMeasState.Text = "XXXXX";
            this.labelMeasState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelMeasState.UseMnemonic = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.labelMeasState);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelTemp);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.labelHumidity);
            this.Name = "UserControl4";
            this.Size = new System.Drawing.Size(818, 595);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
