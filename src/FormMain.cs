using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using LoggerReferenceTool.SerialControl;


namespace LoggerReferenceTool
{
	public partial class FormMain : Form
	{
		private static SerialControllerBLE _serialBLE = new SerialControllerBLE();

		private static ReferenceDataControl _referenceWatch = new ReferenceDataControl();
		private static ReferenceDataTable _referenceData = _referenceWatch.ReferenceData;

        private static SerialControllerLogger _serialLogger = new SerialControllerLogger();

		public enum enDemo { RFID_Setting = 0, USB_Setting = 1, BLE_Setting = 2, BLE_Display = 3, Firm_Update = 4 };
        private TerminalDataTable _terminalDataDisplay;

        internal string ViewBDAddress;

        private bool _isLoggerSelected;

        private Timer UpdateTimer;

		// プロパティ
        internal bool IsSettingAndTotaling
        {
            get;
            private set;
        }

        private SortedDictionary<DateTime, decimal?> _impactX_Table = new SortedDictionary<DateTime, decimal?>();
        private SortedDictionary<DateTime, decimal?> _impactY_Table = new SortedDictionary<DateTime, decimal?>();
        private SortedDictionary<DateTime, decimal?> _impactZ_Table = new SortedDictionary<DateTime, decimal?>();
        private SortedDictionary<DateTime, decimal?> _temperature_Table = new SortedDictionary<DateTime, decimal?>();

        private System.Diagnostics.PerformanceCounter processorTimeCounter = new System.Diagnostics.PerformanceCounter("Processor", "% Processor Time", "_Total");
        private System.Diagnostics.PerformanceCounter contextSwitchCounter = new System.Diagnostics.PerformanceCounter("System", "Context switches/sec");
        private System.Diagnostics.PerformanceCounter memoryPagesCounter = new System.Diagnostics.PerformanceCounter("Memory", "Pages/sec");
        private System.Diagnostics.PerformanceCounter diskIdleTimeCounter = new System.Diagnostics.PerformanceCounter("PhysicalDisk", "% Idle Time", "_Total");

        private FormDebugBLE formDbg = new FormDebugBLE();

        private int _viewerUpdateInterval = 1;          // 単位：秒
        private const int _DEFAULT_MAX_AXIS_X = 60;     // グラフの最大数
        private const int _DEFAULT_INTERVAL = 2;        // Sensing Interval

        public delegate void MyDelegateType(object obj);
        public MyDelegateType DelegateLogDisp;
        public MyDelegateType DelegateUpdateSetting;
        public MyDelegateType DelegateUpdateConnectStatus;
        public MyDelegateType DelegateUpdateXmodemStatus;
        public MyDelegateType DelegateInformDLResult;
        public MyDelegateType DelegateInformUpdateResult;


		private string _port;
        private string _baud;
        private int _demo;
        private int _wireless;

		public FormMain(string port, string baud, int demo, int wireless)
        {
            InitializeComponent();
            userControl31.FORM_MAIN = this;
            _port = port;
            _baud = baud;
            _demo = demo;
            _wireless = wireless;
			if (_demo == (int)enDemo.USB_Setting || _demo == (int)enDemo.RFID_Setting)
			{
				// The temperature slider range depends on the mode: USB and RFID allow -20 to 75,
				// and BLE allows -10 to 60. Other modes leave the slider at its default.
				userControl11.SetSliderMinMax(-20.0M, 75.0M);
			}
			else if (_demo == (int)enDemo.BLE_Setting)
			{
				userControl11.SetSliderMinMax(-10.0M, 60.0M);
			}
            IsSettingAndTotaling = false;
            _isLoggerSelected = false;
		}

		private void DelegateLogDispMethod(Object obj)
		{
			CommDataForLog comm_data = (CommDataForLog)obj;
			userControl11.AppendLog(comm_data);
		}


