namespace LoggerReferenceTool
{
    partial class UserControl2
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonDL = new System.Windows.Forms.Button();
            this.buttonInit = new System.Windows.Forms.Button();
            this.label24 = new System.Windows.Forms.Label();
            this.groupBox13 = new System.Windows.Forms.GroupBox();
            this.bindingSliderChgTime = new LoggerReferenceTool.MyControl.BindingSlider();
            this.bindingSliderSlow = new LoggerReferenceTool.MyControl.BindingSlider();
            this.bindingSliderFast = new LoggerReferenceTool.MyControl.BindingSlider();
            this.label70 = new System.Windows.Forms.Label();
            this.label64 = new System.Windows.Forms.Label();
            this.label66 = new System.Windows.Forms.Label();
            this.labelConnectStatus = new System.Windows.Forms.Label();
            this.groupBox13.SuspendLayout();
            this.SuspendLayout();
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
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Location = new System.Drawing.Point(181, 14);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(103, 13);
            this.label24.TabIndex = 2;
            this.label24.Text = "Connection Status : ";
            // 
            // groupBox13
            // 
            this.groupBox13.Controls.Add(this.bindingSliderChgTime);
            this.groupBox13.Controls.Add(this.bindingSliderSlow);
            this.groupBox13.Controls.Add(this.bindingSliderFast);
            this.groupBox13.Controls.Add(this.label70);
            this.groupBox13.Controls.Add(this.label64);
            this.groupBox13.Controls.Add(this.label66);
            this.groupBox13.Location = new System.Drawing.Point(19, 43);
            this.groupBox13.Name = "groupBox13";
            this.groupBox13.Size = new System.Drawing.Size(438, 260);
            this.groupBox13.TabIndex = 4;
            this.groupBox13.TabStop = false;
            this.groupBox13.Text = "BLE Module Setting";
            // 
            // bindingSliderChgTime
            // 
            this.bindingSliderChgTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderChgTime.Interval = 10;
            this.bindingSliderChgTime.Location = new System.Drawing.Point(26, 184);
            this.bindingSliderChgTime.Max = 18000;
            this.bindingSliderChgTime.Min = 0;
            this.bindingSliderChgTime.Name = "bindingSliderChgTime";
            this.bindingSliderChgTime.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderChgTime.TabIndex = 5;
            this.bindingSliderChgTime.Val = 0;
            // 
            // bindingSliderSlow
            // 
            this.bindingSliderSlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderSlow.Interval = 1;
            this.bindingSliderSlow.Location = new System.Drawing.Point(26, 116);
            this.bindingSliderSlow.Max = 10240;
            this.bindingSliderSlow.Min = 1000;
            this.bindingSliderSlow.Name = "bindingSliderSlow";
            this.bindingSliderSlow.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderSlow.TabIndex = 3;
            this.bindingSliderSlow.Val = 1000;
            // 
            // bindingSliderFast
            // 
            this.bindingSliderFast.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderFast.Interval = 1;
            this.bindingSliderFast.Location = new System.Drawing.Point(26, 44);
            this.bindingSliderFast.Max = 1000;
            this.bindingSliderFast.Min = 100;
            this.bindingSliderFast.Name = "bindingSliderFast";
            this.bindingSliderFast.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderFast.TabIndex = 1;
            this.bindingSliderFast.Val = 100;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(19, 168);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(223, 13);
            this.label70.TabIndex = 4;
            this.label70.Text = "Duration for switching the mode (Fast to Slow)";
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(19, 100);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(121, 13);
            this.label64.TabIndex = 2;
            this.label64.Text = "Advertise Interval (Slow)";
            // 
            // label66
            // 
            this.label66.AutoSize = true;
            this.label66.Location = new System.Drawing.Point(19, 31);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(118, 13);
            this.label66.TabIndex = 0;
            this.label66.Text = "Advertise Interval (Fast)";
            // 
            // labelConnectStatus
            // 
            this.labelConnectStatus.AutoSize = true;
            this.labelConnectStatus.Location = new System.Drawing.Point(290, 15);
            this.labelConnectStatus.Name = "labelConnectStatus";
            this.labelConnectStatus.Size = new System.Drawing.Size(35, 13);
            this.labelConnectStatus.TabIndex = 3;
            this.labelConnectStatus.Text = "label1";
            // 
            // UserControl2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelConnectStatus);
            this.Controls.Add(this.buttonDL);
            this.Controls.Add(this.buttonInit);
            this.Controls.Add(this.label24);
            this.Controls.Add(this.groupBox13);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "UserControl2";
            this.Size = new System.Drawing.Size(818, 595);
            this.Load += new System.EventHandler(this.UserControl2_Load);
            this.groupBox13.ResumeLayout(false);
            this.groupBox13.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button buttonDL;
        private System.Windows.Forms.Button buttonInit;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.GroupBox groupBox13;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label66;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderFast;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderSlow;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderChgTime;
        private System.Windows.Forms.Label labelConnectStatus;
    }
}
