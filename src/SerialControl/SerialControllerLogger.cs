/*
 * Runs a serial link to a logger device in two modes. In setting and update modes, SendData builds
 * frames of a type byte, a size byte, a payload and a one's-complement checksum. Bytes polled into
 * rcvByteQueue are cut into frames by RecvFunction, which looks up the leading byte in dicCommDef.
 * CheckAndResponse then validates the frame, StateShift moves commState and returns action flags,
 * and Response carries them out (ACK/NAK, resend, next frame, form updates). protocolTimer bounds
 * every wait, and after an acknowledged firmware update request reopenTimer reopens the port in
 * XMODEM mode, where StateShiftX and ResponseX send the firmware file in 128-byte CRC blocks. All
 * feedback goes through the FormMain given to SetFormReference, so it must be set before any
 * traffic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Timers;
using System.IO.Ports;
using System.IO;

namespace LoggerReferenceTool.SerialControl
{
    /// <summary>
    /// Only one exchange is in flight at a time: commState, commNext and lastSendData (or
    /// commStateX and lastSendDataX in XMODEM mode) describe the reply being waited for. They are
    /// changed both by the public Send methods and by the receive and timer callbacks.
    /// </summary>
    class SerialControllerLogger : SerialController
    {
        #region モード設定
        /// <summary>
        /// シリアル通信のモードを表すEnum型
        /// </summary>
        public enum enCommMode : int
        {
            /// <summary>
            /// Setting is the only mode whose sent and received frames are appended to the form's
            /// log; Update uses the same frame protocol without log entries.
            /// </summary>
            Setting = 0,
            Update = 1,
            /// <summary>
            /// Xmodem is set by reopenTimer_Elapsed just before reopening the port; IsXmodemMode
            /// then switches the baud rate, the timeout length, the receive path and the timeout
            /// handling.
            /// </summary>
            Xmodem = 2
        }
        /// <summary>
        /// シリアルポート名を格納する
        /// </summary>
        public string PortName { get; set; }
        /// <summary>
        /// ボーレートを格納する
        /// </summary>
        public int Baurate { get; set; }
        /// <summary>
        /// シリアル通信のモードを格納する
        /// </summary>
        public enCommMode CommMode { get; set; }
        /// <summary>
        /// SerialPortOpen, RecvFunction and protocolTimer_Elapsed read this to choose between the
        /// frame protocol and the XMODEM transfer.
        /// </summary>
        public bool IsXmodemMode { get { return CommMode == enCommMode.Xmodem; } }
        /// <summary>
        /// ファームウェアファイルのフルパスを格納する
        /// </summary>
        public string FirmwareFullPath { get; set; }
        #endregion

        #region シリアル通信メイン（設定、アップデート）
        /// <summary>
        /// シリアル通信のステータスを表すEnum型
        /// </summary>
        public enum enCommState : int
        {
            Disconnect = 0, // シリアル通信未実施
            Connect, // シリアル通信実施済み

            /// <summary>
            /// Every request and data-frame builder sets WaitAck1. A failed reply here earns
            /// exactly one resend (moving to WaitAck2), and a second failure in WaitAck2 drops the
            /// link to Disconnect.
            /// </summary>
            WaitAck1, // 設定Read or Write命令に対するAck返信
            WaitAck2, // 設定データに対するAck返信
            /// <summary>
            /// WaitData1 and WaitData2 follow the same two-strike pattern for frames the logger
            /// sends back: the first bad frame gets a NAK, the second disconnects.
            /// </summary>
            WaitData1, // 設定データに対するRead
            WaitData2, // 設定データに対するRead 1回目のRetry
        }
        /// <summary>
        /// timeout時間[ms] XMODEMモード
        /// </summary>
        private const int xmodem_timeout_interval = 60000;
        /// <summary>
        /// 再オープン待ち時間[ms] XMODEMモード
        /// </summary>
        private const int xmodem_reopen_interval = 3000;
        /// <summary>
        /// baudrate XMODEMモード
        /// </summary>
        private const int xmodem_baudrate = 115200;

        /// <summary>
        /// 受信データを格納するバッファ
        /// </summary>
        private List<byte> recvBuffer = new List<byte>();
        /// <summary>
        /// One-shot reply timeout, started after every frame that expects an answer and stopped
        /// when a complete frame arrives. Its interval is 1000 ms in setting mode and 60000 ms in
        /// XMODEM mode, set on each open.
        /// </summary>
        private Timer protocolTimer;
        /// <summary>
        /// One-shot 3000 ms poll used only after the logger acknowledges the firmware update
        /// request; the handler re-arms it until the port name is listed again.
        /// </summary>
        private Timer reopenTimer;

        /// <summary>
        /// Starts disconnected; only a received Req_Connect with a valid checksum moves it to
        /// Connect.
        /// </summary>
        private enCommState commState = enCommState.Disconnect;

        /// <summary>
        /// The frame type that follows the current step: a data frame to send after a write request
        /// is ACKed, or a data frame to wait for after a read request. It is copied from
        /// CommDef.NextDataType by the builders, advanced from Data_RFIDRecv1 to Data_RFIDRecv2 in
        /// StateShift, and cleared when a data exchange ends.
        /// </summary>
        private enDataType? commNext = null;
        /// <summary>
        /// Copy of the last frame sent that expects a reply, with its log text. SendDataRetry
        /// resends its bytes, and StateShift compares its dataType string to decide whether an ACK
        /// finishes a write or a firmware update request.
        /// </summary>
        private CommDataForLog lastSendData;

        /// <summary>
        /// データ種別を表すEnum型
        /// </summary>
        public enum enDataType : byte
        {
            /// <summary>
            /// Each value is the first byte of a frame. RecvFunction casts the leading received
            /// byte to this enum to find its CommDef, and StateShift tests the value's name for the
            /// text "Recv" to choose between waiting for data and sending data.
            /// </summary>
            Req_Connect = 0x01, // ロガーにコネクト要求
            Req_Disconnect = 0x02, // ロガーとの通信を切断
            
            /// <summary>
            /// The 0x2x types are data frames that arrive from the logger in answer to the matching
            /// read request.
            /// </summary>
            Data_ConfigRecv = 0x21, // ロガー開始パラメータをPCへ送信
            Data_FirmVerRecv = 0x22, // ロガーファームのバージョンをPCへ送信
            Data_BLERecv = 0x23, // ロガーBLE接続情報をPCへ送信
            Data_RFIDRecv1 = 0x24, // ロガーRFID接続情報をPCへ送信
            Data_RFIDRecv2 = 0x25, // ロガーRFID接続情報2をPCへ送信

            /// <summary>
            /// The 0x4x types are requests sent from here; each carries the payload size of the
            /// data frame that will follow it.
            /// </summary>
            Req_ConfigRead = 0x41, // 読み込み開始パラメータをロガーへ要求
            Req_ConfigWrite = 0x42, // 開始パラメータを書き込む

            Req_FirmVerRead = 0x43, // ロガーファームバージョンの読み出し要求
            Req_BLERead = 0x45, // ロガーBLE接続情報の読み込み
            Req_BLEWrite = 0x46, // ロガーBLE接続情報の書き込み
            Req_RFIDRead = 0x47, // ロガーRFID接続情報の読み出し
            Req_RFIDWrite = 0x48, // ロガーRFID接続情報の書き込み

            /// <summary>
            /// The 0x6x types are data frames sent from here after the logger has ACKed the
            /// matching write request.
            /// </summary>
            Data_ConfigSend = 0x61, // ロガー開始パラメータをデータ送信
            Data_BLESend = 0x63, // ロガーBLE接続情報をロガーへ送信
            Data_RFIDSend1 = 0x64, // ロガーRFID接続情報をロガーへ送信
            Data_RFIDSend2 = 0x65, // ロガーRFID接続情報2をロガーへ送信

            Req_FirmUpdate = 0x71, // ロガーファームウェアアップデート要求

            /// <summary>
            /// The four ACK/NAK types are single-byte frames with no size byte or checksum; the
            /// Recv pair is what arrives and the Send pair is what this class transmits.
            /// </summary>
            Ack_Recv = 0x80, // ACK受信
            Nack_Recv = 0x81, // NACK受信
            Ack_Send = 0xC0, // ACK送信
            Nack_Send = 0xC1, // NACK送信

            /// <summary>
            /// Unknown is never sent; it stands for a leading byte with no table entry and for a
            /// reply timeout.
            /// </summary>
            Unknown = 0xFF
        }
        /// <summary>
        /// Fallback definition for unmatched leading bytes and for timeouts. Its TotalLength is 1,
        /// so RecvFunction handles it as soon as one byte is queued, and CheckRecvData rejects it
        /// without computing a checksum.
        /// </summary>
        private CommDef unknown = new CommDef(enDataType.Unknown, "UNKNOWN", false, 0, null);

        /// <summary>
        /// Frame layout for each type. DataSize is both the number of payload bytes RecvFunction
        /// waits for and the size value written into requests; for example, Req_ConfigRead carries
        /// 60, the size of Data_ConfigRecv. DataTypeStr is shown in the log and is also what
        /// StateShift compares, so types sharing a string (DATA CONFIG, ACK, NAK) cannot be told
        /// apart there.
        /// </summary>
        private Dictionary<enDataType, CommDef> dicCommDef = new Dictionary<enDataType, CommDef>()
        {
            {enDataType.Req_Connect, new CommDef(enDataType.Req_Connect, "REQ CONNECTION", false, 0, null)},
            {enDataType.Req_Disconnect, new CommDef(enDataType.Req_Disconnect, "REQ DISCONNECT", false, 0, null)},

            {enDataType.Data_ConfigRecv, new CommDef(enDataType.Data_ConfigRecv, "DATA CONFIG", false, 60, null)},
            {enDataType.Data_FirmVerRecv, new CommDef(enDataType.Data_FirmVerRecv, "DATA FIRM_VER", false, 3, null)},
            {enDataType.Data_BLERecv, new CommDef(enDataType.Data_BLERecv, "DATA BLE", false, 8, null)},
            {enDataType.Data_RFIDRecv1, new CommDef(enDataType.Data_RFIDRecv1, "DATA RFID1", false, 25, enDataType.Data_RFIDRecv2)},
            {enDataType.Data_RFIDRecv2, new CommDef(enDataType.Data_RFIDRecv2, "DATA RFID2", false, 246, null)},

            {enDataType.Req_ConfigRead, new CommDef(enDataType.Req_ConfigRead, "REQ CONFIG_READ", false, 1, enDataType.Data_ConfigRecv)},
            {enDataType.Req_ConfigWrite, new CommDef(enDataType.Req_ConfigWrite, "REQ CONFIG_WRITE", false, 1, enDataType.Data_ConfigSend)},

            {enDataType.Req_FirmVerRead, new CommDef(enDataType.Req_FirmVerRead, "REQ FIRM_VER_READ", false, 1, enDataType.Data_FirmVerRecv)},
            {enDataType.Req_BLERead, new CommDef(enDataType.Req_BLERead, "REQ BLE_READ", false, 1, enDataType.Data_BLERecv)},
            {enDataType.Req_BLEWrite, new CommDef(enDataType.Req_BLEWrite, "REQ BLE_WRITE", false, 1, enDataType.Data_BLESend)},
            {enDataType.Req_RFIDRead, new CommDef(enDataType.Req_RFIDRead, "REQ RFID_READ", false, 1, enDataType.Data_RFIDRecv1)},
            {enDataType.Req_RFIDWrite, new CommDef(enDataType.Req_RFIDWrite, "REQ RFID_WRITE", false, 1, enDataType.Data_RFIDSend1)},

            {enDataType.Data_ConfigSend, new CommDef(enDataType.Data_ConfigSend, "DATA CONFIG", false, 60, null)},
            {enDataType.Data_BLESend, new CommDef(enDataType.Data_BLESend, "DATA BLE", false, 8, null)},
            {enDataType.Data_RFIDSend1, new CommDef(enDataType.Data_RFIDSend1, "DATA RFID1", false, 25, enDataType.Data_RFIDSend2)},
            {enDataType.Data_RFIDSend2, new CommDef(enDataType.Data_RFIDSend2, "DATA RFID2", false, 246, null)},

            {enDataType.Req_FirmUpdate, new CommDef(enDataType.Req_FirmUpdate, "REQ FIRM_UPDATE", false, 1, null)},

            {enDataType.Ack_Recv, new CommDef(enDataType.Ack_Recv, "ACK", true, 0, null)},
            {enDataType.Nack_Recv, new CommDef(enDataType.Nack_Recv, "NAK", true, 0, null)},
            {enDataType.Ack_Send, new CommDef(enDataType.Ack_Send, "ACK", true, 0, null)},
            {enDataType.Nack_Send, new CommDef(enDataType.Nack_Send, "NAK", true, 0, null)},

            {enDataType.Unknown, new CommDef(enDataType.Unknown, "UNKNOWN", false, 0, null)}
        };

        /// <summary>
        /// Immutable per-type descriptor; the dictionary creates one instance per type, and the
        /// unknown field holds a separate one.
        /// </summary>
        private class CommDef
        {
            /// <summary>
            /// データ種別のEnum
            /// </summary>
            public readonly enDataType DataType;
            /// <summary>
            /// データ種別のString
            /// </summary>
            public readonly string DataTypeStr;
            /// <summary>
            /// Ack/NackかどうかのBool [true:Ack/Nack, false:それ以外]
            /// </summary>
            public readonly bool IsAckNack;
            /// <summary>
            /// コマンドのペイロード部分のByte数
            /// </summary>
            public readonly byte DataSize;
            /// <summary>
            /// Din(data in: コマンドを受信したときの返信用データ)のEnum
            /// </summary>
            public readonly enDataType? NextDataType;
            /// <summary>
            /// CommDefクラスのコンストラクタ
            /// </summary>
            /// <param name="type">データ種別のEnum <see cref="enDataType"/></param>
            /// <param name="typeStr">データ種別のString[表示用]</param>
            /// <param name="ackNack">Ack/NackかどうかのBool [true:Ack/Nack, false:それ以外]</param>
            /// <param name="size">コマンドのペイロード部分のByte数</param>
            /// <param name="next">Din(data in: コマンドを受信したときの返信用データ)のEnum</param>
            public CommDef(enDataType type, string typeStr, bool ackNack, byte size, enDataType? next)
            {
                this.DataType = type;
                this.DataTypeStr = typeStr;
                this.IsAckNack = ackNack;
                this.DataSize = size;
                this.NextDataType = next;
            }
            /// <summary>
            /// コマンドのトータルByte数を返す
            /// Preample + PayloadSize + PayloadData + Checksum
            /// </summary>
            public int TotalLength 
            { 
                get
                {
                    // Framed types count the type byte, size byte, payload and checksum. For
                    // example, Data_ConfigRecv is 2 + 60 + 1 = 63 bytes, Data_RFIDRecv2 is 2 + 246
                    // + 1 = 249, and Req_Connect with no payload is 3.
                    if (!this.IsAckNack && this.DataType != enDataType.Unknown)
                    {
                        return 2 + this.DataSize + 1;
                    }
                    else
                    {
                        // ACK, NAK and Unknown are treated as one byte, so any single byte whose
                        // type has no size is handled immediately.
                        return 1;
                    }
                }
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialControllerLogger() : base(10000L)
        {
            // With AutoReset false, each Start arms exactly one timeout. The initial 1000 ms is
            // overwritten by SerialPortOpen on every open.
            protocolTimer = new Timer(1000);
            protocolTimer.AutoReset = false;
            protocolTimer.Elapsed += new ElapsedEventHandler(protocolTimer_Elapsed);
            // Also one-shot; reopenTimer_Elapsed restarts it itself while the port is absent.
            reopenTimer = new Timer(xmodem_reopen_interval);
            reopenTimer.AutoReset = false;
            reopenTimer.Elapsed += new ElapsedEventHandler(reopenTimer_Elapsed);
        }

        /// <summary>
        /// 応答タイムアウト処理
        /// </summary>
        private void protocolTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Takes the same lock as RecvFunction so a timeout cannot interleave with frame
            // handling. ReadAllQueue moves any partial bytes into recvBuffer so they appear in the
            // timeout log entry.
            lock (rcvByteQueue)
            {
                ReadAllQueue();
                if (!this.IsXmodemMode)
                {
                    // In the frame protocol a timeout is processed as an unknown frame marked as a
                    // timeout: it is logged as RecvTimeout, fails CheckRecvData, and takes
                    // StateShift's failure branch for the current state. For example, WaitAck1
                    // resends, WaitAck2 disconnects and WaitData1 sends a NAK.
                    this.CheckAndResponse(unknown, true);
                    return;
                }
                // In XMODEM mode a timeout skips the state machine: it sends CAN and reports the
                // update as failed unless commStateX already reached Finish.
                this.CheckAndResponseX(true);
            }
        }

        /// <summary>
        /// ファームウェアアップデート要求後のシリアルポート再オープン処理
        /// </summary>
        private void reopenTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Checks the system's current port names; while PortName is missing, the timer is
            // re-armed and checks again 3000 ms later.
            if (SerialPort.GetPortNames().Contains(this.PortName))
            {
                // The mode is switched before opening so the IsXmodemMode checks in SerialPortOpen
                // and RecvFunction take their XMODEM branches.
                this.CommMode = enCommMode.Xmodem;
                this.SerialOpen();
                // Restarting the watch through this class's SerialWatchStart discards stale port
                // input and queued bytes before polling resumes.
                this.SerialWatchStart();
                return;
            }
            reopenTimer.Start();
        }
        #endregion

        #region シリアル通信設定
        #endregion

        #region シリアル通信データ送信
        /// <summary>
        /// シリアル通信レスポンスアクションのフラグを表すEnum型
        /// </summary>
        [Flags]
        public enum enResponseAction : int
        {
            /// <summary>
            /// StateShift may combine several flags; Response checks them in a fixed order, so
            /// which flags are set matters, not the order in which they were added.
            /// </summary>
            Nothing = 0,
            AckSend = (1 << 0),
            NackSend = (1 << 1),
            /// <summary>
            /// CommNextSend sends commNext. After a read request, commNext is a *Recv type that has
            /// no builder, so nothing is transmitted and only the move to WaitData1 takes effect.
            /// </summary>
            CommNextSend = (1 << 2),
            RetrySend = (1 << 3),
            RecvSettingDisp = (1 << 4),
            UpdateConnectStatus = (1 << 5),
            InformDLResult = (1 << 6),
            CloseSerialPort = (1 << 7)
        }

        /// <summary>
        /// Each public Send method starts one exchange; starting another before the reply arrives
        /// overwrites commState, commNext and lastSendData.
        /// </summary>
        public void SendGeneralSettingRead()
        {
            this.SendData(enDataType.Req_ConfigRead);
        }
        public void SendFirmVersionRead()
        {
            this.SendData(enDataType.Req_FirmVerRead);
        }
        public void SendBLESettingRead()
        {
            this.SendData(enDataType.Req_BLERead);
        }
        /// <summary>
        /// The parameters are stored before the request goes out because the data-frame builder
        /// reads workLoggerParam only later, when the logger ACKs the request; replacing the field
        /// in between changes what is sent.
        /// </summary>
        public void SendGeneralSettingWrite(LOGGER_PARAMETERS param)
        {
            workLoggerParam = param;
            this.SendData(enDataType.Req_ConfigWrite);
        }
        /// <summary>
        /// Same two-step pattern as the general setting write: workBLEParam is read by
        /// CreateData_Data_BLESend after the request is ACKed.
        /// </summary>
        public void SendBLESettingWrite(BLE_PARAMETERS param)
        {
            workBLEParam = param;
            this.SendData(enDataType.Req_BLEWrite);
        }
        public void SendRFIDSettingRead()
        {
            this.SendData(enDataType.Req_RFIDRead);
        }
        /// <summary>
        /// RFID data goes out in two frames, both built from workRFIDParam: part 1 after the
        /// request's ACK and part 2 after part 1's ACK.
        /// </summary>
        public void SendRFIDSettingWrite(RFID_PARAMETERS param)
        {
            workRFIDParam = param;
            this.SendData(enDataType.Req_RFIDWrite);
        }
        /// <summary>
        /// The logger's ACK to this request stops the port watch and starts reopenTimer for the
        /// XMODEM transfer.
        /// </summary>
        public void SendFirmwareUpdate()
        {
            this.SendData(enDataType.Req_FirmUpdate);
        }

        /// <summary>
        /// データ種別に応じたコマンドを作成して送信する
        /// </summary>
        /// <param name="type"></param>
        private void SendData(enDataType type)
        {
            // The builders for requests and data frames also set commState to WaitAck1 and set
            // commNext, so calling a builder is what arms the state machine; the ACK/NAK lambdas
            // change no state.
            Dictionary<enDataType, Func<byte[]>> creators = new Dictionary<enDataType, Func<byte[]>>()
            {
                {enDataType.Req_ConfigRead, CreateData_Req_ConfigRead},
                {enDataType.Req_ConfigWrite, CreateData_Req_ConfigWrite},
                {enDataType.Req_FirmVerRead, CreateData_Req_FirmVerRead},
                {enDataType.Req_BLERead, CreateData_Req_BLERead},
                {enDataType.Req_BLEWrite, CreateData_Req_BLEWrite},
                {enDataType.Req_RFIDRead, CreateData_Req_RFIDRead},
                {enDataType.Req_RFIDWrite, CreateData_Req_RFIDWrite},
                {enDataType.Data_ConfigSend, CreateData_Data_ConfigSend},
                {enDataType.Data_BLESend, CreateData_Data_BLESend},
                {enDataType.Data_RFIDSend1, CreateData_Data_RFIDSend1},
                {enDataType.Data_RFIDSend2, CreateData_Data_RFIDSend2},
                {enDataType.Req_FirmUpdate, CreateData_Req_FirmUpdate},
                {enDataType.Ack_Send, () => new byte[] { (byte)enDataType.Ack_Send }},
                {enDataType.Nack_Send, () => new byte[] { (byte)enDataType.Nack_Send }}
            };

            // Types without a builder (the *Recv types reached through CommNextSend, for example)
            // return here without sending, logging or starting the timer.
            if (!creators.ContainsKey(type))
            {
                return;
            }

            // The builder's state changes happen before the frame is written, so any reply handled
            // afterwards is matched against WaitAck1 and the new commNext.
            byte[] dat = creators[type]();
            this.SendData(dat);

            // CommDataForLog is a struct (its fields are assigned on an unassigned local), so
            // storing sendLog in lastSendData keeps an independent copy.
            CommDataForLog sendLog;
            sendLog.datetime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            sendLog.dataType = dicCommDef[type].DataTypeStr;
            sendLog.direction = "Send";
            sendLog.dataArray = dat;
            if (CommMode == enCommMode.Setting)
            {
                this.AppendLog(sendLog);
            }

            // ACK and NAK expect no answer, so they neither arm the timer nor replace
            // lastSendData; a retry after a NAK sent here still resends the last request or data
            // frame.
            if (type != enDataType.Ack_Send && type != enDataType.Nack_Send)
            {
                protocolTimer.Start();
                lastSendData = sendLog;
            }
        }

        /// <summary>
        /// 前回送信データを再送する
        /// </summary>
        private void SendDataRetry()
        {
            // Resends the stored bytes without calling a builder, so commState and commNext stay
            // where StateShift left them; only the stored timestamp is refreshed for the log
            // entry.
            this.SendData(lastSendData.dataArray);
            lastSendData.datetime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            if (CommMode == enCommMode.Setting)
            {
                this.AppendLog(lastSendData);
            }
            protocolTimer.Start();
        }

        /// <summary>
        /// チェックサムを計算して末尾に付加する
        /// </summary>
        /// <param name="list"></param>
        private void ChecksumCalc(ref List<byte> list)
        {
            // Adds every byte modulo 256 and then takes the one's complement. For example, the
            // Req_ConfigRead bytes give 0x41 + 0x01 + 0x3C = 0x7E and a checksum of 0x81, so the
            // frame is 41 01 3C 81; ChecksumVerification repeats the sum over all but the last
            // received byte.
            byte sum = 0;
            foreach (byte x in list)
            {
                sum += x;
            }
            sum = (byte)~sum;
            list.Add(sum);
        }

        private byte[] CreateData_Req_ConfigRead()
        {
            // A request frame has a size byte of 1 and one payload byte holding the expected data
            // frame's DataSize, 4 bytes in total, which matches its own TotalLength.
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_ConfigRead, 1, dicCommDef[enDataType.Data_ConfigRecv].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_ConfigRead].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_ConfigWrite()
        {
            // A write request announces the size of the data frame that will be sent after its ACK
            // (60 here).
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_ConfigWrite, 1, dicCommDef[enDataType.Data_ConfigSend].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_ConfigWrite].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_FirmVerRead()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_FirmVerRead, 1, dicCommDef[enDataType.Data_FirmVerRecv].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_FirmVerRead].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_BLERead()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_BLERead, 1, dicCommDef[enDataType.Data_BLERecv].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_BLERead].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_BLEWrite()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_BLEWrite, 1, dicCommDef[enDataType.Data_BLESend].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_BLEWrite].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_RFIDRead()
        {
            // Only the first RFID part's size (25) is announced; part 2 is chained through
            // commNext once part 1 has been received.
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_RFIDRead, 1, dicCommDef[enDataType.Data_RFIDRecv1].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_RFIDRead].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_RFIDWrite()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_RFIDWrite, 1, dicCommDef[enDataType.Data_RFIDSend1].DataSize };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_RFIDWrite].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Data_ConfigSend()
        {
            // The size byte comes from the table, not from the length of the converted parameters,
            // so the two must agree for the logger's frame to line up.
            List<byte> dat = new List<byte>() { (byte)enDataType.Data_ConfigSend, dicCommDef[enDataType.Data_ConfigSend].DataSize };
            dat.AddRange(workLoggerParam.ConvertByteArray());
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Data_ConfigSend].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Data_BLESend()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Data_BLESend, dicCommDef[enDataType.Data_BLESend].DataSize };
            dat.AddRange(workBLEParam.ConvertByteArray());
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Data_BLESend].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Data_RFIDSend1()
        {
            // Part 1 takes exactly the first 25 bytes of the converted RFID parameters; Array.Copy
            // throws if the converted array is shorter than 25.
            byte[] payload = new byte[25];
            Array.Copy(workRFIDParam.ConvertByteArray(), 0, payload, 0, 25);
            List<byte> dat = new List<byte>() { (byte)enDataType.Data_RFIDSend1, dicCommDef[enDataType.Data_RFIDSend1].DataSize };
            dat.AddRange(payload);
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Data_RFIDSend1].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Data_RFIDSend2()
        {
            List<byte> dat = new List<byte>() { (byte)enDataType.Data_RFIDSend2, dicCommDef[enDataType.Data_RFIDSend2].DataSize };
            // Part 2 carries the QRCode bytes with the table's size byte of 246.
            dat.AddRange(workRFIDParam.QRCode);
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Data_RFIDSend2].NextDataType;
            return dat.ToArray();
        }
        private byte[] CreateData_Req_FirmUpdate()
        {
            // Carries a single zero payload byte. Because its NextDataType is null, its ACK leaves
            // commState at Connect and StateShift asks for CloseSerialPort.
            List<byte> dat = new List<byte>() { (byte)enDataType.Req_FirmUpdate, dicCommDef[enDataType.Req_FirmUpdate].DataSize, 0 };
            ChecksumCalc(ref dat);
            commState = enCommState.WaitAck1;
            commNext = dicCommDef[enDataType.Req_FirmUpdate].NextDataType;
            return dat.ToArray();
        }
        #endregion

        #region シリアル通信データ受信
        /// <summary>
        /// 受信データが有効化かチェックする
        /// </summary>
        /// <param name="def"></param>
        /// <returns></returns>
        private bool CheckRecvData(CommDef def)
        {
            // ACK and NAK frames have no checksum, so they are accepted by type alone; Unknown is
            // always rejected, so ChecksumVerification is never run on the possibly empty buffer
            // left by a timeout.
            if (def.DataType != enDataType.Unknown && (def.IsAckNack || ChecksumVerification()))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// State遷移処理
        /// </summary>
        /// <param name="def"></param>
        /// <param name="checksum"></param>
        /// <returns></returns>
        private enResponseAction StateShift(CommDef def, bool checksum)
        {
            // Decides the actions and updates commState and commNext; all sending and form calls
            // happen afterwards in Response.
            enResponseAction action = enResponseAction.Nothing;

            // Connect and disconnect requests are handled before the state switch, so they are
            // accepted and ACKed in any state. UpdateConnectStatus is raised only when the
            // connection state actually changes, so a repeated connect is just ACKed again.
            if (def.DataType == enDataType.Req_Connect && checksum == true)
            {
                if (commState == enCommState.Disconnect)
                {
                    commState = enCommState.Connect;
                    action |= enResponseAction.UpdateConnectStatus;
                }
                action |= enResponseAction.AckSend;
            }
            else if (def.DataType == enDataType.Req_Disconnect && checksum == true)
            {
                if (commState != enCommState.Disconnect)
                {
                    commState = enCommState.Disconnect;
                    action |= enResponseAction.UpdateConnectStatus;
                }
                action |= enResponseAction.AckSend;
            }
            else
            {
                switch (commState)
                {
                    #region Disconnect
                    // With no reply expected, every other frame is answered with a NAK and the
                    // state is left unchanged.
                    case enCommState.Disconnect:
                    {
                        action |= enResponseAction.NackSend;
                        break;
                    }
                    #endregion
                    #region Connect
                    case enCommState.Connect:
                    {
                        action |= enResponseAction.NackSend;
                        break;
                    }
                    #endregion
                    #region WaitAck1
                    case enCommState.WaitAck1:
                    {
                        // An ACK always passes CheckRecvData, so in practice this tests only for
                        // Ack_Recv; a NAK, any other frame or a timeout goes to the retry branch.
                        if (def.DataType == enDataType.Ack_Recv && checksum == true)
                        {
                            // No follow-up means the exchange is finished. This happens after
                            // Data_ConfigSend, Data_BLESend, Data_RFIDSend2 or Req_FirmUpdate is
                            // ACKed.
                            if (!commNext.HasValue)
                            {
                                commState = enCommState.Connect;
                            }
                            else if (commNext.ToString().Contains("Recv"))
                            {
                                commState = enCommState.WaitData1;
                                action |= enResponseAction.CommNextSend;
                            }
                            else
                            {
                                commState = enCommState.Connect;
                                action |= enResponseAction.CommNextSend;
                            }

                            // lastSendData is still the frame being ACKed here, because
                            // CommNextSend runs later in Response. An ACK of the last frame of a
                            // write reports success, while Data_RFIDSend1 is not listed, so part 1
                            // reports nothing.
                            if ((lastSendData.dataType == dicCommDef[enDataType.Data_ConfigSend].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_BLESend].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_RFIDSend2].DataTypeStr))
                            {
                                action |= enResponseAction.InformDLResult;
                            }
                            else if (lastSendData.dataType == dicCommDef[enDataType.Req_FirmUpdate].DataTypeStr)
                            {
                                action |= enResponseAction.CloseSerialPort;
                            }
                        }
                        else
                        {
                            // First failure: move to WaitAck2 and resend lastSendData, which
                            // re-arms the timer.
                            commState = enCommState.WaitAck2;
                            action |= enResponseAction.RetrySend;
                        }
                        break;
                    }
                    #endregion
                    #region WaitAck2
                    case enCommState.WaitAck2:
                    {
                        // Same success path as WaitAck1, so a resend that is then ACKed continues
                        // the exchange normally.
                        if (def.DataType == enDataType.Ack_Recv && checksum == true)
                        {
                            if (!commNext.HasValue)
                            {
                                commState = enCommState.Connect;
                            }
                            else if (commNext.ToString().Contains("Recv"))
                            {
                                commState = enCommState.WaitData1;
                                action |= enResponseAction.CommNextSend;
                            }
                            else
                            {
                                commState = enCommState.Connect;
                                action |= enResponseAction.CommNextSend;
                            }

                            if ((lastSendData.dataType == dicCommDef[enDataType.Data_ConfigSend].DataTypeStr) 
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_BLESend].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_RFIDSend2].DataTypeStr))
                            {
                                action |= enResponseAction.InformDLResult;
                            }
                            else if (lastSendData.dataType == dicCommDef[enDataType.Req_FirmUpdate].DataTypeStr)
                            {
                                action |= enResponseAction.CloseSerialPort;
                            }
                        }
                        else
                        {
                            // Second failure: disconnect and refresh the connection display. For
                            // write exchanges the result is reported too, and Response computes it
                            // as false, because an ACK would have taken the success branch.
                            commState = enCommState.Disconnect;
                            action |= enResponseAction.UpdateConnectStatus;
                            if ((lastSendData.dataType == dicCommDef[enDataType.Req_ConfigWrite].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Req_BLEWrite].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_ConfigSend].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_BLESend].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_RFIDSend1].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Data_RFIDSend2].DataTypeStr)
                                || (lastSendData.dataType == dicCommDef[enDataType.Req_RFIDWrite].DataTypeStr))
                            {
                                action |= enResponseAction.InformDLResult;
                            }
                        }
                        break;
                    }
                    #endregion
                    #region WaitData1
                    case enCommState.WaitData1:
                    {
                        // Only the exact frame type held in commNext with a valid checksum counts;
                        // any other type, a bad checksum or a timeout is a failure.
                        if (def.DataType == commNext && checksum == true)
                        {
                            // RFID data arrives in two frames: after part 1 the state stays
                            // WaitData1 and waits for part 2. Each part is ACKed and parsed.
                            if (commNext == enDataType.Data_RFIDRecv1)
                            {
                                commState = enCommState.WaitData1;
                                commNext = enDataType.Data_RFIDRecv2;
                            }
                            else
                            {
                                commState = enCommState.Connect;
                                commNext = null;
                            }
                            action |= enResponseAction.AckSend;
                            action |= enResponseAction.RecvSettingDisp;
                        }
                        else
                        {
                            // First bad data frame: send a NAK and move to WaitData2. The NAK does
                            // not re-arm protocolTimer, so the next step comes from the logger's
                            // next frame.
                            commState = enCommState.WaitData2;
                            action |= enResponseAction.NackSend;
                        }
                            break;

                    }
                    #endregion
                    #region WaitData2
                    case enCommState.WaitData2:
                    {
                        // A good frame after the NAK returns to the normal flow, including the
                        // RFID part 1 to part 2 chain.
                        if (def.DataType == commNext && checksum == true)
                        {
                            if (commNext == enDataType.Data_RFIDRecv1)
                            {
                                commState = enCommState.WaitData1;
                                commNext = enDataType.Data_RFIDRecv2;
                            }
                            else
                            {
                                commState = enCommState.Connect;
                                commNext = null;
                            }

                            action |= enResponseAction.AckSend;
                            action |= enResponseAction.RecvSettingDisp;
                        }
                        else
                        {
                            // Second bad data frame: NAK, disconnect and refresh the connection
                            // display.
                            commState = enCommState.Disconnect;
                            action |= enResponseAction.NackSend;
                            action |= enResponseAction.UpdateConnectStatus;
                        }
                        break;
                    }
                    #endregion
                    default:
                    {
                        action |= enResponseAction.NackSend;
                        break;
                    }
                }
            }

            return action;
        }

        /// <summary>
        /// State遷移後の処理
        /// </summary>
        /// <param name="def"></param>
        /// <param name="action"></param>
        private void Response(CommDef def, enResponseAction action)
        {
            // The flags are acted on in this order: resend, ACK, parse received data, NAK, next
            // frame, connection display, write result, and then closing for the firmware update.
            if (action.HasFlag(enResponseAction.RetrySend))
            {
                this.SendDataRetry();
            }
            // The ACK goes out before the payload is parsed and shown, so a parse failure does not
            // change what the logger was told.
            if (action.HasFlag(enResponseAction.AckSend))
            {
                this.SendData(enDataType.Ack_Send);
            }
            if (action.HasFlag(enResponseAction.RecvSettingDisp))
            {
                // The received frame's type picks the parser; every parser reads its payload from
                // recvBuffer.
                if (def.DataType == enDataType.Data_ConfigRecv)
                {
                    this.RecvGeneralSetting();
                }
                else if (def.DataType == enDataType.Data_FirmVerRecv)
                {
                    this.RecvFirmVersion();
                }
                else if (def.DataType == enDataType.Data_BLERecv)
                {
                    this.RecvBLESetting();
                }
                else if (def.DataType == enDataType.Data_RFIDRecv1)
                {
                    this.RecvRFIDSetting1();
                }
                else if (def.DataType == enDataType.Data_RFIDRecv2)
                {
                    this.RecvRFIDSetting2();
                }
            }
            if (action.HasFlag(enResponseAction.NackSend))
            {
                this.SendData(enDataType.Nack_Send);
            }
            // CommNextSend is set only on paths where commNext has a value, so Value does not
            // throw here. For *Recv types SendData returns without sending.
            if (action.HasFlag(enResponseAction.CommNextSend))
            {
                this.SendData(commNext.Value);
            }
            if (action.HasFlag(enResponseAction.UpdateConnectStatus))
            {
                this.UpdateConnectStatus();
            }
            if (action.HasFlag(enResponseAction.InformDLResult))
            {
                // The result is true only when the triggering frame was an ACK; failure branches
                // reach here with a NAK, another frame or the unknown definition.
                bool result = (def.DataType == enDataType.Ack_Recv);
                this.InformDLResult(result);
            }
            if (action.HasFlag(enResponseAction.CloseSerialPort))
            {
                // Stops polling and waits for the port to reappear; the port itself is not closed
                // here.
                this.SerialWatchStop();
                this.reopenTimer.Start();
            }

        }

        /// <summary>
        /// シリアル通信受信データ確認
        /// </summary>
        private void CheckAndResponse(CommDef def, bool isTimeout = false)
        {
            // The log entry holds the whole recvBuffer under the frame's table name; on a timeout
            // the name is UNKNOWN and the direction is RecvTimeout.
            CommDataForLog commLog;
            commLog.datetime = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            commLog.dataArray = recvBuffer.ToArray();
            commLog.dataType = def.DataTypeStr;
            commLog.direction = isTimeout ? "RecvTimeout" : "Recv";
            if (CommMode == enCommMode.Setting)
            {
                this.AppendLog(commLog);
            }

            // Validation, state change and actions must run in this order, because Response acts
            // on the flags and state that StateShift has just produced.
            bool isOk = this.CheckRecvData(def);

            enResponseAction action = this.StateShift(def, isOk);

            this.Response(def, action);
        }

        /// <summary>
        /// 受信したロガー開始パラメータを反映する
        /// </summary>
        public void RecvGeneralSetting()
        {
            // Drops the type and size bytes at the front and the checksum at the end. For a
            // 63-byte config frame that is bytes 2 to 61, 60 bytes. recvBuffer holds everything
            // drained from the queue, so the range covers all bytes between the header and the
            // last byte.
            byte[] payload = recvBuffer.GetRange(2, recvBuffer.Count - 3).ToArray();
            workLoggerParam.ParseByteArray(payload);
            this.UpdateSetting(workLoggerParam);
        }
        /// <summary>
        /// 受信したファームウェアバージョンを反映する
        /// </summary>
        public void RecvFirmVersion()
        {
            // Same slicing as the other parsers: for the 6-byte version frame, the 3 payload bytes
            // at indices 2 to 4.
            byte[] payload = recvBuffer.GetRange(2, recvBuffer.Count - 3).ToArray();
            workFirmVer.ParseByteArray(payload);
            this.UpdateSetting(workFirmVer);
        }
        /// <summary>
        /// 受信したBLE接続情報を反映する
        /// </summary>
        public void RecvBLESetting()
        {
            // For the 11-byte BLE frame, the payload is the 8 bytes at indices 2 to 9.
            byte[] payload = recvBuffer.GetRange(2, recvBuffer.Count - 3).ToArray();
            workBLEParam.ParseByteArray(payload);
            this.UpdateSetting(workBLEParam);
        }
        /// <summary>
        /// 受信したRFID接続情報1を格納する
        /// </summary>
        public void RecvRFIDSetting1()
        {
            // Part 1 is only stored in workRFIDParam; the form is updated once part 2 has been
            // parsed.
            byte[] payload = recvBuffer.GetRange(2, recvBuffer.Count - 3).ToArray();
            workRFIDParam.ParseByteArray1(payload);
        }
        /// <summary>
        /// 受信したRFID接続情報2を格納し反映する
        /// </summary>
        public void RecvRFIDSetting2()
        {
            try
            {
                // Errors while slicing or parsing part 2 are caught and written to the console;
                // the ACK has already been sent by then.
                byte[] payload = recvBuffer.GetRange(2, recvBuffer.Count - 3).ToArray();
                workRFIDParam.ParseByteArray2(payload);
                this.UpdateSetting(workRFIDParam);
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
            }
        }
        #endregion

        #region シリアル通信制御
        #region Buffer        
        /// <summary>
        /// 画面の参照
        /// </summary>
        private FormMain form;

        /// <summary>
        /// 画面の参照を設定する
        /// </summary>
        /// <param name="fm"></param>
        public void SetFormReference(FormMain fm)
        {
            // Must be called before any send or receive, because every form helper below
            // dereferences form.
            form = fm;
        }
        /// <summary>
        /// スレッドからアプリケーションのリストデータを更新する
        /// </summary>
        /// <param name="disp"></param>
        private void AppendLog(CommDataForLog disp)
        {
            // Invoke waits until the form's thread has run the delegate; on the receive path this
            // happens while RecvFunction holds the rcvByteQueue lock.
            form.Invoke(form.DelegateLogDisp, disp);
        }
        /// <summary>
        /// スレッドから受信した設定を画面に反映する
        /// </summary>
        /// <param name="param"></param>
        private void UpdateSetting(object param)
        {
            // The received parameter object is passed as object; the form's delegate decides how
            // to show it.
            form.Invoke(form.DelegateUpdateSetting, param);
        }
        /// <summary>
        /// スレッドからコネクト・ディスコネクトのボタン状態を更新する
        /// </summary>
        private void UpdateConnectStatus()
        {
            // Any state other than Disconnect, including the waiting states, counts as connected.
            bool isConnect = (commState == enCommState.Disconnect) ? false : true;
            form.Invoke(form.DelegateUpdateConnectStatus, isConnect);
        }
        /// <summary>
        /// スレッドからXmodem応答ステータスを更新する
        /// </summary>
        private void UpdateXmodemStatus()
        {
            // Called before SendDataX increments blockNumber, so it shows the field's value before
            // the next block is read.
            form.Invoke(form.DelegateUpdateXmodemStatus, blockNumber);
        }
        /// <summary>
        /// スレッドからロガー設定の書き込み結果を通知する
        /// </summary>
        /// <param name="result"></param>
        private void InformDLResult(bool result)
        {
            // Reports the outcome of a write exchange, decided in Response from whether the last
            // frame was an ACK.
            form.Invoke(form.DelegateInformDLResult, result);
        }
        /// <summary>
        /// スレッドからファームウェアアップデートの結果を通知する
        /// </summary>
        /// <param name="result"></param>
        private void InformUpdateResult(bool result)
        {
            // BeginInvoke queues the update result and returns without waiting, unlike the other
            // helpers.
            form.BeginInvoke(form.DelegateInformUpdateResult, result);
        }
        #endregion

        /// <summary>
        /// シリアルポートオープン [Override 自身に戻ってこない]
        /// </summary>
        /// <returns></returns>
        protected override bool SerialPortOpen()
        {
            // An already open port returns at once, so its settings and the timer interval are not
            // changed and no XMODEM wait is armed.
            if (_serialPort.IsOpen)
                return true;

            _serialPort.PortName = this.PortName;
            // XMODEM always uses 115200 baud, and the other modes use Baurate; framing is 8 data
            // bits, no parity, one stop bit.
            _serialPort.BaudRate = this.IsXmodemMode ? xmodem_baudrate : this.Baurate;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            // ReadTimeout is in milliseconds, so reusing retryMax gives 10 ms.
            _serialPort.ReadTimeout = retryMax;
            _serialPort.WriteTimeout = 1000;
            // The timeout length is chosen on each open, so a mode change takes effect only when
            // the port is reopened.
            protocolTimer.Interval = this.IsXmodemMode ? xmodem_timeout_interval : 1000;

            try
            {
                _serialPort.Open();
                // Discards whatever the driver had buffered before the open completed.
                _serialPort.ReadExisting();
                if (this.IsXmodemMode)
                {
                    // Each transfer starts by waiting for 'C', also after an earlier one finished.
                    commStateX = enCommStateX.WaitC;
                    // Armed so that if no 'C' arrives within 60 s, the timeout cancels the
                    // transfer and reports failure.
                    protocolTimer.Start();
                }
            }
            catch (System.InvalidOperationException)
            {
                // Three kinds of open failure are rethrown as plain exceptions with fixed
                // messages; any other exception is swallowed, and the return value then comes from
                // IsOpen.
                throw new Exception("open err:InvalidOperationException");
            }
            catch (System.UnauthorizedAccessException)
            {
                throw new Exception("open err:UnauthorizedAccessException");
            }
            catch (System.IO.IOException)
            {
                throw new Exception("open err:IOException");
            }
            catch
            {
                
            }

            return _serialPort.IsOpen;
        }
        /// <summary>
        /// シリアルポートからのデータ送信（残データがなくなるまでリトライする）[Override 自身に戻ってこない]
        /// </summary>
        /// <param name="dat">送信データ</param>
        protected override void SendData(byte[] dat)
        {
            bool retryFlag = false;
            int sendCount = 0;

            // The send is repeated until base.SendData completes without throwing, at most
            // retryMax times; a port whose every write fails then leaves the reply to time out.
            do 
            {
                retryFlag = false;
                try
                {
                    base.SendData(dat);
                }
                catch (Exception)
                {
                    // The exception is discarded; after the last attempt nothing tells the caller
                    // the frame was not written.
                    retryFlag = true;
                }
            } while (retryFlag && ++sendCount < retryMax);
        }

        /// <summary>
        /// Passes straight through to the base implementation with no extra handling.
        /// </summary>
        protected override int RecvData(byte[] dat)
        {
            return base.RecvData(dat);
        }
        
        /// <summary>
        /// シリアル通信のポーリング処理の開始
        /// </summary>
        public void SerialWatchStart()
        {
            // Clears both the port's input and the queue so stale bytes are not parsed as the
            // first frame.
            this._serialPort.ReadExisting();
            this.rcvByteQueue.Clear();
            base.SerialWatchStart();
        }
        /// <summary>
        /// Closes the port object only; the watch and both timers are left as they are.
        /// </summary>
        public void CloseSerialPort()
        {
            this._serialPort.Close();
        }

        /// <summary>
        /// Each call inspects the queue under its lock and returns without consuming anything until
        /// a whole frame, or in XMODEM mode a whole reply, is present; all exceptions are
        /// swallowed.
        /// </summary>
        protected override void RecvFunction()
        {
            try
            {
                byte leadingByte;

                lock (rcvByteQueue)
                {
                    if (rcvByteQueue.Count == 0) return;
                    if (!this.IsXmodemMode)
                    {
                        leadingByte = rcvByteQueue.Peek();

                        //===================================================================
                        // 分割受信の確認
                        //===================================================================
                        CommDef frameDef = null;
                        // A leading byte with no entry leaves frameDef null. It is then handled as
                        // a one-byte unknown frame and NACKed.
                        dicCommDef.TryGetValue((enDataType)leadingByte, out frameDef);
                        frameDef = frameDef ?? unknown;
                        // The code waits for the full length of the frame type. For example, a
                        // leading 0x21 waits for 63 queued bytes. A partial frame stays queued
                        // until more bytes arrive or protocolTimer fires.
                        if (rcvByteQueue.Count < frameDef.TotalLength)
                            return;

                        // The timer is stopped before processing so it cannot fire for a reply
                        // being handled. ReadAllQueue then drains the entire queue, not just
                        // TotalLength bytes.
                        protocolTimer.Stop();
                        ReadAllQueue();

                        this.CheckAndResponse(frameDef);
                    }
                    else
                    {
                        leadingByte = rcvByteQueue.Peek();
                        // XMODEM replies are handled byte by byte except the Error sequence: when
                        // its first byte is at the head, the code waits until as many bytes as
                        // Error holds are queued. Any other leading byte is processed at once.
                        if (leadingByte == Error.First() && rcvByteQueue.Count < Error.Length)
                        {
                            return;
                        }
                        
                        //===================================================================
                        // 分割受信の確認
                        //===================================================================
                        protocolTimer.Stop();
                        ReadAllQueue();

                        this.CheckAndResponseX(false);
                    }
                }
            }
            catch
            {
                 
            }
        }
        

        /// <summary>
        /// Replaces recvBuffer with every queued byte in arrival order; callers hold the
        /// rcvByteQueue lock while it runs.
        /// </summary>
        private void ReadAllQueue()
        {
            recvBuffer.Clear();
            while(rcvByteQueue.Count > 0)
            {
                recvBuffer.Add(rcvByteQueue.Dequeue());
            }
        }
        /// <summary>
        /// チェックサムの確認
        /// </summary>
        /// <returns></returns>
        private bool ChecksumVerification()
        {
            // Sums all bytes except the last, takes the complement and compares it with the last
            // byte. Last throws on an empty buffer, and CheckRecvData reaches this only for known
            // framed types, which arrive through RecvFunction with a non-empty queue.
            byte sum = 0;
            for (int i = 0; i < recvBuffer.Count - 1; i++)
            {
                sum += recvBuffer[i];
            }
            sum = (byte)~sum;
            if (sum != recvBuffer.Last())
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// ロガー開始パラメータ
        /// </summary>
        public LOGGER_PARAMETERS workLoggerParam;
        /// <summary>
        /// ロガーファームウェアバージョン
        /// </summary>
        public FIRM_VERSION workFirmVer;
        /// <summary>
        /// ロガーBLE接続情報
        /// </summary>
        public BLE_PARAMETERS workBLEParam;
        /// <summary>
        /// ロガーRFID接続情報
        /// </summary>
        public RFID_PARAMETERS workRFIDParam = new RFID_PARAMETERS();
        #endregion

        #region Xmodem制御
        #region Private Property
        /// <summary>
        /// ファームウェアファイルのストリーム
        /// </summary>
        private FileStream firmwareStream;

        /// <summary>
        /// ブロック番号
        /// </summary>
        private byte blockNumber;
        #endregion      

        #region シリアル通信応答
        /// <summary>
        /// シリアル通信のステータスを表すEnum型
        /// </summary>
        public enum enCommStateX : int
        {
            /// <summary>
            /// WaitC waits for the receiver's 'C' after opening, WaitAck follows each block or EOT
            /// sent, and Finish is reached when a lone EOT is ACKed; only Finish counts as success.
            /// </summary>
            WaitC = 0,
            WaitAck,
            Finish
        }
        /// <summary>
        /// シリアル通信レスポンスアクションのフラグを表すEnum型
        /// </summary>
        [Flags]
        public enum enResponseActionX : int
        {
            /// <summary>
            /// StateShiftX may combine these flags, and ResponseX can add CancelSend and
            /// InformUpdateResult while it runs.
            /// </summary>
            Nothing = 0,
            BlockSend = (1 << 0),
            RetrySend = (1 << 1),
            CancelSend = (1 << 2),
            InformUpdateResult = (1 << 3)
        }
        #endregion

        /// <summary>
        /// Compared with the whole recvBuffer in StateShiftX; its first byte and its length of 5
        /// also decide how long RecvFunction waits.
        /// </summary>
        private readonly byte[] Error = { 0x45, 0x72, 0x72, 0x6F, 0x72 };

        /// <summary>
        /// Reset to WaitC on each XMODEM open, so every transfer begins by waiting for 'C'.
        /// </summary>
        private enCommStateX commStateX;
        /// <summary>
        /// 前回送信したXmodemデータ
        /// </summary>
        private byte[] lastSendDataX;
        /// <summary>
        /// リトライ回数
        /// </summary>
        private int retryCount = 0;
        /// <summary>
        /// Every block carries exactly this many data bytes, with short reads padded, so each block
        /// frame is 3 + 128 + 2 = 133 bytes.
        /// </summary>
        private const int block_data_size = 128;
        /// <summary>
        /// リトライ打ち切り回数
        /// </summary>
        private const int retryMax = 10;
        #region Define XModem Protocol
        /// <summary>
        /// XMODEM control bytes; the receiver's 'C' in place of NAK selects the CRC-16 block format
        /// built by CreateData_XmodemBlock.
        /// </summary>
        private const byte SOH = 0x01; // 開始[ヘッダ]
        private const byte EOT = 0x04; // 終了[エンド]
        private const byte ACK = 0x06; // 正常応答
        private const byte NAK = 0x15; // 異常応答
        private const byte CAN = 0x18; // 中止[キャンセル]
        private const byte EOF = 0x1A; // [ファイルエンド]
        private const byte C = 0x43; // 文字'C': 転送の準備ができた時に応答
        #endregion
        #region シリアル通信応答

        /// <summary>
        /// シリアル通信受信データ確認
        /// </summary>
        private void CheckAndResponseX(bool isTimeout = false)
        {
            // A timeout cancels and reports without looking at recvBuffer; any received reply goes
            // through the state machine.
            enResponseActionX action = isTimeout ? (enResponseActionX.CancelSend | enResponseActionX.InformUpdateResult) : StateShiftX();

            this.ResponseX(action);
        }
        /// <summary>
        /// StateShift:Xmodem
        /// </summary>
        /// <returns></returns>
        private enResponseActionX StateShiftX()
        {
            enResponseActionX action = enResponseActionX.Nothing;

            // An Error reply or a leading CAN ends the transfer at once without sending CAN back;
            // the result is false because commStateX is not Finish.
            if ((recvBuffer.SequenceEqual<byte>(this.Error)) || recvBuffer[0] == CAN)
            {
                action |= enResponseActionX.InformUpdateResult;
                return action;
            }

            switch (commStateX)
            {
                #region WaitC
                case enCommStateX.WaitC:
                {
                    // Only the first received byte is examined; anything after it in recvBuffer is
                    // ignored.
                    if (recvBuffer[0] == C)
                    {
                        // The first 'C' triggers block 1: ResponseX opens the file and sends its
                        // first 128 bytes.
                        commStateX = enCommStateX.WaitAck;
                        action |= enResponseActionX.BlockSend;
                    }
                    else
                    {
                        action |= enResponseActionX.CancelSend;
                        action |= enResponseActionX.InformUpdateResult;
                    }
                    break;
                }
                #endregion
                #region WaitAck
                case enCommStateX.WaitAck:
                {
                    if(recvBuffer[0] == ACK)
                    {
                        // An ACK of a lone EOT ends the transfer successfully. An ACK of a data
                        // block sends the next block, or EOT once the file is exhausted.
                        if(lastSendDataX[0] == EOT && lastSendDataX.Length == 1)
                        {
                            commStateX = enCommStateX.Finish;
                            action |= enResponseActionX.InformUpdateResult;
                        }
                        else
                        {
                            action |= enResponseActionX.BlockSend;
                        }
                    }
                    else if(recvBuffer[0] == C || recvBuffer[0] == NAK)
                    {
                        // A 'C' or NAK while waiting for an ACK resends the previous frame
                        // unchanged, limited by retryCount in ResponseX.
                        action |= enResponseActionX.RetrySend;
                    }
                    else
                    {
                        action |= enResponseActionX.CancelSend;
                        action |= enResponseActionX.InformUpdateResult;
                    }                    
                    break;
                }
                #endregion
                default:
                {
                    // Once Finish is reached, any further reply just repeats the report and stops
                    // the watch.
                    action |= enResponseActionX.InformUpdateResult;
                    break;
                }
            }

            return action;
        }
        /// <summary>
        /// Response Process:Xmodem
        /// </summary>
        /// <param name="action"></param>
        private void ResponseX(enResponseActionX action)
        {
            if (action.HasFlag(enResponseActionX.BlockSend))
            {
                // The displayed block number is updated before the next block is read.
                this.UpdateXmodemStatus();
                bool ret = SendDataX();
                // Each new block resets the count to 1. Because retries run only while the count
                // is below retryMax, each block gets 9 resends, and the 10th failure cancels.
                retryCount = 1;
                if (ret == false)
                {
                    // A failed file read ends the transfer; the result is false because commStateX
                    // is still WaitAck.
                    action |= enResponseActionX.InformUpdateResult;
                }
            }
            if (action.HasFlag(enResponseActionX.RetrySend))
            {
                if (retryCount < retryMax)
                {
                    this.SendDataRetryX();
                    ++this.retryCount;
                }
                else
                {
                    action |= enResponseActionX.CancelSend;
                    action |= enResponseActionX.InformUpdateResult;
                }
            }
            // Runs for a timeout, an unexpected reply or exhausted retries, but not for an Error
            // or CAN reply from the receiver.
            if (action.HasFlag(enResponseActionX.CancelSend))
            {
                this.SendDataCancelX();
            }
            if (action.HasFlag(enResponseActionX.InformUpdateResult))
            {
                // Success is decided only by commStateX. The file is closed and polling stopped
                // before the form is told, and the port itself stays open.
                bool result = (commStateX == enCommStateX.Finish);
                this.CloseFirmwareFile();
                this.SerialWatchStop();
                this.InformUpdateResult(result);
            }
        }
        #endregion
       
        #region シリアル通信データ受信
        /// <summary>
        /// ファームウェアファイルを1ブロックずつ取得する
        /// </summary>
        /// <returns></returns>
        private bool ReadFirmwareFile(out byte[] array, out int length)
        {
            // Opens the firmware file on the first call with FileShare.None, so other writers and
            // readers are locked out during the transfer. Later calls read on from where the
            // previous call stopped.
            bool ret = false;
            array = null;
            length = 0;
            try
            {
                if (firmwareStream == null)
                {
                    firmwareStream = new FileStream(this.FirmwareFullPath, FileMode.Open, FileAccess.Read, FileShare.None);
                    // Starts at 0 so the first block sent is numbered 1; as a byte it wraps from
                    // 255 to 0, like XMODEM's one-byte block number.
                    blockNumber = 0;
                }
                array = new byte[block_data_size];
                length = firmwareStream.Read(array, 0, block_data_size);
                ++blockNumber;
                // A read of 0 bytes means the file is exhausted: the stream is released and
                // nulled, SendDataX sends EOT, and a later call would reopen the file from the
                // start.
                if (length == 0)
                {
                    firmwareStream.Dispose();
                    firmwareStream = null;
                }

                ret = true;
            }
            catch
            {
                // Any open or read error (for example, a missing path) disposes the stream and
                // returns false, which ResponseX reports as a failed update.
                if (firmwareStream != null)
                {
                    firmwareStream.Dispose();
                }
                ret = false;
            }

            return ret;
        }
        /// <summary>
        /// Called at every end of a transfer; repeated calls do nothing once the stream is null,
        /// and errors are ignored.
        /// </summary>
        private void CloseFirmwareFile()
        {
            try
            {
                if (firmwareStream != null)
                {
                    firmwareStream.Dispose();
                    firmwareStream = null;
                }
            }
            catch
            {
            }
        }
        private bool SendDataX()
        {
            byte[] array;
            int length;
            bool isData = this.ReadFirmwareFile(out array, out length);
            if (isData)
            {
                // Data bytes become a 133-byte block, and an exhausted file becomes a single EOT
                // byte, which StateShiftX recognises by its length of 1.
                byte[] dat = (length > 0) ? CreateData_XmodemBlock(blockNumber, array, length) : (new byte[] { EOT });
                this.SendData(dat);
                // The timer is re-armed for every frame sent, giving the receiver 60 s to answer
                // each block.
                protocolTimer.Start();
                // A clone is kept so resends use exactly the bytes sent, independent of the buffer
                // passed to SendData.
                lastSendDataX = (byte[])dat.Clone();
            }
            return isData;
        }
        private void SendDataRetryX()
        {
            // Resends without touching the file or blockNumber, so the receiver sees the same
            // block again.
            this.SendData(lastSendDataX);
            protocolTimer.Start();
        }
        private void SendDataCancelX()
        {
            // The loop body runs once, so exactly one CAN byte is sent.
            int cancelCount = 1;
            do
            {
                this.SendData(new byte[] { CAN });
                cancelCount--;
            } while (cancelCount > 0);
        }
        #endregion

        #region CRC計算
        /// <summary>
        /// CRC16-CCITT計算 初期値0～バイト数分Loop無し
        /// </summary>
        /// <param name="array"></param>
        /// <param name="startOff">   uint16_t CRC16__CCITT_init_and_loop(uint16_t   src, size_t siz) {
        ///   static uint16_t     r = 0;
        ///   if (siz == 0) return r = (r ^ 0xFFFF)&0xFFFF;
        ///   for (; siz; siz--) {
        ///       r ^= (uint16_t)(*src++) << 8;
        ///       for (int i = 0; i < 8; i++)
        ///       {
        ///           if (r & 0x8000)
        ///           {
        ///               r = (r << 1) ^ CRCPOLY;
        ///           }
        ///           else
        ///           {
        ///               r <<= 1;
        ///           }
        ///       }
        ///   }
        ///   return r;
        ///}</param>
        /// <param name="size">元データのbyte数</param>
        private UInt16 crc16ccitt(byte[] array, int startOff, int size)
        {
            // CRC-16 with polynomial 0x1021, initial value 0, most significant bit first and no
            // final XOR. Bits shifted above bit 15 stay in the uint but never reach the low 16
            // bits, so the final mask gives the result. For example, the single byte 0x01 is
            // shifted seven times to 0x8000, and the eighth step gives 0x1021.
            uint crc = 0;

            for (; size != 0; size--)
            {
                crc ^= (uint)array[startOff] << 8;
                for (int i = 0; i < 8; i++)
                {
                    if ((crc & 0x8000) == 0x8000)
                    {
                        crc = ((crc << 1) ^ 0x1021);
                    }
                    else
                    {
                        crc <<= 1;
                    }
                }
                startOff++;
            }

            return (UInt16)(crc & 0xFFFF);
        }
        #endregion

        #region Xmodemコマンド作成
        /// <summary>
        /// ブロック伝送データを作成する
        /// </summary>
        /// <param name="BN"></param>
        /// <param name="data"></param>
        /// <param name="length"></param>
        /// <returns></returns>
        private byte[] CreateData_XmodemBlock(byte BN, byte[] data, int length)
        {
            // The 128-byte block is pre-filled with EOF, so a short final read is padded. For
            // example, a last read of 100 bytes leaves bytes 100 to 127 as 0x1A, and the CRC
            // covers all 128 bytes including the padding.
            byte[] fillData = Enumerable.Repeat(EOF, block_data_size).ToArray();
            Array.Copy(data, 0, fillData, 0, length);
            UInt16 sum = this.crc16ccitt(fillData, 0, block_data_size);
            // The header is SOH, the block number and its complement; block 1 gives 01 01 FE.
            List<byte> dat = new List<byte>() { SOH, BN, (byte)~BN };
            dat.AddRange(fillData);
            // BitConverter returns host byte order, which is low byte first on a little-endian
            // host, so reversing it puts the CRC's high byte first as the receiver expects.
            dat.AddRange(BitConverter.GetBytes(sum).Reverse());
            return dat.ToArray();
        }
        #endregion
        #endregion
    }
}