		private void DelegateUpdateSettingMethod(Object obj)
		{
			if (obj is LOGGER_PARAMETERS)
			{
				LOGGER_PARAMETERS param = (LOGGER_PARAMETERS)obj;
				userControl11.UpdateSetting(param);
                userControl71.UpdateSetting(param);
				// A general-settings read chains the next read for the mode. BLE mode reads BLE
				// settings next and RFID mode reads RFID settings next. The tabs are marked
				// connected only when the last read of the chain arrives.
				if (_demo == (int)enDemo.BLE_Setting)
				{
					_serialLogger.SendBLESettingRead();
				}
                else if(_demo == (int)enDemo.RFID_Setting)
                {
                    _serialLogger.SendRFIDSettingRead();
                }
				else
				{
					SetConnectStatusOfSettingTabs(true);
				}
			}
			else if (obj is BLE_PARAMETERS)
			{
				BLE_PARAMETERS param = (BLE_PARAMETERS)obj;
				userControl21.UpdateSetting(param);
				SetConnectStatusOfSettingTabs(true);
			}
            else if (obj is RFID_PARAMETERS)
            {
                RFID_PARAMETERS param = (RFID_PARAMETERS)obj;
                userControl61.UpdateSetting(param);
                SetConnectStatusOfSettingTabs(true);
            }
			
		}


