/*
 * Holds the reference data in memory: a list of up to 256 terminals, each keyed by a BD address.
 * Each terminal holds the settings decoded from a scan response, running totals, and its logging
 * rows in arrival order. The Latest and OneBefore properties read the last and second-to-last rows
 * and give defaults when too few rows exist. The totaling methods read those properties together
 * with SettingData. None of these types lock anything themselves; ReferenceDataControl locks the
 * ReferenceDataTable instance around every change.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoggerReferenceTool.SerialControl
{
    /// <summary>
    /// 全ロガーのリファレンスデータを格納しておくクラス
    /// </summary>
    public class ReferenceDataTable
    {
        /// <summary>
        /// 登録可能なロガーの最大数
        /// </summary>
        private const int MaxRegisteredTerminalCount = 256;

        /// <summary>
        /// 登録済みのロガー数
        /// </summary>
        public int RegisteredTerminalCount
        {
            get
            {
                // Counts every registered terminal, whether or not it has any rows.
                return this.TerminalData.Count;
            }
        }

        /// <summary>
        /// ロガー固有の値の一覧
        /// </summary>
        public List<TerminalDataTable> TerminalData { get; protected set; }

        /// <summary>
        /// 登録可能数に達しているか
        /// </summary>
        public bool IsRegisterdTerminalLimit
        {
            get
            {
                // True at 256 or more; at that point SetLoggingData and SetSettingData refuse new
                // addresses but still update known ones.
                return this.TerminalData.Count >= MaxRegisteredTerminalCount;
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ReferenceDataTable()
        {
            // Starts empty; terminals are added only by ReferenceDataControl.
            this.TerminalData = new List<TerminalDataTable>();
        }

        /// <summary>
        /// リファレンスデータのクローンを返す
        /// </summary>
        /// <returns></returns>
        public ReferenceDataTable Clone()
        {
            // A shallow copy: the clone shares the same TerminalData list and the same terminal
            // objects.
            return ((ReferenceDataTable)this.MemberwiseClone());
        }
    }

    /// <summary>
    /// 各ロガー固有の値を格納しておくクラス
    /// </summary>
    public class TerminalDataTable
    {
        /// <summary>
        /// BDアドレスが何バイト＝何桁なのか
        ///（将来的にBACIサーバサイドが管理するようになる）
        /// </summary>
        public static readonly int BDAddressSize = 6;

        /// <summary>
        /// 重要値を変更する際にもたいして変更しない値との誤差を防止する際のリミット
        /// </summary>
        public static readonly float LimitStep = 0.5f;

        /// <summary>
        /// 本テーブルのBDアドレス
        /// </summary>
        public long BDAddress { get; private set; }
        /// <summary>
        /// ターミナルからの設定値を読み込んだか
        /// </summary>
        public bool IsRegisterdSettingData { get; set; }

/* 格納データ開始 */

/* 設定値開始 */
        /// <summary>
        /// ターミナルから送られてくる設定値
        /// </summary>
        public SettingDataTable SettingData { get; set; }

        /// <summary>
        /// 集計データ
        /// </summary>
        public TotalingDataTable TotalingData { get; set; }

        /// <summary>
        /// 取得したロギングデータの件数
        /// </summary>
        public int LoggingDataCount
        {
            get
            {
                return this.LoggingData.Count;
            }
        }

        /// <summary>
        /// 取得したログイングデータを格納するプロパティ
        /// </summary>
        public List<LoggingDataTable> LoggingData { get; private set; }

        /// <summary>
        /// 一つ前の更新時刻（最終時刻から取得処理間隔=SensingInterval分だけ動いている）
        /// </summary>
        public DateTime OneBeforeTime
        {
            get
            {
                // Uses the second-to-last row; with three rows, that is index 1. With fewer than
                // two rows it returns the default DateTime.
                if (LoggingData == null)
                {
                    return new DateTime();
                }
                if (this.LoggingData.Count < 2)
                {
                    return new DateTime();
                }
                else
                {
                    // Rows are in arrival order, so this is the previous arrival, not necessarily
                    // the previous time.
                    return this.LoggingData[this.LoggingData.Count - 2].Time;
                }
            }
        }

        /// <summary>
        /// 一つ前の温度（始めに利用している箇所はない）
        /// </summary>
        public float OneBeforeTemperature
        {
            // Same row selection as OneBeforeTime, returning 0 when there are fewer than two rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count < 2)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData[this.LoggingData.Count - 2].Temperature;
                }
            }
        }

        /// <summary>
        /// 一つ前の湿度（始めに利用している箇所はない）
        /// </summary>
        public int OneBeforeHumidity
        {
            // Same row selection, returning 0 when there are fewer than two rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count < 2)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData[this.LoggingData.Count - 2].Humidity;
                }
            }
        }

        /// <summary>
        /// 一つ前の気圧（使っていない）
        /// </summary>
        public int OneBeforeAirPressure
        {
            // Same row selection, returning 0 when there are fewer than two rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count < 2)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData[this.LoggingData.Count - 2].AirPressure;
                }
            }
        }

        /// <summary>
        /// 最終更新時刻
        /// ターミナルは最終更新時刻＋NextTIme（SensingInterval+Loggertime）に
        /// 次の時間にアドバタイジングを始める
        /// </summary>
		// ただし最後の「このテーブルがとってきた全部のナカのナカの最終日時」
