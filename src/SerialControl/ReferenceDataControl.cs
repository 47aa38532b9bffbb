/*
 * Runs a background thread that polls RcvDataQueue every 100 ms, clones each dequeued BACI event
 * message and passes it to SetReferenceData. SetReferenceData drops anything that is not an
 * advertising-report event with address type 0 and RPA_WLI 255. It then tells advertising packets
 * from scan responses by their exact lengths and event type. It decodes fixed byte offsets into
 * the TerminalDataTable for the sender's BD address and updates that terminal's running totals.
 * Every change to ReferenceData, and the public clear and CSV export methods, run under a lock on
 * the ReferenceData object. RcvDataQueue must be assigned before ReferenceDataWatchStart, or the
 * thread ends on its first pass.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LoggerReferenceTool.SerialControl.BACI;
using System.IO;
using System.Diagnostics;

namespace LoggerReferenceTool.SerialControl
{
    /// <summary>
    /// 受信データのうちリファレンスツールの内部データへの保存に関するクラス
    /// </summary>
    public class ReferenceDataControl
    {
        /// <summary>
        /// シリアルポートオープン判定用変数
        /// </summary>
        public bool IsSerialPortOpen { get; set; }
        /// <summary>
        /// スレッド動作判定用変数
        /// </summary>
        public bool ThreadLive { get; set; }
        /// <summary>
        /// Set to the construction time by the constructor; nothing else in this class reads or
        /// writes it.
        /// </summary>
        public System.DateTime startTime;

        // 別スレッドからアクセスが来るので同期する
        /// <summary>
        /// 受信データ格納キュー
        /// </summary>
        public Queue<BACI_EventMessage> RcvDataQueue { get; set; }

        /// <summary>
        /// リファレンス格納データ
        /// </summary>
        public ReferenceDataTable ReferenceData { get; private set; }

/* スレッド制御メンバ 開始↓ */
        /// <summary>
        /// 監視スレッド終了フラグ
        /// </summary>
        private bool _toThreadStop;

        /// <summary>
        /// 解析スレッドのインスタンス
        /// </summary>
        private Thread _analyzeThread;