		private void DelegateUpdateConnectStatusMethod(Object obj)
		{
			bool connect = (bool)obj;
			// In firmware mode a successful connect starts the update and returns before the
			// settings read below. A failed connect closes the form, but execution still continues
			// into the code below.
			if (_demo == (int)enDemo.Firm_Update)
			{
				if (connect)
				{
					_serialLogger.SendFirmwareUpdate();
					return;
				}
				else
				{
                    userControl51.StopLabelProgress();
					MessageBox.Show("ISP execution error. Please reset and restart the system", "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
					Close();
				}
			}
			// On connect, reading the general settings starts the read chain in
			// DelegateUpdateSettingMethod, and the tabs are enabled only when that chain finishes.
			if(connect)
			{
				_serialLogger.SendGeneralSettingRead();
			}
			else
			{
				SetConnectStatusOfSettingTabs(connect);
			}
		}


		private void DelegateUpdateXmodemStatusMethod(Object obj)
		{
			byte blknum = (byte)obj;
			userControl51.StartLabelProgress();
			userControl51.BlockNumber = blknum;
		}

		private void DelegateInformDLResultMethod(Object obj)
		{
			bool result = (bool)obj;
			if (result)
			{
				MessageBox.Show("Download Completed", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			else
			{
				MessageBox.Show("Download Failed", "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The tabs are re-enabled only after a successful write. After a failure they stay
			// disabled.
			SetEnableOfSettingTabs(result);
		}

		private void DelegateInformUpdateResultMethod(Object obj)
		{
			bool result = (bool)obj;
            userControl51.StopLabelProgress();
            if (result)
			{
                MessageBox.Show("ISP Download Completed. \"OK\" button to close the application. Please reset and restart the system", "", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
			else
			{
                MessageBox.Show("ISP updating error. Please reset and restart the system", "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// The form closes after either result, because the device must be reset after an
			// update.
			Close();
		}

		private void FormMain_Load(object sender, EventArgs e)
		{
			// Tab removal depends on the enDemo numeric order. Values above BLE_Setting are
			// display and firmware modes, which drop both configuration tabs and hide the log
			// menu.
			if (_demo > (int)enDemo.BLE_Setting)
			{
				tabControl.TabPages.RemoveByKey(Configuration.Name);
                tabControl.TabPages.RemoveByKey(Configuration2.Name);
            }
			if (_demo != (int)enDemo.BLE_Setting)
			{
				tabControl.TabPages.RemoveByKey(BLE_Setting.Name);
			}
			if (_demo != (int)enDemo.BLE_Display)
			{
				tabControl.TabPages.RemoveByKey(BLE_Data.Name);
			}
			if (_demo != (int)enDemo.BLE_Display)
			{
				tabControl.TabPages.RemoveByKey(BLE_Monitor.Name);
			}
			if (_demo != (int)enDemo.Firm_Update)
			{
				tabControl.TabPages.RemoveByKey(Firmware_Update.Name);
			}
            if (_demo != (int)enDemo.RFID_Setting)
            {
                tabControl.TabPages.RemoveByKey(RFID_Setting.Name);
            }
			if (_demo > (int)enDemo.BLE_Setting)
			{
				logToolStripMenuItem.Visible = false;
			}
			if (_demo == (int)enDemo.BLE_Display)
			{
                // BLE Logger Display mode
                _serialBLE.PortName = _port;
                _serialBLE.Baurate = Int32.Parse(_baud);
				if (!StartBLE())
				{
					tabControl.Enabled = false;
				}
				else
				{
					// The reference watcher consumes the BLE controller's receive queue, so it is
					// connected only after StartBLE succeeds.
					_referenceWatch.RcvDataQueue = _serialBLE.RcvDataQueue;
					_referenceWatch.ReferenceDataWatchStart();
					_referenceWatch.IsSerialPortOpen = _serialBLE.IsSerialOpen();

                    // Default dispaly interrval
                    userControl31.INTERVAL = _DEFAULT_INTERVAL;

                    // Default data points
                    userControl31.MAX_AXIS_X = _DEFAULT_MAX_AXIS_X;

                    UpdateReferenceViewer();
					// The interval is in seconds, so it is converted to milliseconds for the
					// timer. With the default of 1, the timer ticks every 1000 ms.
					InitUpdateTimer(_viewerUpdateInterval * 1000);
#if DEBUG
					// Debug builds show the diagnostic window for the first logger.
					formDbg.RefData = _referenceData;
					formDbg.IsSerialOpen = _serialBLE.IsSerialOpen();
					formDbg.Show();
#endif
				}
			}
			else if (_demo == (int)enDemo.BLE_Setting || _demo == (int)enDemo.USB_Setting || _demo == (int)enDemo.RFID_Setting)
			{
				if (!StartLogger())
				{
					tabControl.Enabled = false;
				}
				// Setting the maximum size here, and the minimum size below, fixes the window size
				// in the setting and firmware modes. BLE display mode only sets a minimum, so it
				// can still grow.
				this.MaximumSize = this.Size;
			}
			else
			{
				// DEMO=4(Firmware_Update)
				userControl51.DownloadEvent += new UserControl5.DownloadEventHandler(userControl51_DownloadEvent);
				this.MaximumSize = this.Size;
			}
			this.MinimumSize = this.Size;
			// Mono's TabControl shows no page after the selected one is removed; deselecting
			// first makes the selection below show the first remaining page.
			tabControl.SelectedIndex = -1;
			tabControl.SelectedIndex = 0;
		}


		private bool StartLogger()
		{
			bool result = false;
			try
			{
				_serialLogger.PortName = _port;
				_serialLogger.Baurate = Int32.Parse(_baud);
				_serialLogger.CommMode = SerialControllerLogger.enCommMode.Setting;
				_serialLogger.SerialOpen();
				_serialLogger.SerialWatchStart();

				// The delegates are assigned before SetFormReference, so the controller finds them
				// set when it starts calling back into the form.
				DelegateLogDisp = new MyDelegateType(DelegateLogDispMethod);
				DelegateUpdateSetting = new MyDelegateType(DelegateUpdateSettingMethod);
				DelegateUpdateConnectStatus = new MyDelegateType(DelegateUpdateConnectStatusMethod);
				DelegateInformDLResult = new MyDelegateType(DelegateInformDLResultMethod);

				_serialLogger.SetFormReference(this);

                userControl11.DownloadEvent += new UserControl1.DownloadEventHandler(userControl11_DownloadEvent);
                userControl11.InitializeReadEvent += new UserControl1.InitializeReadEventHandler(userControl11_InitializeReadEvent);
                userControl21.DownloadEvent += new UserControl2.DownloadEventHandler(userControl21_DownloadEvent);
                userControl61.DownloadEvent += new UserControl6.DownloadEventHandler(userControl61_DownloadEvent);

                result = true;

            }
            catch (Exception ex)
			{
				MessageBox.Show("Failed[Logger]: " + ex.Message, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_serialLogger.CloseSerialPort();
			}
			return result;
		}


		private void userControl11_DownloadEvent(object sender, UserControl1.DownloadEventArgs args)
		{
			SetEnableOfSettingTabs(false);
			LOGGER_PARAMETERS param = args.Param;
            // The humidity limits come from the humidity tab and are merged into the parameters
            // from the temperature tab, so one general-settings write carries both.
            param.LHumdyEL = (ushort)userControl71.GetLHumdyEL();
            param.HHumdyEL = (ushort)userControl71.GetHHumdyEL();
            param.LHumdyWL = (ushort)userControl71.GetLHumdyWL();
            param.HHumdyWL = (ushort)userControl71.GetHHumdyWL();
            param.LHumdyWLTime = (uint)userControl71.GetLHumdyWLTime();
            param.HHumdyWLTime = (uint)userControl71.GetHHumdyWLTime();
			_serialLogger.SendGeneralSettingWrite(param);
		}

        private void userControl11_InitializeReadEvent(object sender)
        {
            userControl71.Initialize_ReadGeneralSetting();
        }

        private void userControl21_DownloadEvent(object sender, UserControl2.DownloadEventArgs args)
		{
			SetEnableOfSettingTabs(false);
			_serialLogger.SendBLESettingWrite(args.Param);
		}

        private void userControl61_DownloadEvent(object sender, UserControl6.DownloadEventArgs args)
        {
            SetEnableOfSettingTabs(false);
            _serialLogger.SendRFIDSettingWrite(args.Param);
        }

		private void SetConnectStatusOfSettingTabs(bool connect)
		{
			userControl11.UpdateConnectStatus(connect);
            userControl71.UpdateConnectStatus(connect);
            userControl21.UpdateConnectStatus(connect);
            userControl61.UpdateConnectStatus(connect);
			// The log menu is shown only while disconnected.
			logToolStripMenuItem.Visible = !connect;
		}


		private void SetEnableOfSettingTabs(bool enable)
		{
			userControl11.Enabled = enable;
            userControl71.Enabled = enable;
            userControl21.Enabled = enable;
            userControl61.Enabled = enable;
			// The log menu is shown only while the setting tabs are disabled during a write. It is
			// hidden again when they are re-enabled.
			logToolStripMenuItem.Visible = !enable;
		}

		private bool StartUpdate(UserControl5.DownloadEventArgs args)
		{
			bool result = false;
			try
			{
				_serialLogger.PortName = _port;
				_serialLogger.Baurate = Int32.Parse(_baud);
				// Recovery or normal update mode must be set before SerialOpen, together with the
				// firmware path the controller will send.
				_serialLogger.CommMode = (args.IsRecovery ? SerialControllerLogger.enCommMode.Xmodem : SerialControllerLogger.enCommMode.Update);
				_serialLogger.FirmwareFullPath = args.Path;
				_serialLogger.SerialOpen();
				_serialLogger.SerialWatchStart();

				DelegateUpdateConnectStatus = new MyDelegateType(DelegateUpdateConnectStatusMethod);
				DelegateUpdateXmodemStatus = new MyDelegateType(DelegateUpdateXmodemStatusMethod);
				DelegateInformUpdateResult = new MyDelegateType(DelegateInformUpdateResultMethod);

				_serialLogger.SetFormReference(this);

				result = true;

			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed[Logger]: " + ex.Message, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_serialLogger.CloseSerialPort();
			}
			return result;
		}

		private void userControl51_DownloadEvent(object sender, UserControl5.DownloadEventArgs args)
		{
			SetEnableOfUpdateTab(false);
			// A failed start leaves the tab usable, so the user can retry.
			SetEnableOfUpdateTab(!StartUpdate(args));
		}

		private void SetEnableOfUpdateTab(bool enable)
		{
			userControl51.Enabled = enable;
		}

		private static bool StartBLE()
		{
			bool result = false;
			try
			{
				_serialBLE.SerialOpen();
                _serialBLE.SerialWatchStart();
				_serialBLE.BACI_InitializeSequence();
				result = true;
			}
			catch (Exception ex)
			{
				MessageBox.Show("Failed[BLE]: " + ex.Message, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
				_serialBLE.CloseSerialPort();
			}
			return result;
		}

		private void versionToolStripMenuItem_Click(object sender, EventArgs e)
		{
			new FormVersion().ShowDialog();
		}

		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			userControl11.SaveCommunicationLog();
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}


        private void updateDisplayInfo_TerminalData()
        {
            try
            {
                // ログデータ表示対象データを抽出する
                Int64 selectedBDAddress = Convert.ToInt64(ViewBDAddress, 16);
                // Selection is reset before the search, so if the address no longer matches any
                // terminal the view falls back to the empty display and the BLE Monitor tab is
                // blocked again.
                _terminalDataDisplay = null;
                _isLoggerSelected = false;
                foreach (TerminalDataTable data in _referenceData.TerminalData)
                {
                    // There is no break, so if two entries share an address the last one in
                    // TerminalData wins.
                    if (data.BDAddress == selectedBDAddress)
                    {
                        _terminalDataDisplay = data;
                        _isLoggerSelected = true;
                    }
                }
            }
            catch
            {

            }
        }

        private void makeChartData()
        {
            try
            {
                // ログデータテーブルを表示用に作り直す
                _impactX_Table.Clear();
                _impactY_Table.Clear();
                _impactZ_Table.Clear();
                _temperature_Table.Clear();

                // ここからグラフ表示するとき規定数分のレコードを新しい方から選んでテーブルに格納する

                IsSettingAndTotaling = false;

                // LoggingData is walked newest first, so once MAX_AXIS_X distinct timestamps are
                // collected the chart holds the latest window and older records are skipped. With
                // the default of 60 points, the 60 newest distinct times are kept. ToArray takes a
                // snapshot before the loop walks it.
                foreach (TerminalDataTable.LoggingDataTable data in _terminalDataDisplay.LoggingData.ToArray().Reverse())
                {
                    // A timestamp already present is skipped, so duplicate times add nothing and
                    // the four tables always hold the same keys.
                    if (!_temperature_Table.ContainsKey(data.Time))
                    {
                        _temperature_Table.Add(data.Time, (decimal?)data.Temperature);
                        _impactX_Table.Add(data.Time, data.AccelerationX);
                        _impactY_Table.Add(data.Time, data.AccelerationY);
                        _impactZ_Table.Add(data.Time, data.AccelerationZ);

                        if (_temperature_Table.Count >= userControl31.MAX_AXIS_X ||
                            _impactX_Table.Count >= userControl31.MAX_AXIS_X ||
                            _impactY_Table.Count >= userControl31.MAX_AXIS_X ||
                            _impactZ_Table.Count >= userControl31.MAX_AXIS_X)
                        {
                            break;
                        }
                        
                    }
                }

                if (_terminalDataDisplay.IsRegisterdSettingData)
                {
                    IsSettingAndTotaling = true;

                    // センサー検出インターバル(取得時間間隔)
                    userControl31.INTERVAL = _terminalDataDisplay.SettingData.SensingInterval;
                    userControl31.HTEL = (decimal)_terminalDataDisplay.SettingData.HigherTemperatureEmergencyLimit;
                    userControl31.HTWL = (decimal)_terminalDataDisplay.SettingData.HigherTemperatureWarningLimit;
                    userControl31.LTEL = (decimal)_terminalDataDisplay.SettingData.LowerTemperatureEmergencyLimit;
                    userControl31.LTWL = (decimal)_terminalDataDisplay.SettingData.LowerTemperatureWarningLimit;
                }
            }
            catch
            {
            }

            // An empty table gets one zero point at a fixed time so the chart always receives at
            // least one entry. This runs after the catch, so it also covers a missing logger or a
            // failed read.
            if(_impactX_Table.Count == 0)
            {
                DateTime DEFAULT_DT = new DateTime(2000, 1, 1, 0, 0, 0, 0);

                _impactX_Table.Add(DEFAULT_DT, 0);
                _impactY_Table.Add(DEFAULT_DT, 0);
                _impactZ_Table.Add(DEFAULT_DT, 0);
                _temperature_Table.Add(DEFAULT_DT, 0);
            }
                
        }

        public void UpdateReferenceViewer()
        {
            try
            {
                updateDisplayInfo_TerminalData();

                makeChartData();

                // Vibration View
                userControl31.UpdateView(_impactX_Table, _impactY_Table, _impactZ_Table, _temperature_Table);

                if (_terminalDataDisplay != null)
                {
                    // The logger counts as logging only when at least one logging record is
                    // present.
                    bool isLogging = (_terminalDataDisplay.LoggingData.Count == 0) ? false : true;
                    userControl31.setCurrentCondtion(_terminalDataDisplay.LatestTemperature, _terminalDataDisplay.LatestHumidity, _terminalDataDisplay.LatestAirPressure, _terminalDataDisplay.SettingData.SensingInterval, isLogging);
                    userControl31.setHistory(_terminalDataDisplay.TotalingData);
                    userControl31.setCurrentStatus(_terminalDataDisplay.LatestVddLevel, _terminalDataDisplay.LatestLoggerStatus, isLogging);
                    userControl41.setCurrentCondtion(_terminalDataDisplay.LatestTemperature, _terminalDataDisplay.LatestHumidity, isLogging);
                }
                else
                {
                    userControl31.setCurrentCondtion(0, 0, 0, 0, false);
                    userControl31.setHistory(null);
                    userControl31.setCurrentStatus(0, null, false);
                    userControl41.setCurrentCondtion(0, 0, false);
                }

                userControl31.setSerial(_serialBLE.IsSerialOpen());
                userControl31.setThreadLive(_serialBLE.ThreadLive, _referenceWatch.ThreadLive);       // スレッド稼働状況取得


            }
            catch
            {
            }

        }

        public string[] GetLoggerBDAddressList()
        {
            List<string> bdAddressList = new List<string>();
            // The analysis thread adds newly heard loggers under this lock.
            lock (_referenceData)
            {
                foreach (TerminalDataTable data in _referenceData.TerminalData)
                {
                    // Addresses are formatted as 12 uppercase hex digits with leading zeros, for
                    // example 0x1A2B becomes 00000000 1A2B without the space. This round-trips with
                    // the Convert.ToInt64(..., 16) parsing used elsewhere.
                    bdAddressList.Add(data.BDAddress.ToString("X12"));
                }
            }
            return bdAddressList.ToArray();
        }

        public void SaveLoggingData()
        {
            Int64 BDAadderss = Convert.ToInt64(ViewBDAddress, 16);
            string filePath;

            // The file name combines the address and the local time to the second, for example
            // AABBCCDDEEFF_20240101_120000.csv, in the current working directory. Two saves in the
            // same second target the same path.
            filePath = Directory.GetCurrentDirectory() + "\\" + ViewBDAddress + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".csv";

            if (_referenceWatch.OutputLoggingDataFile(BDAadderss, filePath, true))
            {
                MessageBox.Show("File Output\r\n " + filePath);
            }
            else
            {
                MessageBox.Show("File Output Failed\r\n " + filePath, "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        
        public void ClearLoggingData()
		{
			Int64 BDAadderss = Convert.ToInt64(ViewBDAddress, 16);
			// Both clears are always attempted, even if the first one fails. Success is reported
			// only when both return true.
			bool loggingCleared = _referenceWatch.ClearLoggingData(BDAadderss);
            bool totalingCleared = _referenceWatch.ClearTotalingData(BDAadderss);
			if (loggingCleared && totalingCleared)
			{
                MessageBox.Show("Logging Data Clear");
            }
			else
			{
				MessageBox.Show("Logging Data Clear Failed", "NG", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

        /// <summary>
        /// A running timer is stopped before the interval changes and restarted afterwards. A
        /// stopped timer stays stopped.
        /// </summary>
        private void SetUpdateTimerInterval(int interval)
        {
            bool stat = this.UpdateTimer.Enabled;
            if (stat)
            {
                this.UpdateTimer.Stop();
            }
            this.UpdateTimer.Interval = interval;
            if (stat)
            {
                this.UpdateTimer.Start();
            }
        }


        private void UpdateTimerTick(object sender, EventArgs e)
        {
            UpdateReferenceViewer();
        }


        public void InitUpdateTimer(int interval)
        {
            this.UpdateTimer = new Timer();
            this.SetUpdateTimerInterval(interval);
            this.UpdateTimer.Tick += new EventHandler(this.UpdateTimerTick);
            this.UpdateTimer.Start();
        }

        public void StopUpdateTimer()
        {
            this.UpdateTimer.Stop();
        }

		private void FormMain_Closing(object sender, FormClosingEventArgs e)
		{
			// The watchers are stopped when the form closes. Stop is called on the BLE and logger
			// controllers even if they were never started in the current mode.
			_referenceWatch.ReferenceDataWatchStop();
			_serialBLE.SerialWatchStop();
			_serialLogger.SerialWatchStop();
		}

		private void FormMain_TabSelecting(object sender, TabControlCancelEventArgs e)
		{
			// ロガーが選択されていなかったらTAB:BLE_Monitorへ遷移させない
			if(e.TabPage == BLE_Monitor)
            {
                if(_isLoggerSelected == false)
                {
					e.Cancel = true;
                    return;
                }
				e.Cancel = false;
			}
		}

        private void userControl11_Load(object sender, EventArgs e)
        {

        }
    }
}