// LoggingDataの日付リスト、一番最後
        public DateTime LatestTime
        {
            // The Time of the last appended row, used by SetLoggingData to skip repeated
            // timestamps and by the totaling methods as the detection time.
            get
            {
                if (LoggingData == null)
                {
                    return new DateTime();
                }
                if (this.LoggingData.Count == 0)
                {
                    return new DateTime();
                }
                else
                {
                    return this.LoggingData.Last().Time;
                }
            }
        }

        /// <summary>
        /// 現在時刻の温度
        /// </summary>
        public float LatestTemperature
        {
            // The last row's temperature, which drives every totaling comparison. An empty list
            // gives 0, but SetTotalingData returns before totaling in that case.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData.Last().Temperature;
                }
            }
        }

        /// <summary>
        /// 現在時刻の湿度
        /// </summary>
        public int LatestHumidity
        {
            // The last row's raw humidity, or 0 when there are no rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData.Last().Humidity;
                }
            }
        }

        /// <summary>
        /// 現在時刻の気圧（使っていない）
        /// </summary>
        public int LatestAirPressure
        {
            // The last row's assembled 3-byte pressure, or 0 when there are no rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData.Last().AirPressure;
                }
            }
        }

        /// <summary>
        /// 現在時刻のロガーステータス
        /// </summary>
        public LoggerStatus LatestLoggerStatus
        {
            // Unlike the other Latest properties, this returns null when there are no rows, so
            // callers must check for it.
            get
            {
                if (LoggingData == null)
                {
                    return null;
                }
                if (this.LoggingData.Count == 0)
                {
                    return null;
                }
                else
                {
                    return this.LoggingData.Last().LoggerStatus;
                }
            }
        }

        /// <summary>
        /// 現在時刻のバッテリーレベル
        /// </summary>
        public int LatestVddLevel
        {
            // The last row's raw battery byte, or 0 when there are no rows.
            get
            {
                if (LoggingData == null)
                {
                    return 0;
                }
                if (this.LoggingData.Count == 0)
                {
                    return 0;
                }
                else
                {
                    return this.LoggingData.Last().VddLevel;
                }
            }
        }

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public TerminalDataTable(long BD_Address = 0)
        {
            // Every reference starts non-null, so the null checks in the properties above do not
            // fire for tables built here.
            this.SettingData = new SettingDataTable();
            this.TotalingData = new TotalingDataTable();
            this.LoggingData = new List<LoggingDataTable>();
            this.TotalingData.FirstOverTime_HTEL = new DateTime();
            this.TotalingData.FirstUnderTime_LTEL = new DateTime();
            // The BD address is fixed at construction; its setter is private.
            this.BDAddress = BD_Address;
            this.IsRegisterdSettingData = false;
        }

        /// <summary>
        /// Logging情報から次の取得間隔を取得する
        /// </summary>
        /// <returns></returns>
        public long GetLastTimeIntervalSecond()
        {
            // SensingInterval is 0 until settings are registered, but totaling does not use it
            // before then.
            return this.SettingData.SensingInterval;
        }

        /// <summary>
        /// 端末固有値のクローンを返す
        /// </summary>
        /// <returns></returns>
        public TerminalDataTable Clone()
        {
            // 設定値・集計データ・ロギングデータも複製し、元のテーブルの更新がクローンに及ばないようにする
            TerminalDataTable copy = (TerminalDataTable)this.MemberwiseClone();
            // Replaces the shared references copied by MemberwiseClone, so the copy gets its own
            // settings, totals, row list and row objects.
            copy.SettingData = this.SettingData.Clone();
            copy.TotalingData = this.TotalingData.Clone();
            copy.LoggingData = this.LoggingData.ConvertAll(data => data.Clone());
            return copy;
        }