/* スレッド制御メンバ ↑*/

        #region パケットデータフレームオフセット 
        /// <summary>
        /// アドバタイジングデータの全長
        /// </summary>
        private const int TotalLength_AdvLen = 38;

        /// <summary>
        /// スキャンレスポンスの全長
        /// </summary>
        private const int TotalLength_ScanLen = 42;

        /// <summary>
        /// 加速度データ1軸分のバイト数
        /// </summary>
        private const int AccelDataSize = 2;

        /// <summary>
        /// Byte offsets into Adv_data for an advertising packet; each multi-byte field starts at
        /// its offset and runs up to the next one, and END (27) equals AdvertisingReport_AdvLen,
        /// the only advertising length IsLoggingData accepts.
        /// </summary>
        public static class enOffset_AdvData
        {
            #region Advertising Data
            /// <summary>
            /// Flags の要素のオフセット
            /// </summary>
            public enum Flags
            {
                LENGTH = 0,
                AD_DATA_TYPE = 1,
                GDM_BR_EDRNS = 2
            };

            /// <summary>
            /// Service Data の要素のオフセット
            /// </summary>
            public enum ServiceData
            {
                /// <summary>
                /// The service data follows the three flag bytes, so its length byte sits at offset
                /// 3.
                /// </summary>
                LENGTH = 3,
                AD_DATA_TYPE = 4,
                UUID = 5,

                /// <summary>
                /// Two single bytes: offset 7 is the status and offset 8 is the error flags, both
                /// passed to SetLoggerStatus.
                /// </summary>
                LOGGER_STATUS = 7,
                /// <summary>
                /// Four bytes (9 to 12), read as a UInt32 and converted by
                /// CommonFunc.convert_to_DateTime.
                /// </summary>
                MEASURE_TIME = 9,
                /// <summary>
                /// Two bytes (13 and 14), a signed value in tenths decoded by Byte2ToFloat.
                /// </summary>
                TEMPERATURE = 13,
                /// <summary>
                /// Three 2-byte axes: X at 15, Y at 17 and Z at 19, stepped by AccelDataSize.
                /// </summary>
                ACCELERATION = 15,
                /// <summary>
                /// Two bytes (21 and 22), stored as a raw Int16 with no scaling.
                /// </summary>
                HUMIDITY = 21,
                /// <summary>
                /// Three bytes (23 to 25), assembled low byte first by hand.
                /// </summary>
                AIR_PRESSURE = 23,
                /// <summary>
                /// One byte at 26, the last data byte before END.
                /// </summary>
                VDD_LEVEL = 26,
                END = 27
            };
            #endregion
        }

        /// <summary>
        /// スキャンレスポンスパケットオフセット
        /// </summary>
        public static class enOffset_ScanData
        {
            #region Shortened Local Name
            /// <summary>
            /// Shortened Local Name の要素のオフセット
            /// </summary>
            public enum ShortenedLocalName
            {
                /// <summary>
                /// The scan response starts with the shortened name; since the service data length
                /// sits at 8, the name block spans bytes 0 to 7.
                /// </summary>
                LENGTH = 0,
                AD_DATA_TYPE = 1,
                BODY = 2
            };
            #endregion

            #region Service Data
            /// <summary>
            /// Service Data の要素のオフセット
            /// </summary>
            public enum ServiceData
            {
                /// <summary>
                /// HTEL, LTEL and HTWL are 2-byte tenths values at 12, 14 and 16. HTWL_TIME is an
                /// Int32 at 18 to 21, LTWL is at 22 and LTWL_TIME is an Int32 at 24 to 27.
                /// </summary>
                LENGTH = 8,
                AD_DATA_TYPE = 9,
                UUID = 10,
                HTEL =12,
                LTEL =14,
                HTWL = 16,
                HTWL_TIME = 18,
                LTWL = 22,
                LTWL_TIME = 24,
                /// <summary>
                /// SENSING_INTERVAL is an Int16 at 28 and 29, IMPACT_DETECT is one byte at 30, and
                /// END (31) equals AdvertisingReport_ScanLen.
                /// </summary>
                SENSING_INTERVAL = 28,
                IMPACT_DETECT = 30,
                END = 31,
            };
            #endregion
        };


        /// <summary>
        /// アドバタイジングレポートのうちのアドバタイジングデータのオフセット
        /// </summary>
        #region AdvertisingReport
        private const int AdvertisingReport_AdvLen = 27;
        
        /// <summary>
        /// Must equal Adv_data_len for IsSettingData to accept a packet, just as
        /// AdvertisingReport_AdvLen (27) does for IsLoggingData.
        /// </summary>
        private const int AdvertisingReport_ScanLen = 31;
        #endregion

        /// <summary>
        /// BACIパケット(アドバタイジング)解析オフセット
        /// </summary>
        #region BACI_Packet
        /// <summary>
        /// BD_Address type
        /// </summary>
        private const int AdvertisingReport_BDAddressType = 0;

        /// <summary>
        /// 終端コード
        /// </summary>
        private const int AdvertisingReport_TerminateCord = 255;
        #endregion
        #endregion

        /// <summary>
        /// Results of SetReferenceData: filter rejections are 1 to 6, advertising outcomes are in
        /// the 10s and scan response outcomes are in the 20s; AnalyzeThreadMethod discards the
        /// value.
        /// </summary>
        private enum enSetRefStat
        {
            ERR_NULLDATA = 1,
            ERR_PACKET_TYPE = 2,
            ERR_EVENT_TYPE = 3,
            ERR_BDADDR_TYPE = 4,
            ERR_RPA_WLI = 5,
            ERR_NOT_REFDATA = 6,
            SET_LOGGINGDATA = 10,
            NOSET_LOGGINGDATA = 11,
            SET_SETTINGDATA = 20,
            NOSET_SETTINGDATA = 21,
        }



        /// <summary>
        /// ReferenceDataControl のデフォルトコンストラクタ
        /// IsSerialPortOpenの初期化処理
        /// </summary>
        public ReferenceDataControl()
        {
            // A fresh, empty table with no terminals; the registration limit check in
            // ReferenceDataTable starts from a count of zero.
            this.ReferenceData = new ReferenceDataTable();
            this.IsSerialPortOpen = false;
            this.startTime = DateTime.Now;
            this.ThreadLive = false;
        }

