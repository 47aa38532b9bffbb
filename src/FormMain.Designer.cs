namespace LoggerReferenceTool
{
	partial class FormMain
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
			this.tabControl = new System.Windows.Forms.TabControl();
			this.Configuration = new System.Windows.Forms.TabPage();
			this.userControl11 = new LoggerReferenceTool.UserControl1();
			this.Configuration2 = new System.Windows.Forms.TabPage();
			this.userControl71 = new LoggerReferenceTool.UserControl7();
			this.BLE_Setting = new System.Windows.Forms.TabPage();
			this.userControl21 = new LoggerReferenceTool.UserControl2();
			this.BLE_Data = new System.Windows.Forms.TabPage();
			this.userControl31 = new LoggerReferenceTool.UserControl3();
			this.BLE_Monitor = new System.Windows.Forms.TabPage();
			this.userControl41 = new LoggerReferenceTool.UserControl4();
			this.Firmware_Update = new System.Windows.Forms.TabPage();
			this.userControl51 = new LoggerReferenceTool.UserControl5();
			this.RFID_Setting = new System.Windows.Forms.TabPage();
			this.userControl61 = new LoggerReferenceTool.UserControl6();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.menuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.versionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tabControl.SuspendLayout();
			this.Configuration.SuspendLayout();
			this.Configuration2.SuspendLayout();
			this.BLE_Setting.SuspendLayout();
			this.BLE_Data.SuspendLayout();
			this.BLE_Monitor.SuspendLayout();
			this.Firmware_Update.SuspendLayout();
			this.RFID_Setting.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.Configuration);
			this.tabControl.Controls.Add(this.Configuration2);
			this.tabControl.Controls.Add(this.BLE_Setting);
			this.tabControl.Controls.Add(this.BLE_Data);
			this.tabControl.Controls.Add(this.BLE_Monitor);
			this.tabControl.Controls.Add(this.Firmware_Update);
			this.tabControl.Controls.Add(this.RFID_Setting);
			this.tabControl.Location = new System.Drawing.Point(12, 29);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(826, 621);
			this.tabControl.TabIndex = 14;
			this.tabControl.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.FormMain_TabSelecting);
			// 
			// Configuration
			// 
			this.Configuration.BackColor = System.Drawing.SystemColors.Control;
			this.Configuration.Controls.Add(this.userControl11);
			this.Configuration.Location = new System.Drawing.Point(4, 22);
			this.Configuration.Name = "Configuration";
			this.Configuration.Padding = new System.Windows.Forms.Padding(3);
			this.Configuration.Size = new System.Drawing.Size(818, 595);
			this.Configuration.TabIndex = 0;
			this.Configuration.Text = "Temperature";
			// 
			// userControl11
			// 
			this.userControl11.BackColor = System.Drawing.SystemColors.Control;
			this.userControl11.Enabled = false;
			this.userControl11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.userControl11.Location = new System.Drawing.Point(0, 0);
			this.userControl11.Name = "userControl11";
			this.userControl11.Size = new System.Drawing.Size(818, 595);
			this.userControl11.TabIndex = 0;
			this.userControl11.Load += new System.EventHandler(this.userControl11_Load);
			// 
			// Configuration2
			// 
			this.Configuration2.Controls.Add(this.userControl71);
			this.Configuration2.Location = new System.Drawing.Point(4, 22);
			this.Configuration2.Name = "Configuration2";
			this.Configuration2.Size = new System.Drawing.Size(818, 595);
			this.Configuration2.TabIndex = 6;
			this.Configuration2.Text = "Humidity";
			this.Configuration2.UseVisualStyleBackColor = true;
			// 
			// userControl71
			// 
			this.userControl71.BackColor = System.Drawing.SystemColors.Control;
			this.userControl71.Enabled = false;
			this.userControl71.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
			this.userControl71.Location = new System.Drawing.Point(0, 0);
			this.userControl71.Name = "userControl71";
			this.userControl71.Size = new System.Drawing.Size(818, 645);
			this.userControl71.TabIndex = 0;
			// 
			// BLE_Setting
			// 
			this.BLE_Setting.BackColor = System.Drawing.SystemColors.Control;
			this.BLE_Setting.Controls.Add(this.userControl21);
			this.BLE_Setting.Location = new System.Drawing.Point(4, 22);
			this.BLE_Setting.Name = "BLE_Setting";
			this.BLE_Setting.Padding = new System.Windows.Forms.Padding(3);
			this.BLE_Setting.Size = new System.Drawing.Size(818, 595);
			this.BLE_Setting.TabIndex = 1;
			this.BLE_Setting.Text = "BLE Logger Setting";
			// 
			// userControl21
			// 
			this.userControl21.Enabled = false;
			this.userControl21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.userControl21.Location = new System.Drawing.Point(0, 0);
			this.userControl21.Name = "userControl21";
			this.userControl21.Size = new System.Drawing.Size(818, 595);
			this.userControl21.TabIndex = 0;
			// 
			// BLE_Data
			// 
			this.BLE_Data.BackColor = System.Drawing.SystemColors.Control;
			this.BLE_Data.Controls.Add(this.userControl31);
			this.BLE_Data.Location = new System.Drawing.Point(4, 22);
			this.BLE_Data.Name = "BLE_Data";
			this.BLE_Data.Padding = new System.Windows.Forms.Padding(3);
			this.BLE_Data.Size = new System.Drawing.Size(818, 595);
			this.BLE_Data.TabIndex = 2;
			this.BLE_Data.Text = "BLE Logger Display";
			// 
			// userControl31
			// 
			this.userControl31.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl31.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.userControl31.FORM_MAIN = null;
			this.userControl31.HTEL = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.userControl31.HTWL = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.userControl31.INTERVAL = 2;
			this.userControl31.Location = new System.Drawing.Point(3, 3);
			this.userControl31.LTEL = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.userControl31.LTWL = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.userControl31.MAX_AXIS_X = 60;
			this.userControl31.Name = "userControl31";
			this.userControl31.Size = new System.Drawing.Size(812, 589);
			this.userControl31.TabIndex = 0;
			// 
			// BLE_Monitor
			// 
			this.BLE_Monitor.Controls.Add(this.userControl41);
			this.BLE_Monitor.Location = new System.Drawing.Point(4, 22);
			this.BLE_Monitor.Name = "BLE_Monitor";
			this.BLE_Monitor.Padding = new System.Windows.Forms.Padding(3);
			this.BLE_Monitor.Size = new System.Drawing.Size(818, 595);
			this.BLE_Monitor.TabIndex = 3;
			this.BLE_Monitor.Text = "BLE Monitor";
			this.BLE_Monitor.UseVisualStyleBackColor = true;
			// 
			// userControl41
			// 
			this.userControl41.BackColor = System.Drawing.SystemColors.Control;
			this.userControl41.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControl41.Location = new System.Drawing.Point(3, 3);
			this.userControl41.Name = "userControl41";
			this.userControl41.Size = new System.Drawing.Size(812, 589);
			this.userControl41.TabIndex = 0;
			// 
			// Firmware_Update
			// 
			this.Firmware_Update.Controls.Add(this.userControl51);
			this.Firmware_Update.Location = new System.Drawing.Point(4, 22);
			this.Firmware_Update.Name = "Firmware_Update";
			this.Firmware_Update.Padding = new System.Windows.Forms.Padding(3);
			this.Firmware_Update.Size = new System.Drawing.Size(818, 595);
			this.Firmware_Update.TabIndex = 4;
			this.Firmware_Update.Text = "Firmware Update";
			// 
			// userControl51
			// 
			this.userControl51.BackColor = System.Drawing.SystemColors.Control;
			this.userControl51.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
			this.userControl51.Location = new System.Drawing.Point(0, 0);
			this.userControl51.Name = "userControl51";
			this.userControl51.Size = new System.Drawing.Size(818, 595);
			this.userControl51.TabIndex = 0;
			// 
			// RFID_Setting
			// 
			this.RFID_Setting.Controls.Add(this.userControl61);
			this.RFID_Setting.Location = new System.Drawing.Point(4, 22);
			this.RFID_Setting.Name = "RFID_Setting";
			this.RFID_Setting.Padding = new System.Windows.Forms.Padding(3);
			this.RFID_Setting.Size = new System.Drawing.Size(818, 595);
			this.RFID_Setting.TabIndex = 5;
			this.RFID_Setting.Text = "RFID Setting";
			this.RFID_Setting.UseVisualStyleBackColor = true;
			// 
			// userControl61
			// 
			this.userControl61.BackColor = System.Drawing.SystemColors.Control;
			this.userControl61.Enabled = false;
			this.userControl61.Location = new System.Drawing.Point(0, 0);
			this.userControl61.Name = "userControl61";
			this.userControl61.Size = new System.Drawing.Size(818, 595);
			this.userControl61.TabIndex = 0;
			// 
			// menuStrip1
			// 
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuToolStripMenuItem});
			this.menuStrip1.Location = new System.Drawing.Point(0, 0);
			this.menuStrip1.Name = "menuStrip1";
			this.menuStrip1.Size = new System.Drawing.Size(844, 24);
			this.menuStrip1.TabIndex = 15;
			this.menuStrip1.Text = "menuStrip1";
			// 
			// menuToolStripMenuItem
			// 
			this.menuToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.versionToolStripMenuItem,
            this.logToolStripMenuItem,
            this.exitToolStripMenuItem});
			this.menuToolStripMenuItem.Name = "menuToolStripMenuItem";
			this.menuToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
			this.menuToolStripMenuItem.Text = "Menu";
			// 
			// versionToolStripMenuItem
			// 
			this.versionToolStripMenuItem.Name = "versionToolStripMenuItem";
			this.versionToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.versionToolStripMenuItem.Text = "Version";
			this.versionToolStripMenuItem.Click += new System.EventHandler(this.versionToolStripMenuItem_Click);
			// 
			// logToolStripMenuItem
			// 
			this.logToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveToolStripMenuItem});
			this.logToolStripMenuItem.Name = "logToolStripMenuItem";
			this.logToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.logToolStripMenuItem.Text = "Log";
			// 
			// saveToolStripMenuItem
			// 
			this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
			this.saveToolStripMenuItem.Size = new System.Drawing.Size(101, 22);
			this.saveToolStripMenuItem.Text = "Save";
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(116, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// FormMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(844, 662);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.menuStrip1);
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "FormMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "PDF Datalogger";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.tabControl.ResumeLayout(false);
			this.Configuration.ResumeLayout(false);
			this.Configuration2.ResumeLayout(false);
			this.BLE_Setting.ResumeLayout(false);
			this.BLE_Data.ResumeLayout(false);
			this.BLE_Monitor.ResumeLayout(false);
			this.Firmware_Update.ResumeLayout(false);
			this.RFID_Setting.ResumeLayout(false);
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage Configuration;
		private System.Windows.Forms.TabPage BLE_Setting;
		private System.Windows.Forms.TabPage BLE_Data;
		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem menuToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem versionToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private UserControl1 userControl11;
		private UserControl2 userControl21;
		private UserControl3 userControl31;
		private System.Windows.Forms.TabPage BLE_Monitor;
		private UserControl4 userControl41;
		private System.Windows.Forms.TabPage Firmware_Update;
		private UserControl5 userControl51;
		private System.Windows.Forms.TabPage RFID_Setting;
		private UserControl6 userControl61;
		private System.Windows.Forms.TabPage Configuration2;
		private UserControl7 userControl71;
	}
}
