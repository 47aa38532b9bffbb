/*
 * Shows one logger's live readings, its accumulated history and two charts (temperature with
 * reference and threshold lines, and X/Y/Z impact) inside a WinForms control hosted by a FormMain.
 * The host pushes data in through setCurrentCondtion, setCurrentStatus, setHistory and UpdateView.
 * The control calls back into the host through _fMain when the user picks a logger or presses Save
 * or Clear. Several displays depend on the host's IsSettingAndTotaling flag: the interval, the
 * history totals and the threshold lines appear only while it is true, and dash placeholders or
 * plain grid lines are shown otherwise. Load must run before UpdateView, because it creates every
 * series that the drawing methods later look up by name. FORM_MAIN must be assigned before any
 * method that touches _fMain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LoggerReferenceTool.Properties;

namespace LoggerReferenceTool
{
    public partial class UserControl3: UserControl
    {
        /// <summary>
        /// The four threshold values all start at 0 until the host assigns them through the
        /// properties. While totaling is active they are drawn as the red HTEL, HTWL, LTWL and LTEL
        /// lines, and a 10-degree grid line whose value equals any of them is skipped.
        /// </summary>
        private decimal _HTEL = 0;

        private decimal _HTWL = 0;

        private decimal _LTWL = 0;

        private decimal _LTEL = 0;

        /// <summary>
        /// Number of X positions each chart reserves. showChart and showMinorLine pad every series
        /// up to this count, and InitChartSeries uses it as the X axis maximum. The constructor
        /// sets it to 60.
        /// </summary>
        private int _MAX_AXIS_X;

        /// <summary>
        /// Seconds per sample. It is only read in Load, which computes a span of _INTERVAL *
        /// _MAX_AXIS_X seconds, 120 with the defaults.
        /// </summary>
        private int _INTERVAL;

        /// <summary>
        /// Impact Y zoom: the visible range is -zoomI..zoomI G, changed in steps of 0.5 and kept
        /// between 1 and 4.
        /// </summary>
        private static readonly decimal ZOOM_MAX_I = 4m;
        private static readonly decimal ZOOM_STEP_I = 0.5m;
        private static readonly decimal ZOOM_I_MAX_PLOT = 1m;
        /// <summary>
        /// Impact time zoom: zoomIt changes in steps of 10 and is kept between 5 and 60.
        /// </summary>
        private static readonly decimal ZOOM_MAX_It = 60m;
        private static readonly decimal ZOOM_STEP_It = 10m;
        private static readonly decimal ZOOM_It_MAX_PLOT = 5m;

        /// <summary>
        /// Temperature Y zoom limits. The view never widens past -10..60, and narrowing stops once
        /// the span is down to 10 degrees.
        /// </summary>
        private static readonly decimal ZOOM_MIN_T = -10m;
        private static readonly decimal ZOOM_MAX_T = 60m;
        private static readonly decimal ZOOM_T_MAX_PLOT = 10m;
        private static readonly decimal ZOOM_STEP_T = 10m;
        /// <summary>
        /// Temperature time zoom: zoomTt changes in steps of 10 and is kept between 5 and 60.
        /// </summary>
        private static readonly decimal ZOOM_MAX_Tt = 60m;
        private static readonly decimal ZOOM_STEP_Tt = 10m;
        private static readonly decimal ZOOM_Tt_MAX_PLOT = 5m;

        /// <summary>
        /// Values of the seven dashed grid lines drawn every 10 degrees from 0 to 60. TEMP60_T is
        /// also the upper clamp used in showMinorLine.
        /// </summary>
        private static readonly decimal TEMP60_T = 60;
        private static readonly decimal TEMP50_T = 50;
        private static readonly decimal TEMP40_T = 40;
        private static readonly decimal TEMP30_T = 30;
        private static readonly decimal TEMP20_T = 20;
        private static readonly decimal TEMP10_T = 10;
        private static readonly decimal TEMP00_T = 0;

        /// <summary> 
        /// デフォルトズーム値(陰圧値)(- 4 ～ 4)
        /// </summary>
        private decimal zoomI = ZOOM_MAX_I;

        /// <summary> 
        /// 最大値(正負の温度)(- 10 ～ 60)
        /// </summary>
        private decimal zoomT_H = ZOOM_MAX_T;

        /// <summary> 
        /// 最小値(正負の温度)(- 10 ～ 60)
        /// </summary>
        private decimal zoomT_L = ZOOM_MIN_T;

        /// <summary> 
        /// デフォルトズーム値(時間)
        /// </summary>
        private decimal zoomIt = ZOOM_MAX_It;
        /// <summary>
        /// Current half-width of the temperature time zoom, changed by btnPlusTt and btnMinusTt.
        /// </summary>
        private decimal zoomTt = ZOOM_MAX_Tt;

        /// <summary>
        /// Impact raw values are counts at 1024 per G. The raw clamp of -4096..4096 therefore
        /// equals the -4..4 G axis range after division.
        /// </summary>
        private const int MAX_IMPCT_SCALE   =   4;
        private const int MIN_IMPCT_SCALE   =  -4;
        private const int MAGNI_IMPCT_PLOT  =1024;
        private const int MAX_IMPCT_PLOT    =4096;
        private const int MIN_IMPCT_PLOT    =-4096;
        
        /// <summary>
        /// Temperature values are already in degrees (scale 1), so the plot clamp and the axis
        /// range are the same, -10..60.
        /// </summary>
        private const int MAX_TEMP_SCALE    = 60;
        private const int MIN_TEMP_SCALE    = -10;
        private const int MAGNI_TEMP_PLOT   =  1;
        private const int MAX_TEMP_PLOT     =  60;
        private const int MIN_TEMP_PLOT     = -10;

        /// <summary>
        /// Series names for the grid lines. InitChartSeries creates series under these names and
        /// showMinorLine looks them up with the same strings, so both must stay in step.
        /// </summary>
        private const string TEMP60 = "TEMP60";
        private const string TEMP50 = "TEMP50";
        private const string TEMP40 = "TEMP40";
        private const string TEMP30 = "TEMP30";
        private const string TEMP20 = "TEMP20";
        private const string TEMP10 = "TEMP10";
        private const string TEMP00 = "TEMP00";
        //ビュアーの表示設定
        private const string NO_DATA_INTEGER_TEXT     = "-----";                //取得データ0件時の数値領域表示
        private const string NO_DATA_TEMPERATURE_TEXT = "--.-";                 //取得データ0件時の温度領域表示
        private const string NO_DATA_HUMIDITY_TEXT    = "---";                  //取得データ0件時の湿度領域表示
        private const string NO_DATA_DATETIME_TEXT    = "----/--/-- --:--:--";  //取得データ0件時の時刻領域表示

        /// <summary>
        /// "D" prints an int as a plain decimal number. "0.0" rounds to one decimal, e.g. 23.46
        /// shows as 23.5.
        /// </summary>
        private const string INTEGER_TEXT_FORMAT      = "D";                    //数値領域表示のフォーマット
        private const string TEMPERATURE_TEXT_FORMAT  = "0.0";                  //温度領域表示のフォーマット
        private const string DATETIME_TEXT_FORMAT     = "yyyy/MM/dd HH:mm:ss";  //時刻領域表示のフォーマット
        private const string AXIS_X_DATETIME_TEXT_FORMAT = "yyyy/MM/dd HH:mm:ss";  //時刻領域表示のフォーマット

        //ビュアーの表示時間のUNIT表示
        private const string TIME_UNIT_SEC = "[sec]";
        /// <summary>
        /// Units returned by GetTimeUnit_MaxMinute and GetTimeUnit_MaxHour and written into the
        /// unit label beside each time value.
        /// </summary>
        private const string TIME_UNIT_MIN = "[min]";
        private const string TIME_UNIT_HOU = "[hour]";

        /// <summary>
        /// Host form, used for the totaling flag, the logger address list and the save, clear and
        /// refresh calls. It stays null until FORM_MAIN is set, and the methods below use it
        /// without a null check.
        /// </summary>
        private FormMain _fMain = null;

        public UserControl3()
        {
            InitializeComponent();

            // These defaults apply unless the host sets MAX_AXIS_X or INTERVAL before Load runs,
            // since Load reads both when it builds the series.
            _MAX_AXIS_X = 60;
            _INTERVAL = 2;
        }

        /// <summary>
        /// Must be assigned before the control receives data or raises selection or button events,
        /// because those paths use _fMain directly.
        /// </summary>
        public FormMain FORM_MAIN
        {
            set { _fMain = value; }
            get { return _fMain; }
        }

        #region getter/setter
        /// <summary> 
        /// 上温度上限 [℃]/設定値によって表記変更要
        /// </summary>
        public decimal HTEL
        {
            set { _HTEL = value; }
            get { return _HTEL; }
        }
        
        /// <summary> 
        /// 上温度抜け下限[℃]/設定値によって表記変更要
        /// </summary>
        public decimal HTWL
        {
            set { _HTWL = value; }
            get { return _HTWL; }
        }
        
        /// <summary> 
        /// 下温度抜け上限[℃]/設定値によって表記変更要
        /// </summary>
        public decimal LTWL
        {
            set { _LTWL = value; }
            get { return _LTWL; }
        }

        /// <summary> 
        /// 下温度上限[℃]/設定値によって表記変更要
        /// </summary>
        public decimal LTEL
        {
            set { _LTEL = value; }
            get { return _LTEL; }
        }

        /// <summary>
        /// ヒストリーバッファ数
        /// </summary>
        public int MAX_AXIS_X
        {
            // Changing this after Load does not move the X axis maximum set at load time. Later
            // showChart and showMinorLine calls do pad to the new count.
            set { _MAX_AXIS_X = value; }
            get { return _MAX_AXIS_X; }
        }

        /// <summary>
        /// サンプリングレート
        /// </summary>
        public int INTERVAL
        {
            set { _INTERVAL = value; }
            get { return _INTERVAL; }
        }
        #endregion getter/setter

        /// <summary>
        /// Builds the series that the update methods expect. InitChartArea clears every series on
        /// its chart, including those created by the designer, so each chart's area must be
        /// initialized before its series are added. Reversing the order would leave the charts
        /// without the series that showChart and showMinorLine look up by name.
        /// </summary>
        private void UserControl3_Load(object sender, EventArgs e)
        {
            
            //IMPACTInitChart
            DateTime DT_AXIS_X_MIN = DateTime.Now;
            // The end time is the start plus _INTERVAL * _MAX_AXIS_X seconds, e.g. 2 * 60 = 120
            // seconds with the defaults.
            DateTime DT_AXIS_X_MAX = DT_AXIS_X_MIN.AddSeconds(_INTERVAL * _MAX_AXIS_X);
            InitChartArea("chartImpact", DT_AXIS_X_MIN, DT_AXIS_X_MAX, MIN_IMPCT_SCALE, MAX_IMPCT_SCALE);
            // Only the three impact series and the Temperature series appear in the legend; the
            // grid and threshold lines pass false.
            InitChartSeries("chartImpact", "X", Color.Orange, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid, true);
            InitChartSeries("chartImpact", "Y", Color.Green, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid, true);
            InitChartSeries("chartImpact", "Z", Color.Magenta, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid, true);

            //TemperatureInitChart
            InitChartArea("chartTemperature", DT_AXIS_X_MIN, DT_AXIS_X_MAX, MIN_TEMP_SCALE, MAX_TEMP_SCALE);
            // The black dashed grid lines are added first, then the red dashed threshold lines,
            // and the solid blue Temperature series last.
            InitChartSeries("chartTemperature", TEMP60, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP50, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP40, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP30, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP20, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP10, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", TEMP00, Color.Black, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", "HTEL", Color.Red, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", "HTWL", Color.Red, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", "LTWL", Color.Red, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", "LTEL", Color.Red, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash, false);
            InitChartSeries("chartTemperature", "Temperature", Color.Blue, _MAX_AXIS_X, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Solid, true);

        }

        /// <summary>
        /// 現在の計測状態を表示
        /// </summary>
        public void setCurrentCondtion(float temperature, int humidity, int airpressure,int interval, bool isEnableLoggingData)
        {
            // When the logger has no usable data, all three readings show dash placeholders; air
            // pressure uses the three-dash placeholder.
            if (isEnableLoggingData)
            {
                // The float is formatted with one decimal, e.g. 23.46 shows as 23.5.
                this.labelTemp.Text = temperature.ToString(TEMPERATURE_TEXT_FORMAT);
                this.labelHumidity.Text = humidity.ToString(INTEGER_TEXT_FORMAT);
                // Integer division by 100 drops the remainder before formatting, e.g. 101325
                // becomes 1013, shown beside the hPa unit label.
                this.labelAirPressure.Text = (airpressure / 100).ToString(INTEGER_TEXT_FORMAT);
            }
            else
            {
                this.labelTemp.Text = NO_DATA_TEMPERATURE_TEXT;
                this.labelHumidity.Text = NO_DATA_HUMIDITY_TEXT;
                this.labelAirPressure.Text = NO_DATA_HUMIDITY_TEXT;
            }

            //サンプリングレートの更新
            //総合セット中以外は、現在の計測状態が不明
            if (_fMain.IsSettingAndTotaling)
            {
                int time_Interval;
                // For example, 120 seconds gives "[min]" with time_Interval 2, and 45 seconds
                // stays "[sec]" with 45.
                this.labelUnit_Interval.Text = GetTimeUnit_MaxMinute(interval, out time_Interval);
                this.labelInterval.Text = time_Interval.ToString(INTEGER_TEXT_FORMAT);
            }
            else
            {
                // Outside totaling the interval is not known, so the unit resets to seconds and
                // the value shows dashes.
                this.labelUnit_Interval.Text = TIME_UNIT_SEC;
                this.labelInterval.Text = NO_DATA_INTEGER_TEXT;
            }
        }


        /// <summary>
        /// 選択されているロガーのロギングデータの合計値を表示
        /// </summary>
        public void setHistory(SerialControl.TerminalDataTable.TotalingDataTable totalingData)
        {
            //総合計算時のみ
            if ((totalingData != null)&&(_fMain.IsSettingAndTotaling))
            {
                // Each duration picks its own unit, so the four rows can mix hours, minutes and
                // seconds. For example, 7500 seconds shows 2 with "[hour]".
                int time_DurationBetween_HTWL_and_HTEL;
                this.labelUnit_HTWL_HTEL_Duration.Text = GetTimeUnit_MaxHour(totalingData.DurationBetween_HTWL_and_HTEL, out time_DurationBetween_HTWL_and_HTEL);

                int time_DurationBetween_LTWL_and_LTEL;
                this.labelUnit_LTWL_LTEL_Duration.Text = GetTimeUnit_MaxHour(totalingData.DurationBetween_LTWL_and_LTEL, out time_DurationBetween_LTWL_and_LTEL);

                int time_Duration_HTELOver;
                this.labelUnit_HTEL_Duration.Text = GetTimeUnit_MaxHour(totalingData.Duration_HTELOver, out time_Duration_HTELOver);

                int time_Duration_LTELUnder;
                this.labelUnit_LTEL_Duration.Text = GetTimeUnit_MaxHour(totalingData.Duration_LTELUnder, out time_Duration_LTELUnder);

                // Counts are written as plain integers, with no unit conversion.
                this.labelCountHTEL.Text = totalingData.Count_HTELOver.ToString(INTEGER_TEXT_FORMAT);
                this.labelCountLTEL.Text = totalingData.Count_LTELUnder.ToString(INTEGER_TEXT_FORMAT);
                this.labelHTWL_HTEL_Duration.Text = time_DurationBetween_HTWL_and_HTEL.ToString(INTEGER_TEXT_FORMAT);
                this.labelLTWL_LTEL_Duration.Text = time_DurationBetween_LTWL_and_LTEL.ToString(INTEGER_TEXT_FORMAT);
                this.labelHTEL_Duration.Text = time_Duration_HTELOver.ToString(INTEGER_TEXT_FORMAT);
                this.labelLTEL_Duration.Text = time_Duration_LTELUnder.ToString(INTEGER_TEXT_FORMAT);

                //初回障害発生時刻が本体ログからは取得できない場合はNULLが返却されてくる→時刻不明文言を表示
                if (totalingData.FirstOverTime_HTEL.Ticks != 0)
                {
                    // This branch runs only when Ticks is nonzero. A zero Ticks value (the
                    // DateTime default) marks a time the logger could not report and falls through
                    // to the dashed placeholder.
                    this.labelHTEL_FirstTime.Text = totalingData.FirstOverTime_HTEL.ToString(DATETIME_TEXT_FORMAT);
                }
                else
                {
                    this.labelHTEL_FirstTime.Text = NO_DATA_DATETIME_TEXT;
                }
                // The LTEL first time follows the same zero-Ticks rule as HTEL.
                if (totalingData.FirstUnderTime_LTEL.Ticks != 0)
                {
                    this.labelLTEL_FirstTime.Text = totalingData.FirstUnderTime_LTEL.ToString(DATETIME_TEXT_FORMAT);
                }
                else
                {
                    this.labelLTEL_FirstTime.Text = NO_DATA_DATETIME_TEXT;
                }
            }
            else
            {
                // Null data or inactive totaling resets every history row to seconds units and
                // dash placeholders.
                this.labelUnit_HTWL_HTEL_Duration.Text = TIME_UNIT_SEC;
                this.labelUnit_LTWL_LTEL_Duration.Text = TIME_UNIT_SEC;
                this.labelUnit_HTEL_Duration.Text = TIME_UNIT_SEC;
                this.labelUnit_LTEL_Duration.Text = TIME_UNIT_SEC;
                this.labelCountHTEL.Text = NO_DATA_INTEGER_TEXT;
                this.labelCountLTEL.Text = NO_DATA_INTEGER_TEXT;
                this.labelHTWL_HTEL_Duration.Text = NO_DATA_INTEGER_TEXT;
                this.labelLTWL_LTEL_Duration.Text = NO_DATA_INTEGER_TEXT;
                this.labelHTEL_Duration.Text = NO_DATA_INTEGER_TEXT;
                this.labelLTEL_Duration.Text = NO_DATA_INTEGER_TEXT;
                this.labelHTEL_FirstTime.Text = NO_DATA_DATETIME_TEXT;
                this.labelLTEL_FirstTime.Text = NO_DATA_DATETIME_TEXT;
            }

            //計算済の温度と時刻を書き込み
            if ((totalingData != null) && (totalingData.MaxTemperatureDetectTime.Ticks != 0))
            {
                // This block does not depend on the totaling flag. Max and min values appear
                // whenever data exists and MaxTemperatureDetectTime is set. A zero
                // MaxTemperatureDetectTime replaces all four max/min fields with placeholders.
                this.labelMaxTemp.Text = totalingData.MaxTemperature.ToString(TEMPERATURE_TEXT_FORMAT);
                this.labelMinTemp.Text = totalingData.MinTemperature.ToString(TEMPERATURE_TEXT_FORMAT);

                this.labelMaxTempTime.Text = totalingData.MaxTemperatureDetectTime.ToString(DATETIME_TEXT_FORMAT);
                this.labelMinTempTime.Text = totalingData.MinTemperatureDetectTime.ToString(DATETIME_TEXT_FORMAT);
            }
            else
            {
                this.labelMaxTemp.Text = NO_DATA_TEMPERATURE_TEXT;
                this.labelMinTemp.Text = NO_DATA_TEMPERATURE_TEXT;

                this.labelMaxTempTime.Text = NO_DATA_DATETIME_TEXT;
                this.labelMinTempTime.Text = NO_DATA_DATETIME_TEXT;
            }

        }

        /// <summary>
        /// Shows the supply voltage and the error status. Unlike the other setters, nothing here
        /// depends on the totaling flag.
        /// </summary>
        public void setCurrentStatus(int vddLevel, SerialControl.TerminalDataTable.LoggerStatus loggerStatus, bool isEnableLoggingData)
        {
            // Vdd arrives in tenths of a volt, so 33 becomes 3.3, formatted with the one-decimal
            // temperature format.
            if (isEnableLoggingData==true)
            {
                //Vdd計算結果の書き込み
                this.labelVddLevel.Text = ((double)vddLevel / 10).ToString(TEMPERATURE_TEXT_FORMAT);
                //ステータス情報結果書き込み
                //エラーでなければ青色コメント
                if (loggerStatus.ErrorStatus != SerialControl.TerminalDataTable.LoggerStatus.ErrorFlag.NO_ERROR)
                {
                    this.labelErrorStatus.ForeColor = Color.Red;
                    // The enum name is shown in red with each underscore turned into a space.
                    // NO_ERROR instead gives the blue fixed message.
                    this.labelErrorStatus.Text = loggerStatus.ErrorStatus.ToString().Replace('_',' ');
                }
                else
                {
                    this.labelErrorStatus.ForeColor = Color.Blue;
                    this.labelErrorStatus.Text = "No error occurred";
                }
            }
            else
            {
                // Without data the voltage shows "-.-" and the error text is emptied.
                this.labelVddLevel.Text = "-.-";
                this.labelErrorStatus.Text = "";
            }
        }

        /// <summary>
        /// 秒を、秒、分の単位に変換する
        /// </summary>
        /// <param name="second">秒[sec]</param>
        /// <returns></returns>
        private string GetTimeUnit_MaxMinute(int second,out int time)
        {
            // Integer division truncates, so 150 seconds gives 2 with "[min]" and the 30 seconds
            // are lost. 60 is the first value shown in minutes. Negative input stays in seconds,
            // unchanged.
            if (second >= 60)
            {
                time = second / 60;
                return TIME_UNIT_MIN;
            }
            else
            {
                time = second;
                return TIME_UNIT_SEC;
            }
        }

        /// <summary>
        /// 秒を、秒、分、時の単位に変換する
        /// </summary>
        /// <param name="second">秒[sec]</param>
        /// <returns></returns>
        private string GetTimeUnit_MaxHour(int second, out int time)
        {
            // For example, 7199 seconds gives 1 with "[hour]". Below 3600 the minute rule applies
            // instead, so 3599 gives 59 with "[min]".
            if (second >= 3600)
            {
                time = second / 3600;
                return TIME_UNIT_HOU;
            }
            else
            {
                return GetTimeUnit_MaxMinute(second,out time);
            }
        }
    
        /// <summary>
        /// チャートに設定する線の種類を設定する
        /// </summary>
        /// <param name="ChartName"></param>
        /// <param name="SeriesName"></param>
        /// <param name="num"></param>
        private void InitChartSeries(string ChartName, string SeriesName, Color SeriesColor, int num, System.Windows.Forms.DataVisualization.Charting.ChartDashStyle dashStyle, bool showLabel)
        {
            // Looks up the chart by control name among this control's direct children, which is
            // where the designer places both charts. ControlCollection's string indexer returns
            // null for an unknown name.
            System.Windows.Forms.DataVisualization.Charting.Chart chart =
                (System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls[ChartName];

            //IMPACTXのMAX値（表示件数）の設定
            chart.ChartAreas[0].AxisX.Maximum = _MAX_AXIS_X;

            //アンチエイリアスの無効化
            chart.AntiAliasing = System.Windows.Forms.DataVisualization.Charting.AntiAliasingStyles.None;

            //シリーズの追加
            System.Windows.Forms.DataVisualization.Charting.Series series = new System.Windows.Forms.DataVisualization.Charting.Series();

            //線の色を設定
            series.Color = SeriesColor;
            //線の太さの設定
            series.BorderWidth = 1;   
            //点線の設定
            series.BorderDashStyle = dashStyle;
            //使用するChartAreaの設定
            series.ChartArea = chart.ChartAreas[0].Name;  
            //タイプの設定（折れ線グラフにしている）
            series.ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.Line;
            //フォントの指定
            series.Font = new System.Drawing.Font(
                //title text
                "Microsoft Sans Serif",
                //font size
                8.0F
                );
            //項目の表示名を指定
            series.Name = SeriesName;

            //空データ部の描画方法の設定
            series.EmptyPointStyle.Color = SeriesColor;                                                 //線の色
            // Empty points take the series color and width and are treated as zero. The empty
            // padding that showChart adds therefore falls on the zero line in the same color.
            series.EmptyPointStyle.BorderWidth = series.BorderWidth;                                    //線の幅
            series.EmptyPointStyle.BorderDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.NotSet;    //線の形
            series.EmptyPointStyle.CustomProperties = "EmptyPointValue = Zero";                         //EmptyPointの値　Zeroはデフォルト値（Y座標値）

            //凡例表示の有無を設定
            series.IsVisibleInLegend = showLabel;

            // Each new series starts with one placeholder point at Y 0, which showChart or
            // showMinorLine removes when it clears the points on the first update.
            System.Windows.Forms.DataVisualization.Charting.DataPoint dp = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
            dp.SetValueXY("2000/01/01 00:00:00", 0);
            series.Points.Add(dp);

            //Seriesの追加
            chart.Series.Add(series);
        }

        /// <summary>
        /// チャートの枠を設定
        /// </summary>
        /// <param name="ChartName"></param>
        /// <param name="AxisXmin"></param>
        /// <param name="AxisXmax"></param>
        /// <param name="AxisYmin"></param>
        /// <param name="AxisYmax"></param>
        private void InitChartArea(string ChartName,DateTime AxisXmin,DateTime AxisXmax,double AxisYmin, double AxisYmax)
        {
            // Uses the same name lookup as InitChartSeries, and only the first chart area is
            // configured.
            System.Windows.Forms.DataVisualization.Charting.Chart chart =
                (System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls[ChartName];
            System.Windows.Forms.DataVisualization.Charting.ChartArea chartArea = chart.ChartAreas[0];
            System.Windows.Forms.DataVisualization.Charting.Axis axisX = chartArea.AxisX;
            System.Windows.Forms.DataVisualization.Charting.Axis axisY = chartArea.AxisY;

            //X軸の余白の調整
            axisX.IsMarginVisible = false;

            //Y軸の値の幅指定
            axisY.Minimum = AxisYmin;
            // The caller fixes the Y range: -4..4 for impact and -10..60 for temperature. Margins
            // are turned off so the lines reach these limits exactly.
            axisY.Maximum = AxisYmax;

            //Y軸のMarginを無くす
            axisY.IsMarginVisible = false;

            //Seriesのリセット
            chart.Series.Clear();
        }

        /// <summary>
        /// チャート描画のupdate
        /// </summary>
        public void UpdateView(
            SortedDictionary<DateTime, decimal?> impactX_Table,
            SortedDictionary<DateTime, decimal?> impactY_Table,
            SortedDictionary<DateTime, decimal?> impactZ_Table,
            SortedDictionary<DateTime, decimal?> temperatureTable)
        {
            //チャート[陰圧値]を更新
            //グラフ範囲は、MIN_IMPCT_SCALE ～ MAX_IMPCT_SCALE
            //  ただし実数値に対して1024: 1G に変換したら表示する。よって実値は、MIN_IMPCT_PLOT ～ MAX_IMPCT_PLOT

            showChart("chartImpact", "X", impactX_Table
                , MIN_IMPCT_PLOT//陰圧値[G]の下限
                , MAX_IMPCT_PLOT//陰圧値[G]の上限
                , MAGNI_IMPCT_PLOT);
            // All three impact axes use the same clamp and scale. For example, a raw 2048 plots at
            // 2.0 G, and a raw 5000 is clamped to 4096 and plots at 4.0 G.
            showChart("chartImpact", "Y", impactY_Table
                , MIN_IMPCT_PLOT//陰圧値[G]の下限
                , MAX_IMPCT_PLOT//陰圧値[G]の上限
                , MAGNI_IMPCT_PLOT);
            showChart("chartImpact", "Z", impactZ_Table
                , MIN_IMPCT_PLOT//陰圧値[G]の下限
                , MAX_IMPCT_PLOT//陰圧値[G]の上限
                , MAGNI_IMPCT_PLOT);

            //チャート[温度値]を更新
            //総合セット中は、ロガーのスレッショルドを表示
            if(_fMain.IsSettingAndTotaling==true)
            {
            //温度値の横補助線の描画
            if ((this._HTEL != TEMP60_T) && (this._HTWL != TEMP60_T) && (this._LTWL != TEMP60_T) && (this._LTEL != TEMP60_T))
            {
                // During totaling, a grid line is skipped whenever any threshold equals its value,
                // so this call draws that level only through the red threshold series. For
                // example, an HTEL of 30 suppresses TEMP30.
                showMinorLine("chartTemperature", TEMP60,
                    temperatureTable.Keys,
                    TEMP60_T
                );
            }
            if ((this._HTEL != TEMP50_T) && (this._HTWL != TEMP50_T) && (this._LTWL != TEMP50_T) && (this._LTEL != TEMP50_T))
            {
                showMinorLine("chartTemperature", TEMP50,
                    temperatureTable.Keys,
                    TEMP50_T
                );
            }
            if ((this._HTEL != TEMP40_T) && (this._HTWL != TEMP40_T) && (this._LTWL != TEMP40_T) && (this._LTEL != TEMP40_T))
            {
                showMinorLine("chartTemperature", TEMP40,
                    temperatureTable.Keys,
                    TEMP40_T
                );
            }
            if ((this._HTEL != TEMP30_T) && (this._HTWL != TEMP30_T) && (this._LTWL != TEMP30_T) && (this._LTEL != TEMP30_T))
            {
                showMinorLine("chartTemperature", TEMP30,
                    temperatureTable.Keys,
                    TEMP30_T
                );
            }
            if ((this._HTEL != TEMP20_T) && (this._HTWL != TEMP20_T) && (this._LTWL != TEMP20_T) && (this._LTEL != TEMP20_T))
            {
                showMinorLine("chartTemperature", TEMP20,
                    temperatureTable.Keys,
                    TEMP20_T
                );
            }
            if ((this._HTEL != TEMP10_T) && (this._HTWL != TEMP10_T) && (this._LTWL != TEMP10_T) && (this._LTEL != TEMP10_T))
            {
                showMinorLine("chartTemperature", TEMP10,
                    temperatureTable.Keys,
                    TEMP10_T
                );
            }
            if ((this._HTEL != TEMP00_T) && (this._HTWL != TEMP00_T) && (this._LTWL != TEMP00_T) && (this._LTEL != TEMP00_T))
            {
                showMinorLine("chartTemperature", TEMP00,
                    temperatureTable.Keys,
                    TEMP00_T
                );
            }
                // Thresholds are drawn after the grid lines and only during totaling. Values
                // outside -10..60 are pinned to the chart edge by showMinorLine.
                showMinorLine("chartTemperature", "HTEL",
                    temperatureTable.Keys,
                    this._HTEL
                );
                showMinorLine("chartTemperature", "HTWL",
                    temperatureTable.Keys,
                    this._HTWL
                );
                showMinorLine("chartTemperature", "LTWL",
                    temperatureTable.Keys,
                    this._LTWL
                );
                showMinorLine("chartTemperature", "LTEL",
                    temperatureTable.Keys,
                    this._LTEL
                );
            }
            else
            {
                // Outside totaling, all seven grid lines are redrawn and the four threshold series
                // are not touched by this call.
                showMinorLine("chartTemperature", TEMP60,
                    temperatureTable.Keys,
                    TEMP60_T
                );
                showMinorLine("chartTemperature", TEMP50,
                    temperatureTable.Keys,
                    TEMP50_T
                );
                showMinorLine("chartTemperature", TEMP40,
                    temperatureTable.Keys,
                    TEMP40_T
                );
                showMinorLine("chartTemperature", TEMP30,
                    temperatureTable.Keys,
                    TEMP30_T
                );
                showMinorLine("chartTemperature", TEMP20,
                    temperatureTable.Keys,
                    TEMP20_T
                );
                showMinorLine("chartTemperature", TEMP10,
                    temperatureTable.Keys,
                    TEMP10_T
                );
                showMinorLine("chartTemperature", TEMP00,
                    temperatureTable.Keys,
                    TEMP00_T
                );
            }

            //温度値の線の描画
            showChart("chartTemperature", "Temperature", temperatureTable
                , MIN_TEMP_PLOT
                , MAX_TEMP_PLOT
                , MAGNI_TEMP_PLOT
            );

        }

        /// <summary>
        /// //チャート処理
        /// チャートに表示するデータを設定する
        /// </summary>
        /// <param name="ChartName"></param>
        /// <param name="SeriesName"></param>
        /// <param name="graphDataTable"></param>
        /// <param name="minValue"></param>
        /// <param name="maxValue"></param>
        /// <param name="valueScale"></param>
        private void showChart(string ChartName, string SeriesName, SortedDictionary<DateTime, decimal?> graphDataTable,
                                decimal minValue,  decimal maxValue, double valueScale)
        {
            System.Windows.Forms.DataVisualization.Charting.Chart chart =
                (System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls[ChartName];

            // The series must already exist from Load under this name. Its points are cleared
            // first, so each call rebuilds the whole series from the table.
            System.Windows.Forms.DataVisualization.Charting.Series series = chart.Series[SeriesName];
            series.Points.Clear();

            // Adds one point per table entry in ascending time order, because SortedDictionary
            // enumerates by key.
            foreach (var data in graphDataTable)
            {

                //デフォルトで_MAX_AXIS_X個分の描画領域を確保しています（初期化時）
                //全データ（画面で確保している配列を利用予定）
                double axisValue;
                //データがNULL値時はY座標を0として表示。NULLの場合は値を補完
                if (data.Value > maxValue)//データの最大値
                {
                    // Values above maxValue are clamped to it, e.g. 72.5 degrees plots at 60.
                    axisValue = (double)maxValue;
                }
                else if (data.Value < minValue)//データの最小値
                {
                    axisValue = (double)minValue;
                }
                else
                {
                    // A null value fails both comparisons above, since lifted comparisons with
                    // null are false. It reaches this branch, where GetValueOrDefault turns it
                    // into 0.
                    axisValue = (double)data.Value.GetValueOrDefault();
                }

                // Converts raw units to axis units after clamping: dividing by 1024 turns impact
                // counts into G, and temperature is divided by 1.
                axisValue /= valueScale;

                System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                // The X value is a formatted time string rather than a number.
                dataPoint.SetValueXY(data.Key.ToString(AXIS_X_DATETIME_TEXT_FORMAT), axisValue);
                series.Points.Add(dataPoint);
            }

            // Pads the series up to _MAX_AXIS_X points. A table of 45 entries with the default 60
            // gets 15 empty points labelled " ", and a table at or above the limit gets none.
            for (int i = graphDataTable.Count(); i < _MAX_AXIS_X; i++)
            {
                //ヒストリバッファの最大件数を満たしていない（HTERM初回立ち上げ時）場合は、足りない分のデータ（チャートのX軸位置）に空データを描画
                System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                dataPoint.IsEmpty = true;//true:Yが設定されていないデータを示す 
                dataPoint.SetValueXY(" ", 0);//X座標にデータなし（設定不要）,Y座標にデータなし（0）
                series.Points.Add(dataPoint);
            }
        }

        /// <summary>
        /// Draws a flat reference line at one temperature over the same time labels as the
        /// temperature data, so the line spans the same positions as the plotted readings.
        /// </summary>
        private void showMinorLine(string ChartName, string SeriesName, SortedDictionary<DateTime, decimal?>.KeyCollection timeLines, decimal lineValue)
        {
            System.Windows.Forms.DataVisualization.Charting.Chart chart =
                (System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls[ChartName];

            System.Windows.Forms.DataVisualization.Charting.Series series = chart.Series[SeriesName];
            series.Points.Clear();

            //ロガー設定値が設定レンジを超えている場合はレンジの最大最小値にする
            decimal plotValue = (lineValue > TEMP60_T) ? TEMP60_T : (lineValue < MIN_TEMP_PLOT) ? MIN_TEMP_PLOT : lineValue;
            // plotValue is pinned into -10..60 before plotting, so a threshold of 75 draws at 60
            // and -20 draws at -10.
            foreach (DateTime timeLine in timeLines)
            {
                System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                dataPoint.SetValueXY(timeLine.ToString(AXIS_X_DATETIME_TEXT_FORMAT), plotValue);
                series.Points.Add(dataPoint);
            }
            //ヒストリバッファの最大件数を満たしていない（HTERM初回立ち上げ時）場合は、足りない分のデータ（チャートのX軸位置）に空データを描画
            for (int i = timeLines.Count; i < _MAX_AXIS_X; i++)
            {
                System.Windows.Forms.DataVisualization.Charting.DataPoint dataPoint = new System.Windows.Forms.DataVisualization.Charting.DataPoint();
                // Unlike in showChart, these padding points are not marked empty and carry
                // plotValue, so the reference line continues across the padded positions.
                dataPoint.SetValueXY(" ", plotValue);
                series.Points.Add(dataPoint);
            }

        }

        /// <summary>
        /// シリアル通信ステータスを表示
        /// 後日削除Debug用
        /// 
        /// </summary>
        /// <param name="isConnect"></param>
        public void setSerial(bool isConnect)
        {
            // Writes to a label that the designer creates hidden, so the text is seen only if the
            // label is made visible.
            if (isConnect)
            {
                labelDebug_IsSerial.Text = "Connect";
            }
            else
            {
                labelDebug_IsSerial.Text = "Disconnect";
            }
        }

        /// <summary>
        /// Combines the two flags as "ble/log", e.g. true and false give "Live/Dead". It writes to
        /// the second hidden label.
        /// </summary>
        public void setThreadLive(bool ble, bool log)
        {
            string strBleIsAlive, strLogIsAlive;

            if(ble)
            {
                strBleIsAlive = "Live";
            }
            else
            {
                strBleIsAlive = "Dead";
            }

            if (log)
            {
                strLogIsAlive = "Live";
            }
            else
            {
                strLogIsAlive = "Dead";
            }

            labelDebug_IsThreadLive.Text = strBleIsAlive+"/"+strLogIsAlive;
        }


        /// <summary>
        /// Places the two charts side by side below the group boxes, with sizes computed from the
        /// control size. It then moves the zoom buttons and "[time]" labels to match each chart's
        /// corners.
        /// </summary>
        private void UserControl3_Resize(object sender, EventArgs e)
        {
            //サイズが400x300より小さくなったら、見た目をひとまず維持しておく
            if(this.Size.Width < 400 && this.Size.Height < 300)
            {
                // This fixed layout applies only when the width is under 400 and the height is
                // also under 300. A control that is narrow but tall uses the computed layout
                // below.
                this.chartImpact.Location = new System.Drawing.Point(412, 158);
                this.chartImpact.Size = new System.Drawing.Size(387, 427);

                this.chartTemperature.Location = new System.Drawing.Point(19, 158);
                this.chartTemperature.Size = new System.Drawing.Size(387, 427);

                this.label5.Location = new System.Drawing.Point(620, 557);
                this.label4.Location = new System.Drawing.Point(228, 557);
                this.btnMinusT.Location = new System.Drawing.Point(24, 219);
                this.btnPlusT.Location = new System.Drawing.Point(24, 195);
                this.btnMinusTt.Location = new System.Drawing.Point(357, 560);
                this.btnPlusTt.Location = new System.Drawing.Point(381, 560);
                this.btnMinusI.Location = new System.Drawing.Point(416, 219);
                this.btnPlusI.Location = new System.Drawing.Point(416, 195);
                this.btnMinusIt.Location = new System.Drawing.Point(751, 560);
                this.btnPlusIt.Location = new System.Drawing.Point(775, 560);
                return;
            }
            //グラフの再描画
            //第1列第2行目
            int chartHeightOrigin = 190;
            int chartHeight,chartImpactLeft,chartctrlWidth;
            //グラフ高さ
            chartHeight = this.Size.Height - 10-chartHeightOrigin;
            //グラフ幅
            chartctrlWidth = (this.Size.Width - 6 - 19 - 19) / 2;
            // At the designer size of 818x595 the chart height is 595-10-190 = 395, the width is
            // (818-44)/2 = 387 and the impact chart starts at 19+387+6 = 412, matching the
            // designer placement.
            chartImpactLeft = 19+chartctrlWidth + 6 ;
            chartTemperature.Location = new System.Drawing.Point(19, chartHeightOrigin);
            chartTemperature.Size = new System.Drawing.Size(chartctrlWidth, chartHeight);

            //チャート[陰圧値]の再描画
            //第2列第2行目
            chartImpact.Location = new System.Drawing.Point(chartImpactLeft, chartHeightOrigin);
            chartImpact.Size = new System.Drawing.Size(chartctrlWidth, chartHeight);

            //チャート内ボタンの位置調整
            this.label4.Location = new System.Drawing.Point(chartImpactLeft +chartctrlWidth-32, (int)((chartHeightOrigin+chartHeight) * 0.875));
            // Each label sits 32 pixels in from its chart's right edge, at 87.5% of the chart
            // bottom. For example, (190+395)*0.875 = 511 after truncation.
            this.label5.Location = new System.Drawing.Point(19 + chartctrlWidth - 32, (int)((chartHeightOrigin + chartHeight) * 0.875));

            // The Y-zoom buttons stay at each chart's top-left. The time-zoom buttons sit 25
            // pixels above the chart bottom at its right edge, e.g. y = 190+395-25 = 560.
            this.btnMinusT.Location = new System.Drawing.Point(24-1, 219);
            this.btnPlusT.Location = new System.Drawing.Point(24-1, chartHeightOrigin+4);
            this.btnMinusTt.Location = new System.Drawing.Point(19+chartctrlWidth -48, chartHeightOrigin+chartHeight -24-1);
            this.btnPlusTt.Location = new System.Drawing.Point(19+chartctrlWidth - 23, chartHeightOrigin+chartHeight -24-1);

            this.btnMinusI.Location = new System.Drawing.Point(chartImpactLeft+4, 219);
            this.btnPlusI.Location = new System.Drawing.Point(chartImpactLeft+4, chartHeightOrigin+4);
            this.btnMinusIt.Location = new System.Drawing.Point(chartImpactLeft+chartctrlWidth -46, chartHeightOrigin+chartHeight -24-1);
            this.btnPlusIt.Location = new System.Drawing.Point(chartImpactLeft+chartctrlWidth - 23, chartHeightOrigin+chartHeight -24-1);


        }

        private void btnMinusI_Click(object sender, EventArgs e)
        {
            // Zoom out adds 0.5 to the half-width, up to 4. The view stays symmetric about zero,
            // so going from 3 to 3.5 shows -3.5..3.5 G.
            zoomI += ZOOM_STEP_I;
            if (zoomI > ZOOM_MAX_I)
            {
                zoomI = ZOOM_MAX_I;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartImpact"]).ChartAreas[0].AxisY.ScaleView.Zoom((double)-zoomI,(double)zoomI);
        }

        private void btnPlusI_Click(object sender, EventArgs e)
        {
            // Zoom in goes 4, 3.5, and so on down to 1. After that, further presses keep the view
            // at -1..1 G.
            zoomI -= ZOOM_STEP_I;
            if (zoomI < ZOOM_I_MAX_PLOT)
            {
                zoomI = ZOOM_I_MAX_PLOT;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartImpact"]).ChartAreas[0].AxisY.ScaleView.Zoom((double)-zoomI, (double)zoomI);
        }

        private void btnPlusIt_Click(object sender, EventArgs e)
        {
            // Time zoom in goes 60, 50, 40, 30, 20, 10 and then 5, where it stays. ScaleView.Zoom
            // receives -zoomIt..zoomIt.
            zoomIt -= ZOOM_STEP_It;
            if (zoomIt < ZOOM_It_MAX_PLOT)
            {
                zoomIt = ZOOM_It_MAX_PLOT;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartImpact"]).ChartAreas[0].AxisX.ScaleView.Zoom((double)-zoomIt, (double)zoomIt);
        }

        private void btnMinusIt_Click(object sender, EventArgs e)
        {
            // Time zoom out adds 10 per press, capped at 60.
            zoomIt += ZOOM_STEP_It;
            if (zoomIt > ZOOM_MAX_It)
            {
                zoomIt = ZOOM_MAX_It;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartImpact"]).ChartAreas[0].AxisX.ScaleView.Zoom((double)-zoomIt, (double)zoomIt);
        }

        private void btnMinusT_Click(object sender, EventArgs e)
        {
            // Zoom out widens both ends by 5 degrees. The top is capped at 60 and the bottom at
            // -10, each on its own.
            zoomT_H += 5m;
            zoomT_L -= 5m;
            if (zoomT_H > ZOOM_MAX_T)
            {
                zoomT_H = ZOOM_MAX_T;
            }
            if (zoomT_L < ZOOM_MIN_T)
            {
                zoomT_L = ZOOM_MIN_T;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartTemperature"]).ChartAreas[0].AxisY.ScaleView.Zoom((double)zoomT_L, (double)zoomT_H);
        }

        private void btnPlusT_Click(object sender, EventArgs e)
        {

            //ズーム時の最大値と最小値の差が＋－5度すら取れなかったら、一旦止める
            if (zoomT_H - zoomT_L > ZOOM_T_MAX_PLOT)
            {
                // Each press narrows the range by 5 degrees at each end while the span exceeds 10.
                // From the default it goes -10..60, -5..55, 0..50, and so on to 20..30. There the
                // span is 10, and further presses re-apply the same view.
                zoomT_H -= 5m;
                zoomT_L += 5m;
                if (zoomT_H < 0m)
                {
                    zoomT_H = 0m;
                }
                if (zoomT_L > 50m)
                {
                    zoomT_L = 50m;
                }
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartTemperature"]).ChartAreas[0].AxisY.ScaleView.Zoom((double)zoomT_L, (double)zoomT_H);
        }

        private void btnMinusTt_Click(object sender, EventArgs e)
        {
            // Temperature time zoom out adds 10 per press, capped at 60.
            zoomTt += ZOOM_STEP_Tt;
            if (zoomTt > ZOOM_MAX_Tt)
            {
                zoomTt = ZOOM_MAX_Tt;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartTemperature"]).ChartAreas[0].AxisX.ScaleView.Zoom((double)-zoomTt, (double)zoomTt);
        }

        private void btnPlusTt_Click(object sender, EventArgs e)
        {
            // Temperature time zoom in goes from 60 down to 10 in steps of 10, then to 5, where it
            // stays.
            zoomTt -= ZOOM_STEP_Tt;
            if (zoomTt < ZOOM_Tt_MAX_PLOT)
            {
                zoomTt = ZOOM_Tt_MAX_PLOT;
            }
            ((System.Windows.Forms.DataVisualization.Charting.Chart)this.Controls["chartTemperature"]).ChartAreas[0].AxisX.ScaleView.Zoom((double)-zoomTt, (double)zoomTt);
        }
        /// <summary>
        /// コンボボックスの選択値が変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboLoggerSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Passes the chosen address to the host and asks it to refresh the viewer. Save and
            // Clear are enabled only if the host lists at least one logger; this handler never
            // disables them.
            _fMain.ViewBDAddress = comboLoggerSelect.Text;
            _fMain.UpdateReferenceViewer();
            if (_fMain.GetLoggerBDAddressList().Length > 0)
            {
                this.buttonSave.Enabled = true;
                this.buttonClear.Enabled = true;
            }
        }

        /// <summary>
        /// コンボボックスのドロップダウンが開かれた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboLoggerSelect_DropDown(object sender, EventArgs e)
        {
            // Rebuilds the item list from the host each time the list opens and puts back the
            // previous text. In DropDownList style this reselects that address if it is still
            // listed. With no loggers the old items remain and Save and Clear are disabled.
            string[] bdAddressList = _fMain.GetLoggerBDAddressList();
            string selectBDAddress = comboLoggerSelect.Text;
            if (_fMain.GetLoggerBDAddressList().Length > 0)
            {
                comboLoggerSelect.Items.Clear();
                comboLoggerSelect.Items.AddRange(bdAddressList);
                comboLoggerSelect.Text = selectBDAddress;
            }
            else
            {
                this.buttonSave.Enabled = false;
                this.buttonClear.Enabled = false;
            }
        }

        /// <summary>
        /// セーブボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // ロギングデータを保存する
            _fMain.SaveLoggingData();
        }

        /// <summary>
        /// クリアボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // ロギングデータを破棄する
            _fMain.ClearLoggingData();
            // Refreshes after clearing, so the viewer reflects the discarded data.
            _fMain.UpdateReferenceViewer();
        }
    }
}