/* 格納データここまで */

        /// <summary>
        /// ターミナルからの送付する設定値
        /// </summary>
        public class SettingDataTable
        {
            /// <summary>
            /// 温度警報（上限値）
            /// </summary>
            public float HigherTemperatureEmergencyLimit;
            /// <summary>
            /// 温度警報（下限値）
            /// </summary>
            public float LowerTemperatureEmergencyLimit;
            /// <summary>
            /// 温度注意（上限値）
            /// </summary>
            public float HigherTemperatureWarningLimit;
            /// <summary>
            /// 温度注意（下限値）
            /// </summary>
            public float LowerTemperatureWarningLimit;

            /// <summary>
            /// 温度注意（上限値）から温度警報（上限値）を越えた時までに継続しても良い時間
            /// </summary>
            public int OverTime_HTWL;
            /// <summary>
            /// 温度注意（下限値）から温度警報（下限値）を越えた時までに継続しても良い時間
            /// </summary>
            public int UnderTime_LTWL;

            /// <summary>
            /// タグの取得信号取得通知間隔
            /// </summary>
            public int SensingInterval;
            /// <summary>
            /// 衝撃検出する値
            /// </summary>
            public long ImpactDetectiongValue;


            /// <summary>
            /// 値をクローンして返すメソッド
            /// </summary>
            /// <returns></returns>
            public SettingDataTable Clone()
            {
                // Every field is a value type, so MemberwiseClone yields a fully independent copy.
                return ((SettingDataTable)this.MemberwiseClone());
            }
        }


        /// <summary>
        /// 集計情報テーブル
        /// </summary>
        public class TotalingDataTable
        {
            /// <summary>
            /// 温度上限を超えた回数
            /// </summary>
            public int Count_HTELOver;
            /// <summary>
            /// 温度下限を下回った回数
            /// </summary>
            public int Count_LTELUnder;

            /// <summary>
            /// 上限から警報（上限）を経過して温度が払い落ちるまでに置いた期間
            /// </summary>
            public int DurationBetween_HTWL_and_HTEL;
            /// <summary>
            /// 下限から警報（下限）を経過して温度が払い上がるまでに置いた期間
            /// </summary>
            public int DurationBetween_LTWL_and_LTEL;

            /// <summary>
            /// 上限（警報）を経過して置いた期間
            /// </summary>
            public int Duration_HTELOver;
            /// <summary>
            /// 下限（警報）を経過して置いた期間
            /// </summary>
            public int Duration_LTELUnder;

            /// <summary>
            /// 最初に上限を超えた時刻
            /// </summary>
            public DateTime FirstOverTime_HTEL;
            /// <summary>
            /// 最初に下限を下回った時刻
            /// </summary>
            public DateTime FirstUnderTime_LTEL;

            /// <summary>
            /// 最高値
            /// </summary>
            public float MaxTemperature;
            /// <summary>
            /// 最高値が集計された時刻
            /// </summary>
            public DateTime MaxTemperatureDetectTime;
            /// <summary>
            /// 最低値
            /// </summary>
            public float MinTemperature;
            /// <summary>
            /// 最低値が集計された時刻
            /// </summary>
            public DateTime MinTemperatureDetectTime;

            /// <summary>
            /// デフォルトコンストラクタ
            /// （最初は最低値と最高値で全値入れ替えが起きるように設定）
            /// </summary>
            public TotalingDataTable()
            {
                // The sentinels make the first comparison always win; a first reading of 21.5 sets
                // both max and min to 21.5, each with that row's time.
                this.MaxTemperature = float.MinValue;
                this.MinTemperature = float.MaxValue;
            }

            /// <summary>
            /// 最大値集計メソッド
            /// （常に更新するので渡されたログイングデータテーブルから取得して比較）
            /// </summary>
            public void TotalingMaxTemperature(TerminalDataTable src)
            {
                // A strict comparison, so a later equal temperature keeps the earlier detection
                // time.
                if (src.LatestTemperature > this.MaxTemperature)
                {
                    this.MaxTemperature = src.LatestTemperature;
                    this.MaxTemperatureDetectTime = src.LatestTime;
                }
            }

            /// <summary>
            /// 最低値集計メソッド
            /// （常に更新するので渡されたログイングデータテーブルから取得して比較）
            /// </summary>
            public void TotalingMinTemperature(TerminalDataTable src)
            {
                // A strict comparison, so the first time the minimum was reached is kept.
                if (src.LatestTemperature < this.MinTemperature)
                {
                    this.MinTemperature = src.LatestTemperature;
                    this.MinTemperatureDetectTime = src.LatestTime;
                }
            }

            /// <summary>
            /// 上限越えの回数集計と期間集計メソッド
            /// </summary>
            public void TotalingHTELOverTime(TerminalDataTable src)
            {
                // 最終結果が現在の温度が上限設定値より大きいならば
                // 値を変更しない場合の処理
                // 比較は ロガー固有の値 / ロギングデータの現在値 / 取得したた値のオブジェクト
                if (src.LatestTemperature > src.SettingData.HigherTemperatureEmergencyLimit)
                {
                    // 初回に上限オーバーを越えた時刻を記録しておく
                    if (this.FirstOverTime_HTEL.Ticks == 0)
                    {
                        // Ticks == 0 marks a default DateTime, meaning no crossing has been
                        // recorded yet; the first crossing time is kept until the totals are
                        // cleared.
                        this.FirstOverTime_HTEL = src.LatestTime;
                    }
                    // Counts rows rather than excursions: three consecutive rows above HTEL give a
                    // count of 3 and add 3 × SensingInterval to the duration.
                    this.Count_HTELOver++;

                    // 最終取得時間は設定時間
                    // 加算しているので常に最終的にDuration_HTELOverにはバッファされていく
                    this.Duration_HTELOver += (int)src.GetLastTimeIntervalSecond();
                }
            }

            /// <summary>
            /// 下限下回りの回数集計と期間集計メソッド
            /// </summary>
            public void TotalingLTELUnderTime(TerminalDataTable src)
            {
                // A strict comparison: a temperature exactly at LTEL is not counted here, but
                // falls into the LTWL band below.
                if (src.LatestTemperature < src.SettingData.LowerTemperatureEmergencyLimit)
                {
                    // 初回に下限を下回った時刻を記録しておく
                    if (this.FirstUnderTime_LTEL.Ticks == 0)
                    {
                        this.FirstUnderTime_LTEL = src.LatestTime;
                    }
                    this.Count_LTELUnder++;
                    this.Duration_LTELUnder += (int)src.GetLastTimeIntervalSecond();
               }
            }

            /// <summary>
            /// 上限越えの重複期間集計メソッド（アラートを越えてリミットを越えている期間）
            /// ※テクノロジカルに正しいか未検証
            /// </summary>
            public void TotalingHTWLOverTime(TerminalDataTable src)
            {
                // HTEL（上限）≧LatestTemperature（ログイングデータ現在値）＞HTWL（中央値）の時
                if ((src.SettingData.HigherTemperatureEmergencyLimit >= src.LatestTemperature) &&
                    (src.LatestTemperature > src.SettingData.HigherTemperatureWarningLimit))
                {
                    // Adds one sensing interval per row that lies in the band.
                    this.DurationBetween_HTWL_and_HTEL += (int)src.GetLastTimeIntervalSecond();
                }
            }

            /// <summary>
            /// 下限下回りの重複期間集計メソッド（注意値を下回って警報値を下回っていない期間）
            /// </summary>
            public void TotalingLTWLUnderTime(TerminalDataTable src)
            {

                // LTWL（下限）＞LatestTemperature（ログイングデータ現在値）≧LTEL（警報値）の時
                if ((src.SettingData.LowerTemperatureWarningLimit > src.LatestTemperature) &&
                    (src.LatestTemperature >= src.SettingData.LowerTemperatureEmergencyLimit))
                {
                    this.DurationBetween_LTWL_and_LTEL += (int)src.GetLastTimeIntervalSecond();
                }
            }

            /// <summary>
            /// 値をクローンして返すメソッド
            /// </summary>
            /// <returns></returns>
            public TotalingDataTable Clone()
            {
                // All fields are value types, including the DateTime fields, so the copy shares
                // nothing with this table.
                return ((TotalingDataTable)this.MemberwiseClone());
            }
        }

        /// <summary>
        /// 取得したログイングデータ
        /// </summary>
        public class LoggingDataTable
        {
            /// <summary>
            /// ロガーが取得したタグの測定値の時間
            /// </summary>
            public DateTime Time;

            /// <summary>
            /// ロガーが取得したタグの測定値の温度
            /// </summary>
            public float Temperature;
            /// <summary>
            /// ロガーが取得したタグの測定値の湿度              
            /// </summary>
            public int Humidity;
            /// <summary>
            /// ロガーが取得したタグの測定値の気圧
            /// </summary>
            public int AirPressure;
            /// <summary>
            /// ロガーが取得したタグの測定値の衝撃値(x)
            /// </summary>
            public int AccelerationX;
            /// <summary>
            /// ロガーが取得したタグの測定値の衝撃値(y)             
            /// </summary>
            public int AccelerationY;
            /// <summary>
            /// ロガーが取得したタグの測定値の衝撃値(z)
            /// </summary>
            public int AccelerationZ;

            /// <summary>
            /// ロガーのステータス
            /// </summary>
            public LoggerStatus LoggerStatus { get; private set; } = 
                new LoggerStatus();

            /// <summary>
            /// バッテリーレベル
            /// </summary>
            public int VddLevel;


            /// <summary>
            /// 値をクローンして返すメソッド
            /// </summary>
            /// <returns></returns>
            public LoggingDataTable Clone()
            {
                // ステータスも複製し、クローンへのSetLoggerStatusが元の行を書き換えないようにする
                LoggingDataTable copy = (LoggingDataTable)this.MemberwiseClone();
                // A new status object is made, so SetLoggerStatus on one row cannot change the
                // other row.
                copy.LoggerStatus = new LoggerStatus { Status = this.LoggerStatus.Status, ErrorStatus = this.LoggerStatus.ErrorStatus };
                return copy;
            }

            /// <summary>
            /// ロガーのステータスをセットする
            /// </summary>
            public void SetLoggerStatus(byte status, byte errorstat)
            {
                // The raw status byte is stored as an int with no decoding.
                this.LoggerStatus.Status = status;
                // The byte is cast directly to flags; for example, 0x11 becomes HTEL | Low_Battery
                // and prints as "HTEL, Low_Battery".
                this.LoggerStatus.ErrorStatus = 
                    (LoggerStatus.ErrorFlag)errorstat;
            }
        }

        /// <summary>
        /// Each logging row owns one instance; Status holds the raw byte and ErrorStatus holds the
        /// flags byte.
        /// </summary>
        public class LoggerStatus
        {
            /// <summary>
            /// ロガーのエラーフラグ
            /// </summary>
            [Flags]
            public enum ErrorFlag
            {
                /// <summary>
                /// One bit per condition, so a single byte can carry any combination of them.
                /// </summary>
                NO_ERROR        = 0x00,
                HTEL            = 0x01,
                HTWL            = 0x02,
                LTWL            = 0x04,
                LTEL            = 0x08,
                Low_Battery     = 0x10,
                Internal_error  = 0x20,
                Impact_Detection= 0x40,
                Open_Detection  = 0x80,
            }

            /// <summary>
            /// ステータスの値
            /// </summary>
            public int Status { get; set; }

            /// <summary>
            /// エラーステータス
            /// </summary>
            public ErrorFlag ErrorStatus { get; set; }
        }
    }
}