#region スレッド制御メソッド 開始
        /// <summary>
        /// 受信データの監視を開始する
        /// </summary>
        public void ReferenceDataWatchStart()
        {
            // Clearing the flag first matters after an earlier stop; if it were still true, the
            // new thread's loop condition would fail at once and the thread would end.
            this._toThreadStop = false;
            // Every call starts a new thread. ThreadLive becomes true only once that thread begins
            // running, not when this call returns.
            this.ThreadStart();
        }

        /// <summary>
        /// 受信データの監視を停止する
        /// </summary>
        public void ReferenceDataWatchStop()
        {
            // Only raises the flag and does not wait. The thread finishes its current drain and
            // its 100 ms sleep, then leaves, and its finally block clears ThreadLive.
            this._toThreadStop = true;
        }

        /// <summary>
        /// 受信データ解析スレッド
        /// コンストラクタ呼び出し時もしくは受信イベント発生時に呼び出す
        /// </summary>
        private bool ThreadStart()
        {
            this._analyzeThread = null;
            // The field now points at the new thread; nothing here joins or checks a thread
            // started earlier.
            this._analyzeThread = new Thread(this.AnalyzeThreadMethod);
            this._analyzeThread.Start();

            // Always true; the result does not show whether the thread actually ran.
            return true;
        }

        /// <summary>
        /// 受信データ解析スレッドに行わせる処理を記述したメソッド
        /// 定期的に受信データキュー(RcvDataQueue)を見に行く
        /// </summary>
        private void AnalyzeThreadMethod()
        {
            // Set on the worker thread itself, so a caller polling ThreadLive right after
            // ReferenceDataWatchStart can still see false briefly.
            this.ThreadLive = true;
            try
            {
                BACI_EventMessage emsg = null;
                // The stop flag is checked once per pass, so a stop takes effect only after the
                // queue has been drained and the sleep has elapsed.
                while (this._toThreadStop == false)
                {
                    // If the queue has not been assigned when the thread starts, the thread exits
                    // at once.
                    if (this.RcvDataQueue == null)
                    {
                        return;
                    }

                    // Locks the queue object itself, so code that enqueues on another thread must
                    // lock this same object for the dequeue loop to exclude it.
                    lock (this.RcvDataQueue)
                    {
                        // Drains every waiting message while holding the lock, rather than one
                        // message per pass.
                        while (this.RcvDataQueue.Count > 0)
                        {
                            // どうせ捨てるのでQueueのデータが残ってないかチェック
                            emsg = (BACI_EventMessage)this.RcvDataQueue.Dequeue().Clone();

                            // 取り出したデータを解析処理に渡す
                            SetReferenceData(emsg);

                        }
                    }
                    // Polling interval; a message enqueued just after a drain waits up to about
                    // 100 ms before it is analysed.
                    Thread.Sleep(100);
                }
            }
            catch (Exception e)
            {
                // Any exception that reaches this point ends the thread. It is only logged, and
                // watching does not resume until ReferenceDataWatchStart is called again.
                SerialControllerBLE.OutputDebugLog("message: " + e.Message);
                SerialControllerBLE.OutputDebugLog("stack trace: ");
                SerialControllerBLE.OutputDebugLog(e.StackTrace);
            }
            finally
            {
                // 停止・キュー未設定・例外のどれで抜けてもスレッドは終わっている
                this.ThreadLive = false;
            }
        }
#endregion

