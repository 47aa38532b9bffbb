namespace LoggerReferenceTool
{
    partial class UserControl7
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
            this.groupBox12 = new System.Windows.Forms.GroupBox();
            this.bindingSliderLHumdyEL = new LoggerReferenceTool.MyControl.BindingSlider();
            this.bindingSliderHHumdyEL = new LoggerReferenceTool.MyControl.BindingSlider();
            this.label56 = new System.Windows.Forms.Label();
            this.label58 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.bindingSliderLHumdyWL = new LoggerReferenceTool.MyControl.BindingSlider();
            this.bindingSliderHHumdyWL = new LoggerReferenceTool.MyControl.BindingSlider();
            this.numericLHumdyWL = new System.Windows.Forms.NumericUpDown();
            this.numericHHumdyWL = new System.Windows.Forms.NumericUpDown();
            this.comboLHumdyWL = new System.Windows.Forms.ComboBox();
            this.comboHHumdyWL = new System.Windows.Forms.ComboBox();
            this.label102 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.groupBox12.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLHumdyWL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHHumdyWL)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox12
            // 
            this.groupBox12.Controls.Add(this.bindingSliderLHumdyEL);
            this.groupBox12.Controls.Add(this.bindingSliderHHumdyEL);
            this.groupBox12.Controls.Add(this.label56);
            this.groupBox12.Controls.Add(this.label58);
            this.groupBox12.Location = new System.Drawing.Point(24, 19);
            this.groupBox12.Name = "groupBox12";
            this.groupBox12.Size = new System.Drawing.Size(438, 159);
            this.groupBox12.TabIndex = 0;
            this.groupBox12.TabStop = false;
            this.groupBox12.Text = "Emergency Limit Setting";
            // 
            // bindingSliderLHumdyEL
            // 
            this.bindingSliderLHumdyEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderLHumdyEL.Interval = 1;
            this.bindingSliderLHumdyEL.Location = new System.Drawing.Point(26, 105);
            this.bindingSliderLHumdyEL.Max = 100;
            this.bindingSliderLHumdyEL.Min = 0;
            this.bindingSliderLHumdyEL.Name = "bindingSliderLHumdyEL";
            this.bindingSliderLHumdyEL.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderLHumdyEL.TabIndex = 3;
            this.bindingSliderLHumdyEL.Val = 0;
            // 
            // bindingSliderHHumdyEL
            // 
            this.bindingSliderHHumdyEL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderHHumdyEL.Interval = 1;
            this.bindingSliderHHumdyEL.Location = new System.Drawing.Point(26, 33);
            this.bindingSliderHHumdyEL.Max = 100;
            this.bindingSliderHHumdyEL.Min = 0;
            this.bindingSliderHHumdyEL.Name = "bindingSliderHHumdyEL";
            this.bindingSliderHHumdyEL.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderHHumdyEL.TabIndex = 1;
            this.bindingSliderHHumdyEL.Val = 0;
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(19, 88);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(195, 13);
            this.label56.TabIndex = 2;
            this.label56.Text = "LHEL : Lower Humidity Emergency Limit";
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(19, 16);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(199, 13);
            this.label58.TabIndex = 0;
            this.label58.Text = "HHEL : Higher Humidity Emergency Limit";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.bindingSliderLHumdyWL);
            this.groupBox2.Controls.Add(this.bindingSliderHHumdyWL);
            this.groupBox2.Controls.Add(this.numericLHumdyWL);
            this.groupBox2.Controls.Add(this.numericHHumdyWL);
            this.groupBox2.Controls.Add(this.comboLHumdyWL);
            this.groupBox2.Controls.Add(this.comboHHumdyWL);
            this.groupBox2.Controls.Add(this.label102);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Location = new System.Drawing.Point(24, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(438, 213);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Warning Limit Setting";
            // 
            // bindingSliderLHumdyWL
            // 
            this.bindingSliderLHumdyWL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderLHumdyWL.Interval = 1;
            this.bindingSliderLHumdyWL.Location = new System.Drawing.Point(26, 102);
            this.bindingSliderLHumdyWL.Max = 100;
            this.bindingSliderLHumdyWL.Min = 0;
            this.bindingSliderLHumdyWL.Name = "bindingSliderLHumdyWL";
            this.bindingSliderLHumdyWL.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderLHumdyWL.TabIndex = 3;
            this.bindingSliderLHumdyWL.Val = 0;
            // 
            // bindingSliderHHumdyWL
            // 
            this.bindingSliderHHumdyWL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.bindingSliderHHumdyWL.Interval = 1;
            this.bindingSliderHHumdyWL.Location = new System.Drawing.Point(26, 33);
            this.bindingSliderHHumdyWL.Max = 100;
            this.bindingSliderHHumdyWL.Min = 0;
            this.bindingSliderHHumdyWL.Name = "bindingSliderHHumdyWL";
            this.bindingSliderHHumdyWL.Size = new System.Drawing.Size(378, 52);
            this.bindingSliderHHumdyWL.TabIndex = 1;
            this.bindingSliderHHumdyWL.Val = 0;
            // 
            // numericLHumdyWL
            // 
            this.numericLHumdyWL.Location = new System.Drawing.Point(212, 182);
            this.numericLHumdyWL.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericLHumdyWL.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericLHumdyWL.Name = "numericLHumdyWL";
            this.numericLHumdyWL.Size = new System.Drawing.Size(56, 20);
            this.numericLHumdyWL.TabIndex = 8;
            this.numericLHumdyWL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericLHumdyWL.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // numericHHumdyWL
            // 
            this.numericHHumdyWL.Location = new System.Drawing.Point(212, 155);
            this.numericHHumdyWL.Maximum = new decimal(new int[] { 1000, 0, 0, 0 });
            this.numericHHumdyWL.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericHHumdyWL.Name = "numericHHumdyWL";
            this.numericHHumdyWL.Size = new System.Drawing.Size(56, 20);
            this.numericHHumdyWL.TabIndex = 5;
            this.numericHHumdyWL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numericHHumdyWL.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // comboLHumdyWL
            // 
            this.comboLHumdyWL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboLHumdyWL.FormattingEnabled = true;
            this.comboLHumdyWL.Items.AddRange(new object[] {
            "sec",
            "min",
            "hour",
            "day"});
            this.comboLHumdyWL.Location = new System.Drawing.Point(274, 181);
            this.comboLHumdyWL.Name = "comboLHumdyWL";
            this.comboLHumdyWL.Size = new System.Drawing.Size(58, 21);
            this.comboLHumdyWL.TabIndex = 9;
            // 
            // comboHHumdyWL
            // 
            this.comboHHumdyWL.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboHHumdyWL.FormattingEnabled = true;
            this.comboHHumdyWL.Items.AddRange(new object[] {
            "sec",
            "min",
            "hour",
            "day"});
            this.comboHHumdyWL.Location = new System.Drawing.Point(274, 154);
            this.comboHHumdyWL.Name = "comboHHumdyWL";
            this.comboHHumdyWL.Size = new System.Drawing.Size(58, 21);
            this.comboHHumdyWL.TabIndex = 6;
            // 
            // label102
            // 
            this.label102.AutoSize = true;
            this.label102.Location = new System.Drawing.Point(19, 184);
            this.label102.Name = "label102";
            this.label102.Size = new System.Drawing.Size(174, 13);
            this.label102.TabIndex = 7;
            this.label102.Text = "Total time over LHWL (1 to 1000) : ";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(19, 157);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(176, 13);
            this.label10.TabIndex = 4;
            this.label10.Text = "Total time over HHWL (1 to 1000) : ";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(19, 85);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(186, 13);
            this.label6.TabIndex = 2;
            this.label6.Text = "LHWL : Lower Humidity Warning Limit";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(19, 16);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(190, 13);
            this.label8.TabIndex = 0;
            this.label8.Text = "HHWL : Higher Humidity Warning Limit";
            // 
            // UserControl7
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox12);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.Name = "UserControl7";
            this.Size = new System.Drawing.Size(818, 645);
            this.Load += new System.EventHandler(this.UserControl7_Load);
            this.groupBox12.ResumeLayout(false);
            this.groupBox12.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericLHumdyWL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericHHumdyWL)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox12;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown numericLHumdyWL;
        private System.Windows.Forms.NumericUpDown numericHHumdyWL;
        private System.Windows.Forms.ComboBox comboLHumdyWL;
        private System.Windows.Forms.ComboBox comboHHumdyWL;
        private System.Windows.Forms.Label label102;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label8;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderLHumdyEL;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderHHumdyEL;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderLHumdyWL;
        private LoggerReferenceTool.MyControl.BindingSlider bindingSliderHHumdyWL;
    }
}