#region 受信データ解析メソッド 開始
        /// <summary>
        /// フォーマットが正しいか判断して
        /// 受信したデータをリファレンスデータに保存する
        /// 保存したかを戻り値にして返す
        /// </summary>
        /// <param name="rcvData">受信データ</param>
        /// <returns>保存結果の状態</returns>
        private enSetRefStat SetReferenceData(BACI_EventMessage rcvData)
        {
            try
            {
                // Each gate returns a distinct code without touching ReferenceData. Only an EVT
                // advertising report with BD address type 0 and RPA_WLI 255 goes on to
                // classification.
                if (rcvData == null)
                {
                    return enSetRefStat.ERR_NULLDATA;
                }

                if (rcvData.PacketType !=
                    BACI_Message.enPacketType.EVT)
                {
                    return enSetRefStat.ERR_PACKET_TYPE;
                }

                if (rcvData.EventType !=
                    BACI_Message.enEventType.ADVERTISING_REPORT)

                {
                    return enSetRefStat.ERR_EVENT_TYPE;
                }

                // Only address type 0 (AdvertisingReport_BDAddressType) is accepted.
                if (rcvData.Payload.AdvertisingReport.BD_Address_type !=
                                    AdvertisingReport_BDAddressType)
                {
                    return enSetRefStat.ERR_BDADDR_TYPE;
                }

                // RPA_WLI must equal 255 (AdvertisingReport_TerminateCord).
                if (rcvData.Payload.AdvertisingReport.RPA_WLI !=
                                    AdvertisingReport_TerminateCord)
                {
                    return enSetRefStat.ERR_RPA_WLI;
                }

                // ここでリファレンスデータを見に行く
                // 同期処理を行う
                lock (this.ReferenceData)
                {
                    // ロギングデータがアドバタイジング中に見つかるごとに
                    // リファレンスデータ用変数のスレッドセーフな内部メソッドに処理を投げる
                    // この時戻り値でロギングデータだったかをチェック
                    if (this.IsLoggingData(rcvData))
                    {
                        // Totals are updated only when a new row was actually appended, so a
                        // repeat of the latest timestamp does not add to the counters or
                        // durations.
                        if (SetLoggingData(rcvData.Payload.AdvertisingReport.BD_Address,
                                       rcvData.Payload.AdvertisingReport.Adv_data) == true)
                        {
                            // Runs after the append because the totaling reads the terminal's
                            // latest row through LatestTemperature and LatestTime.
                            SetTotalingData(rcvData.Payload.AdvertisingReport.BD_Address,
                                            rcvData.Payload.AdvertisingReport.Adv_data);
                            return enSetRefStat.SET_LOGGINGDATA;
                        }
                        // アドバタイジングにあったデータだが設定値ではなかった
                        else
                        {
                            return enSetRefStat.NOSET_LOGGINGDATA;
                        }
                    }
                    // もしくはスキャンレスポンスにあったデータだったら
                    // 設定値用のリファレンスデータメソッドに投げる
                    // この時戻り値で設定値データだったか判定
                    else if (this.IsSettingData(rcvData))
                    {
                        // Settings are stored once per terminal; later scan responses give
                        // NOSET_SETTINGDATA.
                        if (SetSettingData(rcvData.Payload.AdvertisingReport.BD_Address,
                                       rcvData.Payload.AdvertisingReport.Adv_data) == true)
                        {
                            // Runs the totaling over the latest stored logging row with the limits
                            // just stored; if the terminal has no logging rows yet,
                            // SetTotalingData returns without changes.
                            SetTotalingData(rcvData.Payload.AdvertisingReport.BD_Address,
                                            rcvData.Payload.AdvertisingReport.Adv_data);
                            return enSetRefStat.SET_SETTINGDATA;
                        }
                        // スキャンレスポンスにあったデータだが設定値ではなかった
                        else
                        {
                            return enSetRefStat.NOSET_SETTINGDATA;
                        }
                    }
                }

            }
            catch (Exception e)
            {
                // Exceptions during parsing, such as a short Adv_data list raising an index or
                // argument error, are logged, and the method then falls through to
                // ERR_NOT_REFDATA.
                SerialControllerBLE.OutputDebugLog("message: " + e.Message);
                SerialControllerBLE.OutputDebugLog("stack trace: ");
                SerialControllerBLE.OutputDebugLog(e.StackTrace);
            }

            // ここにたどり着くのはデータが来てない時か、どちらでもなかった時
            return enSetRefStat.ERR_NOT_REFDATA;
        }

        /// <summary>
        /// ロギングデータであるかを判定するメソッド
        /// 格納したいアドバタイジングデータであるもの
        /// </summary>
        /// <param name="rcvData">受信データ</param>
        /// <returns>ロギングデータならtrue、そうでないならfalse</returns>
        private bool IsLoggingData(BACI_EventMessage rcvData)
        {
            // All three must match exactly: TotalLength 38, Adv_data_len 27 and event type 0x02. A
            // packet with the right lengths but a different event type is neither logging nor
            // settings data.
            if (rcvData.TotalLength == TotalLength_AdvLen
             && rcvData.Payload.AdvertisingReport.Adv_data_len == AdvertisingReport_AdvLen
             && rcvData.Payload.AdvertisingReport.Event_Type == 0x02 //undirected advertising
                // 本当は frame_ctrl の値が 0x00 の時にチェックしたかったが
                // BlueZは結果が間違っているので処理系で無理なのでちょっと甘めの単一デバイスチェック
                )
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// 設定値であるかを判定するメソッド
        /// 格納したいスキャンレスポンスデータであるもの
        /// </summary>
        /// <param name="rcvData">受信データ</param>
        /// <returns>設定値データならtrue、そうでないならfalse</returns>
        private bool IsSettingData(BACI_EventMessage rcvData)
        {
            // Same shape as IsLoggingData but with TotalLength 42, Adv_data_len 31 and event type
            // 0x04, so the two checks can never both be true.
            if (rcvData.TotalLength == TotalLength_ScanLen
             && rcvData.Payload.AdvertisingReport.Adv_data_len == AdvertisingReport_ScanLen
             && rcvData.Payload.AdvertisingReport.Event_Type == 0x04 //Scan responce
                // 本当は frame_ctrl の値が 0x02 の時にチェックしたかったが
                // BlueZは結果が間違っているので処理系で無理なのでちょっと甘めの単一デバイスチェック
                )
            {
                return (true);
            }
            return (false);
        }

        /// <summary>
        /// スキャンレスポンスの受信データを格納するメソッド
        /// </summary>
        /// <param name="AdvData">スキャンレスポンスデータ</param>
        private bool SetSettingData(long BD_Address,
                                    List<byte> AdvData)
        {
            // ターミナル固有データ集合体から登録されているか確認
            TerminalDataTable termData = null;
            // Linear search by BD address, which stops at the first match; at most 256 terminals
            // are ever registered.
            foreach (var item in this.ReferenceData.TerminalData)
            {
                if (item.BDAddress == BD_Address)
                {
                    termData = item;
                    break;
                }
            }

            // ユニークアドレス番号がなければ、新規追加
            if (termData == null)
            {
                // A scan response from an unknown address registers the terminal as long as fewer
                // than 256 are held.
                if (this.ReferenceData.IsRegisterdTerminalLimit == false)
                {
                    termData = new TerminalDataTable(BD_Address);
                    this.ReferenceData.TerminalData.Add(termData);
                }
                else
                {
                    // 登録可能数を超えたなら処理終了
                    return false;
                }
            }

            // 二度目は設定しない
            if (termData.IsRegisterdSettingData == true)
            {
                // After one successful registration, later scan responses are ignored even if
                // their limits differ. Neither clear method resets this flag.
                return false;
            }

            TerminalDataTable.SettingDataTable setting = new TerminalDataTable.SettingDataTable();
            

            // Each limit is a signed 2-byte value in tenths; for example, bytes 0xFA 0x00 give
            // 250, which is stored as 25.0.
            setting.HigherTemperatureEmergencyLimit = Byte2ToFloat(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.HTEL);
            setting.LowerTemperatureEmergencyLimit = Byte2ToFloat(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.LTEL);
            setting.HigherTemperatureWarningLimit = Byte2ToFloat(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.HTWL);
            setting.LowerTemperatureWarningLimit = Byte2ToFloat(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.LTWL);
            // BitConverter reads in the machine's byte order; the two time limits are 4-byte
            // values at 18 and 24.
            setting.OverTime_HTWL = BitConverter.ToInt32(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.HTWL_TIME);
            setting.UnderTime_LTWL = BitConverter.ToInt32(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.LTWL_TIME);
            setting.SensingInterval = BitConverter.ToInt16(AdvData.ToArray(), (int)enOffset_ScanData.ServiceData.SENSING_INTERVAL);
            // A single byte widened to long, so the value ranges from 0 to 255.
            setting.ImpactDetectiongValue = AdvData[(int)enOffset_ScanData.ServiceData.IMPACT_DETECT];

            // The clamps run in order and each uses the value adjusted by the step before. For
            // example, with HTEL 30, HTWL 35, LTWL 32 and LTEL 31: HTWL becomes 30, LTWL (32 ≥ 30)
            // becomes 29.5, and LTEL (31 > 29.5) becomes 29.5.
            if (setting.HigherTemperatureWarningLimit >
                setting.HigherTemperatureEmergencyLimit)
            {
                setting.HigherTemperatureWarningLimit = setting.HigherTemperatureEmergencyLimit;
            }
            if ((setting.LowerTemperatureWarningLimit >=
                setting.HigherTemperatureWarningLimit))
            {
                // LimitStep is 0.5, so the lower warning limit ends up half a degree below the
                // upper one.
                setting.LowerTemperatureWarningLimit =
                        setting.HigherTemperatureWarningLimit - TerminalDataTable.LimitStep;
            }
            if (setting.LowerTemperatureEmergencyLimit >
                setting.LowerTemperatureWarningLimit)
            {
                setting.LowerTemperatureEmergencyLimit =
                    setting.LowerTemperatureWarningLimit;
            }
            // 値の下限を更新して更新フラグを設定
            termData.SettingData = setting.Clone();
            // From this point on, SetTotalingData also computes the limit-based counters and
            // durations for this terminal.
            termData.IsRegisterdSettingData = true;

            return true;
        }

        /// <summary>
        /// 集計データを集計するメソッド
        /// </summary>
        /// <param name="AdvData"></param>
        private void SetTotalingData(long BD_Address,
                                    List<byte> AdvData)
        {
            // Unlike the two Set methods, this one never registers a terminal; it works only on a
            // terminal that already exists.
            TerminalDataTable termData = null;

            // ターミナル固有データ集合体から登録されているか確認
            foreach (var item in this.ReferenceData.TerminalData)
            {
                // ユニークアドレス番号がListにあれば、該当するデータを入れる
                if (item.BDAddress == BD_Address)
                {
                    termData = item;
                    break;
                }
            }

            // ユニークアドレス番号がListになければ、処理を終了
            if (termData == null)
            {
                return;
            }

            // 何もデータがなかったら終了
            // アドバタイジングでは最低一つは入ってるのでここには来ない
            if (termData.LoggingData.Count() == 0)
            {
                // Also reached when a settings packet arrives before any advertising packet for
                // that address.
                return;
            }

            // The copy is updated and then assigned back in one step, so the terminal's
            // TotalingData reference is replaced rather than edited in place.
            TerminalDataTable.TotalingDataTable ttlData = termData.TotalingData.Clone();
            // Max and min are updated on every call, whether or not settings have been registered.
            ttlData.TotalingMaxTemperature(termData);
            ttlData.TotalingMinTemperature(termData);

            // 設定値を読み込んでいない間は
            // 計算処理は飛ばして最終結果だけ更新する
            // 下限集計処理は登録値が読み込めない限りできない
            if (!termData.IsRegisterdSettingData)
            {
                // Before settings arrive, only max and min advance; rows seen in this period are
                // never added to the limit counters later.
                termData.TotalingData = ttlData.Clone();
                return;
            }

            // Each of these compares the latest temperature with the stored limits and adds
            // SensingInterval, once per call, to the matching duration.
            ttlData.TotalingHTELOverTime(termData);
            ttlData.TotalingLTELUnderTime(termData);
            ttlData.TotalingHTWLOverTime(termData);
            ttlData.TotalingLTWLUnderTime(termData);

            // 値の更新
            termData.TotalingData = ttlData.Clone();
        }


        /// <summary>
        /// アドバタイジングデータの受信データを格納するメソッド
        /// </summary>
        /// <param name="AdvData">アドバタイジングデータ</param>
        private bool SetLoggingData(long BD_Address,
                                    List<byte> AdvData)
        {
            // ターミナル固有データ集合体から登録されているか確認
            TerminalDataTable termData = null;
            // The row is built before the lookup and then discarded if the terminal limit is
            // reached.
            TerminalDataTable.LoggingDataTable loggingData =
                new TerminalDataTable.LoggingDataTable();
            foreach (var item in this.ReferenceData.TerminalData)
            {
                // ユニークアドレス番号がListにあれば、該当するデータを入れる
                if (item.BDAddress == BD_Address)
                {
                    termData = item;
                    break;
                }
            }

            // ユニークアドレス番号がなければ、新規追加
            if (termData == null)
            {
                // ユニークアドレス番号がなければ、新規追加
                if (this.ReferenceData.IsRegisterdTerminalLimit == false)
                {
                    // An advertising packet from an unknown address registers the terminal too,
                    // using the same 256 limit as SetSettingData.
                    termData = new TerminalDataTable(BD_Address);
                    this.ReferenceData.TerminalData.Add(termData);
                }
                else
                {
                    // 登録可能数を超えたなら処理終了
                    return false;
                }
            }
            // 各値をバイト配列からint,longにシリアライズしていく

            loggingData.SetLoggerStatus(AdvData[(int)enOffset_AdvData.ServiceData.LOGGER_STATUS], AdvData[(int)enOffset_AdvData.ServiceData.LOGGER_STATUS + 1]);

            // DateTimeは入ってくる値をBitConverterを使って捻じ曲げて格納
            loggingData.Time = 
                CommonFunc.convert_to_DateTime(BitConverter.ToUInt32(AdvData.ToArray(), (int)enOffset_AdvData.ServiceData.MEASURE_TIME));



            // Bytes 13 and 14 in tenths; for example, 0xD7 0x00 gives 215, which is stored as
            // 21.5.
            loggingData.Temperature = Byte2ToFloat(AdvData.ToArray(), (int)enOffset_AdvData.ServiceData.TEMPERATURE);
            // Stored raw, with no division by 10.
            loggingData.Humidity = BitConverter.ToInt16(AdvData.ToArray(), (int)enOffset_AdvData.ServiceData.HUMIDITY);

            // The axes are read from offsets 15, 17 and 19.
            loggingData.AccelerationX = BitConverter.ToInt16(AdvData.ToArray(),(int)enOffset_AdvData.ServiceData.ACCELERATION);
            loggingData.AccelerationY = BitConverter.ToInt16(AdvData.ToArray(), ((int)enOffset_AdvData.ServiceData.ACCELERATION + AccelDataSize));
            loggingData.AccelerationZ = BitConverter.ToInt16(AdvData.ToArray(), ((int)enOffset_AdvData.ServiceData.ACCELERATION + AccelDataSize + AccelDataSize));

            // Assembled low byte first, independent of machine byte order; for example, 0x10 0x27
            // 0x00 gives 16 + 39×256 = 10000.
            loggingData.AirPressure = (AdvData[(int)enOffset_AdvData.ServiceData.AIR_PRESSURE]) +
                                        (AdvData[(int)enOffset_AdvData.ServiceData.AIR_PRESSURE + 1] << 8) +
                                        (AdvData[(int)enOffset_AdvData.ServiceData.AIR_PRESSURE + 2] << 16);

            // One byte, 0 to 255.
            loggingData.VddLevel = AdvData[(int)enOffset_AdvData.ServiceData.VDD_LEVEL];

            // 重複したデータは格納しない
            // 受信データ自体は重複するが仕方なし
            if ((termData.LoggingData.Count == 0)
            ||  (loggingData.Time != termData.LatestTime))
            {
                // A row is skipped only when its time equals the latest row's time. Any other time
                // is appended, even one earlier than the latest, and that row then becomes the
                // latest.
                termData.LoggingData.Add(loggingData.Clone());
                return true;
            }

            // The false result tells SetReferenceData to skip totaling for a repeated timestamp.
            return false;
        }

        /// <summary>
        /// バイト配列の高位低位バイト変換を行い、int変換をした上で10で割った値を返します。
        /// </summary>
        /// <param name="byteData"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        private float Byte2ToFloat(byte[] byteData, int offset)
        {
            // バイト配列がNULLか、オフセット位置にデータがあるか確認
            if (byteData == null)
            {
                // A null array gives 0, so the stored value cannot be told apart from a real
                // reading of 0.0.
                return 0;
            }
            // Returns 0 when the offset lies past the end of the array.
            if ((byteData.Length) < (offset + 1))
            {
                return 0;
            }

            // 2バイトを取得してshort型に変換して10で割る
            return BitConverter.ToInt16(byteData, offset) / 10.0f;
        }
   #endregion
#region 受信データ制御処理 開始
        /// <summary>
        /// 保管しているリファレンスデータ内のロギングデータ(現在地データ)をクリアするメソッド
        /// </summary>
        public bool ClearLoggingData(long BD_Address)
        {
            // Stays false unless the terminal is found and its rows are cleared; exceptions also
            // leave it false.
            bool ret = false;
            try
            {
                // 解析スレッドがロギングデータを追加している最中にクリアしないよう、同じロックを取る
                lock (this.ReferenceData)
                {
                    // ターミナルデータが見つからなければ、ロギングデータのクリアができないのでreturn
                    TerminalDataTable termData = null;
                    foreach (var item in this.ReferenceData.TerminalData)
                    {
                        if (item.BDAddress == BD_Address)
                        {
                            termData = item;
                            break;
                        }
                    }
                    if (termData == null)
                    {
                        return false;
                    }
                    // Only the rows are removed; totals and settings remain. With no rows, the
                    // next advertising row is always appended, because the Count == 0 test passes.
                    termData.LoggingData.Clear();

                    ret = true;
                }
            }
            catch (Exception e)
            {
                // ツール全体として致命的でない限りは呼び出し側の操作の邪魔をしたくないので
                // ログ出力と呼び出し側には戻り値はfalseで通知するのみに留める
                SerialControllerBLE.OutputDebugLog("message: " + e.Message);
                SerialControllerBLE.OutputDebugLog("stack trace: ");
                SerialControllerBLE.OutputDebugLog(e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// 保管しているリファレンスデータ内の集計データをクリアするメソッド
        /// </summary>
        public bool ClearTotalingData(long BD_Address)
        {
            // Same lookup-under-lock pattern as ClearLoggingData.
            bool ret = false;
            try
            {
                // 解析スレッドが集計データを更新している最中にクリアしないよう、同じロックを取る
                lock (this.ReferenceData)
                {
                    TerminalDataTable termData = null;
                    foreach (var item in this.ReferenceData.TerminalData)
                    {
                        if (item.BDAddress == BD_Address)
                        {
                            termData = item;
                            break;
                        }
                    }
                    if (termData == null)
                    {
                        return false;
                    }
                    // A fresh table restores the max/min sentinels and zeroes the first-crossing
                    // times, so the next crossing time is recorded again. IsRegisterdSettingData
                    // is not touched.
                    termData.TotalingData = new TerminalDataTable.TotalingDataTable();

                    ret = true;
                }
            }
            catch (Exception e)
            {
                // ツール全体として致命的でない限りは呼び出し側の操作の邪魔をしたくないので
                // ログ出力と呼び出し側には戻り値はfalseで通知するのみに留める
                SerialControllerBLE.OutputDebugLog("message: " + e.Message);
                SerialControllerBLE.OutputDebugLog("stack trace: ");
                SerialControllerBLE.OutputDebugLog(e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// リファレンスデータ内のロギングデータを指定したファイルにCSV形式で書きだしを行うメソッド
        /// </summary>
        /// <param name="fileName">書きだし先のテキストファイルパス名</param>
        /// <param name="IsAllOutput">全出力orその時点だけの出力</param>
        /// <returns>出力できたらtrue,失敗したらfalse</returns>
        public bool OutputLoggingDataFile(long BD_Address, string fileName, bool IsAllOutput = true)
        {
            // The file is written while the ReferenceData lock is held, so the analysis thread
            // waits until the write finishes.
            bool ret = false;
            try
            {
                // 解析スレッドが受信データを格納している最中に書き出さないよう、同じロックを取る
                lock (this.ReferenceData)
                {
                    TerminalDataTable termData = null;
                    foreach (var item in this.ReferenceData.TerminalData)
                    {
                        if (item.BDAddress == BD_Address)
                        {
                            termData = item;
                            break;
                        }
                    }
                    // Terminalの固有の値がなければ出力しない
                    if (termData == null)
                    {
                        return false;
                    }

                    // データの内容を受信データを現在の設定でループさせて
                    // 外部出力メソッドに投げて書き出す
                    if (IsAllOutput)
                    {
                        // Writes a header followed by every stored row.
                        this.writeLogingDataToCSV(
                                termData,
                                fileName);
                    }
                    else
                    {
                        // Last() throws when the terminal has no rows; that exception is caught
                        // below, and the method returns false.
                        this.writeLineRefDataToCSV(termData.LoggingData.Last(),
                                                   termData.TotalingData,
                                                   fileName,
                                                   IsSerialPortOpen);
                    }
                    ret = true;
                }
            }
            catch (Exception e)
            {
                // ツール全体として致命的でない限りは呼び出し側の操作の邪魔をしたくないので
                // ログ出力と呼び出し側には戻り値はfalseで通知するのみに留める
                SerialControllerBLE.OutputDebugLog("message: " + e.Message);
                SerialControllerBLE.OutputDebugLog("stack trace: ");
                SerialControllerBLE.OutputDebugLog(e.StackTrace);
            }
            return ret;
        }

        /// <summary>
        /// ロギングデータを指定ファイルパスに出力するメソッド
        /// </summary>
        /// <param name="fileName">書きだし先のファイル名</param>
        /// <param name="termData">呼び出し側でリファレンスデータから値を渡してもらうこと</param>
        private bool writeLogingDataToCSV(TerminalDataTable termData, string fileName)
        {
            // Only reaches true when every line has been written; I/O exceptions propagate to
            // OutputLoggingDataFile.
            bool ret = false;
            StreamWriter sw = null;
            try
            {
                string csvString = null;
                // Opens in append mode, so exporting twice to the same file writes the header a
                // second time, part way down the file.
                sw = new StreamWriter(fileName, true);

                //csvフォーマットにしたがって1行目データ作成
                csvString = "\"Time\",\"Temperature\",\"Humidity\",\"ImpactX\",\"ImpactY\",\"ImpactZ\",\"Air Pressure\",\"VDD Level\",\"Error\"";

                // The header has nine columns, matching the nine fields written for each row
                // below.
                sw.WriteLine(csvString);

                // Rows are written in stored order, which is arrival order and not sorted by time.
                // In the format, the '/' is the current culture's date separator.
                foreach (var item in termData.LoggingData)
                {
                    //ロギングデータの作成
                    csvString = item.Time.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                                item.Temperature.ToString("0.0") + "," +
                                item.Humidity.ToString("0") + "," +
                                item.AccelerationX.ToString("0") + "," +
                                item.AccelerationY.ToString("0") + "," +
                                item.AccelerationZ.ToString("0") + "," +
                                item.AirPressure.ToString("0") + ","+
                                item.VddLevel.ToString("0") + ",\"" +
                                item.LoggerStatus.ErrorStatus.ToString() + "\"";
                    // The error column is quoted because a combined flags value such as "HTEL,
                    // Low_Battery" contains a comma.
                    sw.WriteLine(csvString);
                }
                ret = true;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return ret;

        }


        /// <summary>
        /// 指定ファイルにCSVを出力するメソッド
        /// 最後尾の要素をログデータに、集計データは常に全てを出力する
        /// </summary>
        /// <param name="isSerialPortOpen">シリアル通信のオープンクローズの状態</param>
        private bool writeLineRefDataToCSV(TerminalDataTable.LoggingDataTable logData,
                                    TerminalDataTable.TotalingDataTable totalData,
                                    string fileName,
                                    bool isSerialPortOpen)
        {
            // Writes one line with no header; its columns differ from the header written by
            // writeLogingDataToCSV.
            bool ret = false;
            StreamWriter sw = null;

            try
            {
                string csvString = null;
                // Appends, so repeated calls build up one summary line per export.
                sw = new StreamWriter(fileName, true);

                csvString = logData.Time.ToString("yyyy/MM/dd HH:mm:ss") + "," +
                               logData.Temperature.ToString("0.0") + "," +
                               logData.Humidity.ToString("0") + "," +
                               logData.AccelerationX.ToString("0") + "," +
                               logData.AccelerationY.ToString("0") + "," +
                               logData.AccelerationZ.ToString("0") + ",";
                // Written as True or False.
                csvString += isSerialPortOpen.ToString() + ",";
                csvString += totalData.Count_HTELOver.ToString("0") + ",";
                csvString += totalData.Count_LTELUnder.ToString("0") + ",";
                csvString += totalData.DurationBetween_HTWL_and_HTEL.ToString("0") + ",";
                csvString += totalData.DurationBetween_LTWL_and_LTEL.ToString("0") + ",";
                csvString += totalData.Duration_HTELOver.ToString("0") + ",";
                csvString += totalData.Duration_LTELUnder.ToString("0") + ",";
                // A crossing that never happened prints the default DateTime, 0001/01/01 00:00:00.
                csvString += totalData.FirstOverTime_HTEL.ToString("yyyy/MM/dd HH:mm:ss") + ",";
                csvString += totalData.FirstUnderTime_LTEL.ToString("yyyy/MM/dd HH:mm:ss") + ",";
                // With no rows totaled since the table was created or cleared, the float.MinValue
                // and float.MaxValue sentinels are printed here.
                csvString += totalData.MaxTemperature.ToString("0.0") + ",";
                csvString += totalData.MaxTemperatureDetectTime.ToString("yyyy/MM/dd HH:mm:ss") + ",";
                csvString += totalData.MinTemperature.ToString("0.0") + ",";
                csvString += totalData.MinTemperatureDetectTime.ToString("yyyy/MM/dd HH:mm:ss");

                sw.WriteLine(csvString);
                ret = true;
            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return ret;
        }

  #endregion
    }
}
