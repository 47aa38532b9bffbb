/*
 * Drives a BLE module over a serial line using BACI frames on top of the base reader thread.
 * SendBACICommand frames commands as packet type, opcode, body length and body; incoming bytes
 * reach RecvFunction from the worker thread, and PutRecvData runs them through a table-driven
 * state machine that rebuilds whole event frames and queues them on RcvDataQueue.
 * BACI_InitializeSequence sends reset, address, configure and scan commands and blocks on that
 * queue for replies, so the port must be open and the watch thread running first. Parser state
 * resets on each open and after each complete or rejected frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;
using System.IO.Ports;
using System.Reflection;
using LoggerReferenceTool.SerialControl.BACI;
using System.Timers;

namespace LoggerReferenceTool.SerialControl
{
    // BLEモジュール用シリアルコントローラ
    internal class SerialControllerBLE : SerialController
    {

        //**********************************************************************
        // 接続にかかる時間、設定によって調整
        //**********************************************************************
        const int RECV_EVT_TIMEOUT_BACI_STARTUP = 5;        // BACI Start Up待ちのタイムアウト時間(秒)
        /// <summary>
        /// Both limits are seconds of wall time, checked by the receive loops before every dequeue
        /// attempt.
        /// </summary>
        const int RECV_EVT_TIMEOUT_BACI_COMMANDCOMPLATE = 5;   // BACI Command Complete待ちのタイムアウト時間(秒)

        /// <summary>
        /// BACIにおけるスキャン指示
        /// </summary>
        public enum enBACI_ScanAction
        {
            START = 0,
            STOP,
        }

        public enum enRcvStat_BACIEvent
        {
            PACKET_TYPE = 0,
            EVENT,
            TOTAL_LENGTH,
            BODY,
            RcvComplete,
        }

        //**********************************************************************

        //パラメータ
        //ここから
        //状態遷移管理パラメータ
        private long i_own_address;

        /// <summary>
        /// Little-endian packing of a_own_address as filled by SetOwnAddress; zero until that
        /// method runs.
        /// </summary>
        public long Own_address { get { return i_own_address; } }
        //状態遷移管理パラメータ
        //ここまで

        //受信データ状態保持パラメータ
        private byte[] a_own_address = new byte[6];

        /// <summary>
        /// Rows are found by Status with the first match winning, so each state needs one row;
        /// RcvComplete has none because reaching it ends the frame.
        /// </summary>
        private List<RecvDataItem> tblRecvBACIEventDataItem = new List<RecvDataItem>();

        /// <summary>
        /// Current parser state; it selects the table row that applies to the next byte.
        /// </summary>
        private enRcvStat_BACIEvent rcvBACIEventDataStat;

        /// <summary>
        /// Bytes already taken for the current field; reset to 0 whenever the parser moves to the
        /// next field.
        /// </summary>
        private int rcvBACIEventItemByteCount = 0;

        /// <summary>
        /// Collects every byte of the frame being rebuilt, header included, in arrival order.
        /// </summary>
        private TransData rcvBACIEventDataBuff = new TransData();

        static DateTime startTime;

        /// <summary>
        /// BACI通信の処理時間(ミリ秒)
        /// </summary>
        public Int64 interval = 1000;

        /// <summary>
        /// BACI通信の受信データ格納用キュー
        /// </summary>
        public Queue<BACI_EventMessage> RcvDataQueue { get; private set; }

        /// <summary>
        /// バックドア用受信データ格納用キュー
        /// </summary>
        public Queue<byte> RcvByteQueue { get { return rcvByteQueue; } }

        /// <summary>
        /// 通信ポート名
        /// </summary>
        public string PortName { get; set; }

        /// <summary>
        /// 通信速度(bps)
        /// </summary>
        public int Baurate { get; set; }



        /// <summary>
        /// BACI受信データ管理を初期化する
        /// </summary>
        private void makeTable_RecvBACIEvent()
        {
            tblRecvBACIEventDataItem.Clear();
            // Only the packet-type row has a compare byte, so input that does not start with the
            // EVT type is dropped byte by byte until it does.
            tblRecvBACIEventDataItem.Add(new RecvDataItem(
                                            (int)enRcvStat_BACIEvent.PACKET_TYPE,
                                            (int)enRcvStat_BACIEvent.EVENT,
                                            0,
                                            BACI_Message.size_PACKET_TYPE,
                                            (byte)BACI_Message.enPacketType.EVT));
            tblRecvBACIEventDataItem.Add(new RecvDataItem(
                                            (int)enRcvStat_BACIEvent.EVENT,
                                            (int)enRcvStat_BACIEvent.TOTAL_LENGTH,
                                            1,
                                            BACI_Message.size_EVENT));
            tblRecvBACIEventDataItem.Add(new RecvDataItem(
                                            (int)enRcvStat_BACIEvent.TOTAL_LENGTH,
                                            (int)enRcvStat_BACIEvent.BODY,
                                            2,
                                            BACI_Message.size_TOTAL_LENGTH));
            // The body length here is a placeholder: PutRecvData overwrites it from each frame's
            // length byte, so a length byte of 5 makes the parser take five more bytes.
            tblRecvBACIEventDataItem.Add(new RecvDataItem(
                                            (int)enRcvStat_BACIEvent.BODY,
                                            (int)enRcvStat_BACIEvent.RcvComplete,
                                            3,
                                            0));
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SerialControllerBLE() : base(1000)
        {
            // The table must exist before any byte arrives, since PutRecvData resets and drops
            // data when no row matches the state.
            makeTable_RecvBACIEvent();
            RcvDataQueue = new Queue<BACI_EventMessage>();
            startTime = DateTime.Now;
        }

        /// <summary>
        /// BACIと通信ポートのオープン
        /// </summary>
        protected override bool SerialPortOpen()
        {
            // The parser is reset even when the port is already open, discarding any half-received
            // frame.
            InitializeRecvData();

            // シリアル通信が既に開いている場合は、OK
            if (_serialPort.IsOpen == true)
            {
                return true;
            }
            _serialPort.PortName = PortName;
            _serialPort.BaudRate = Baurate;
            _serialPort.Parity = Parity.None;
            _serialPort.DataBits = 8;
            _serialPort.StopBits = StopBits.One;
            // シリアル通信においてRecieveDataでタイムアウトを例外で検出するために設定した100msec
            _serialPort.ReadTimeout = 100;
            // With 100 ms timeouts a stalled write is abandoned quickly, and the base read loop
            // wakes at least ten times a second to restamp the watchdog.
            _serialPort.WriteTimeout = 100;
            try
            {
                _serialPort.Open();
                // Discards whatever the device sent before the open; SafeSerialPort's version
                // returns at once when nothing is pending instead of waiting out the read timeout.
                _serialPort.ReadExisting();

            }
            catch (InvalidOperationException)
            {
                // Each failure is rethrown as a plain Exception whose message names the original
                // type; the original exception is not attached.
                throw new Exception("open err:InvalidOperationException");
            }
            catch (UnauthorizedAccessException)
            {
                throw new Exception("open err:UnauthorizedAccessException");
            }
            catch (System.IO.IOException)
            {
                throw new Exception("open err:IOException");
            }
            catch
            {
                throw new Exception("SerialPortOpen err");
            }
            return _serialPort.IsOpen;
        }
        //パラメータ
        //自局アドレス設定
        public void SetOwnAddress()
        {
            Random r = new Random();
            // Reset so the sum below rebuilds the value instead of adding to the previous address.
            i_own_address = 0;
            for (int i = 0; i < a_own_address.Length; i++)
            {
                a_own_address[i] = (byte)r.Next(0, 255);
                // Byte i is shifted left by 8·i. Example: bytes 11 22 33 44 55 66 (hex) give
                // 0x665544332211.
                i_own_address += (long)a_own_address[i] << (i * 8);
            }


        }
        /// <summary>
        /// BACI初期化シーケンスを開始する。
        /// </summary>
        public void BACI_InitializeSequence()
        {
            try
            {
                // The address must be generated first because sendBACI_Set_random_address sends
                // a_own_address as its body.
                SetOwnAddress();

                sendBACI_Reset_Command();
                // Each wait reads RcvDataQueue, which only the worker thread fills; a reply
                // missing for 5 s becomes an exception and the remaining steps are skipped.
                if (recvBACI_Start_Up() == false) throw new Exception("BACI_Start_Up receive Timeout");

                sendBACI_Set_random_address();
                // recvBACI_Command_Complete expects a completion for SET_RANDOM_ADDRESS, so this
                // wait belongs right after that command.
                if (recvBACI_Command_Complete() == false) throw new Exception("BACI_Command_Complete receive Timeout");

                // Configure and both scan commands get no acknowledgement check; only 10 ms pauses
                // separate them, and STOP is always sent before START.
                sendBACI_Configure();
                Thread.Sleep(10);

                sendBACI_Set_adv_scan(enBACI_ScanAction.STOP);
                Thread.Sleep(10);
                sendBACI_Set_adv_scan(enBACI_ScanAction.START);
                Thread.Sleep(10);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 受信データ管理の初期化
        /// </summary>
        private void InitializeRecvData()
        {
            // Returns the parser to waiting for a packet-type byte and empties the frame buffer;
            // called on open, on a rejected byte and after each queued frame.
            rcvBACIEventDataStat = enRcvStat_BACIEvent.PACKET_TYPE;
            rcvBACIEventItemByteCount = 0;
            rcvBACIEventDataBuff.ClearData();
        }

        /// <summary>
        /// 通信ポートのクローズ
        /// </summary>
        public void CloseSerialPort()
        {
            // Closes at once, without the output drain, the one-second wait or the watchdog stop
            // that SerialPortClose performs; a running worker then finds the port closed and
            // disposes it.
            _serialPort.Close();

        }
            
        /// <summary>
        /// 送信処理
        /// </summary>
        /// <param name="dat">送信データ</param>
        protected override void SendData(byte[] dat)
        {
            base.SendData(dat);
        }

        /// <summary>
        /// 受信処理
        /// </summary>
        /// <param name="dat">受信データ</param>
        protected override int RecvData(byte[] dat)
        {
            return base.RecvData(dat);
        }

        /// <summary>
        /// 受信データのメッセージ化
        /// </summary>
        protected override void RecvFunction()
        {
            try
            {
                byte? recvData = null;
                //受信データをキューに格納する
                lock (rcvByteQueue)
                {
                    // Every queued byte is fed in order; a byte is dequeued only when PutRecvData
                    // returns true, while false leaves it at the head to be fed again in the
                    // parser's new state.
                    while (rcvByteQueue.Count > 0)
                    {
                        recvData = rcvByteQueue.Peek();
                        if (PutRecvData(recvData))
                        {
                            rcvByteQueue.Dequeue();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Exceptions go only to OutputDebugLog, so a failure here does not end the worker
                // loop.
                OutputDebugLog("message: " + e.Message);
                OutputDebugLog("stack trace: ");
                OutputDebugLog(e.StackTrace);
            }
        }

        /// <summary>
        /// 受信データをメッセージに格納
        /// </summary>
        /// <param name="byteData"></param>
        /// <returns></returns>
        private bool PutRecvData(byte? byteData)
        {
            try
            {
                // A null byte is treated as consumed and changes nothing.
                if (byteData == null) return true;

                RecvDataItem recvDataItem = null;

                // Finds the row for the current state; if none matches, the parser resets and the
                // byte is dropped.
                for (int i = 0; i < tblRecvBACIEventDataItem.Count; i++)
                {
                    if (tblRecvBACIEventDataItem[i].Status == (int)rcvBACIEventDataStat)
                    {
                        recvDataItem = tblRecvBACIEventDataItem[i];
                        break;
                    }
                }

                if (recvDataItem == null)
                {
                    InitializeRecvData();
                    return true;
                }

                if (recvDataItem.IsCompare)
                {
                    // A byte that differs from the compare value ends the frame attempt: the
                    // buffer is cleared and the byte consumed.
                    if (byteData.Value != recvDataItem.CompareData)
                    {
                        InitializeRecvData();
                        return true;
                    }
                }
                // Each byte taken in TOTAL_LENGTH state becomes the BODY row's length, so the
                // frame's length byte decides how many body bytes follow.
                if (rcvBACIEventDataStat == enRcvStat_BACIEvent.TOTAL_LENGTH)
                {
                    RecvDataItem recvDataItemLength = null;
                    for (int i = 0; i < tblRecvBACIEventDataItem.Count; i++)
                    {
                        if (tblRecvBACIEventDataItem[i].Status == (int)enRcvStat_BACIEvent.BODY)
                        {
                            recvDataItemLength = tblRecvBACIEventDataItem[i];
                            break;
                        }
                    }

                    if (recvDataItemLength == null)
                    {
                        InitializeRecvData();
                        return true;
                    }
                    recvDataItemLength.SetLength(byteData.Value);
                }

                // Zero length advances the state without storing; returning false keeps the
                // current byte for the next state.
                if (recvDataItem.Length == 0)
                {
                    rcvBACIEventDataStat = (enRcvStat_BACIEvent)recvDataItem.Next_status;
                    rcvBACIEventItemByteCount = 0;
                    return false;
                }
                // A field of Length n takes exactly n bytes: the first n-1 are stored here, and
                // the byte at count n-1 is stored and advances the state.
                if (rcvBACIEventItemByteCount < recvDataItem.Length - 1)
                {
                    rcvBACIEventDataBuff.AddData(byteData.Value);
                    rcvBACIEventItemByteCount++;
                }
                else
                {
                    // Example with one-byte header fields and length byte 2: EVT, event and length
                    // each land here at count 0 and move on; the first body byte is stored above
                    // with count 0 < 1, the second lands here, the state becomes RcvComplete and
                    // the five-byte frame is queued.
                    rcvBACIEventDataStat = (enRcvStat_BACIEvent)recvDataItem.Next_status;
                    rcvBACIEventDataBuff.AddData(byteData.Value);
                    rcvBACIEventItemByteCount = 0;
                }

                // The next item of length 0 (the body of an event without one) is passed at once,
                // so such an event is complete with its length byte.
                RecvDataItem nextDataItem = tblRecvBACIEventDataItem.Find(item => item.Status == (int)rcvBACIEventDataStat);
                if (nextDataItem != null && nextDataItem.Length == 0)
                {
                    rcvBACIEventDataStat = (enRcvStat_BACIEvent)nextDataItem.Next_status;
                }

                if (rcvBACIEventDataStat == enRcvStat_BACIEvent.RcvComplete)
                {
                    // The message is built from the whole buffer, header bytes included; a clone
                    // is queued and the parser reset, so the next frame starts in an empty buffer.
                    BACI_EventMessage recvMessage = new BACI_EventMessage();
                    recvMessage.TransData_To_BACIEventData(rcvBACIEventDataBuff);

                    // 受信データを格納する
                    lock (RcvDataQueue)
                    {
                        // Locked because the receive waits dequeue from the thread running
                        // BACI_InitializeSequence.
                        RcvDataQueue.Enqueue((BACI_EventMessage)recvMessage.Clone());
                    }

                    InitializeRecvData();
                }
                return true;
            }
            catch (Exception e)
            {
                OutputDebugLog("message: " + e.Message);
                OutputDebugLog("stack trace: ");
                OutputDebugLog(e.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// デバッグのログを出力する
        /// </summary>
        /// <param name="message"></param>
        /// <returns></returns>
        public static bool OutputDebugLog(string message)
        {
            return false;
        }



        public static bool OutputDebugLog(BACI_EventMessage rcvData, string stat)
        {
            bool ret = false;
            string message = null;
            if (rcvData != null)
            {
                // Layout: time as yyMMdd HH:mm:ss, the stat text, then packet type, event type and
                // total length as two hex digits each, then ':' and the body in hex without
                // separators when the body is not empty. Example: type 1, event 2, length 2, body
                // AB CD gives 010202:ABCD after the stat.
                message = string.Format("{0:yyMMdd HH:mm:ss} |{1}| {2:X2}{3:X2}{4:X2}",
                    DateTime.Now, stat,(Byte)rcvData.PacketType, (Byte)rcvData.EventType, (int)rcvData.TotalLength);

                // bodyの出力
                if (rcvData.Body.Count() > 0)
                {
                    message = message + ":" + BitConverter.ToString(rcvData.Body.ToArray()).Replace("-", string.Empty);
                }
                ret = OutputDebugLog(message);
            }
            else
            {
                message = string.Format("{0:yyMMdd HH:mm:ss} | BACI_EventMessage is Null", DateTime.Now);
                ret = OutputDebugLog(message);
            }
            return ret;
        }

        /// <summary>
        /// 2データの比較
        /// srcDataにcheckDataが含まれているかをチェックする
        /// </summary>
        /// <param name="srcData"></param>
        /// <param name="checkData"></param>
        /// <returns></returns>
        private bool DataCmp(byte[] srcData, byte[] checkData)
        {
            bool ret = false;
            try
            {
                for (int i = 0; i < srcData.Length && i < checkData.Length; i++)
                {
                    ret = (srcData[i] == checkData[i]);
                }
            }
            catch
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name);
            }
            return ret;
        }

        private void SendBACICommand(BACI_CommandMessage message)
        {
            try
            {
                // Frame layout is packet type, opcode, body length stored as one byte, then the
                // body; a 6-byte address body gives a 9-byte frame with 6 in the third byte.
                byte[] bSendBuff = new byte[3 + message.Body.Length];

                bSendBuff[0] = (byte)message.PacketType;
                bSendBuff[1] = (byte)message.OpcodeType;
                bSendBuff[2] = (byte)message.Body.Length;

                if (message.Body.Length != 0)
                {
                    message.Body.CopyTo(bSendBuff, 3);
                }

                // Goes through the overridable SendData, which sends nothing when the port is
                // closed.
                SendData(bSendBuff);
            }
            catch (Exception e)
            {
                // The method name is prefixed to the inner message, so nested wrappers build a
                // chain of names, one per line, ahead of the first message.
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public void sendBACI_Reset_Command()
        {
            try
            {
                // メッセージ作成
                var message = new BACI_CommandMessage(
                    BACI_Message.enPacketType.CMD,
                    BACI_Message.enOpcodeType.RESET);

                SendBACICommand(message);
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public void sendBACI_Set_random_address()
        {
            try
            {
                var message = new BACI_CommandMessage(
                    BACI_Message.enPacketType.CMD,
                    BACI_Message.enOpcodeType.SET_RANDOM_ADDRESS,
                    (byte)a_own_address.Length);

                // The address goes out byte 0 first, the same order used to pack Own_address.
                Array.Copy(a_own_address, message.Body, a_own_address.Length);

                SendBACICommand(message);
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public void sendBACI_Configure()
        {
            try
            {
                var message = new BACI_CommandMessage(
                    BACI_Message.enPacketType.CMD,
                    BACI_Message.enOpcodeType.CONFIGURE,
                    23);

                message.Set_BACI_Configure(1, 64, 64, 1, 0);

                SendBACICommand(message);
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public void sendBACI_Set_adv_scan(enBACI_ScanAction scanAct)
        {
            try
            {
                var message = new BACI_CommandMessage(
                    BACI_Message.enPacketType.CMD,
                    BACI_Message.enOpcodeType.SET_ADV_SCAN,
                    3);

                // START and STOP differ only in the second body byte, which enables or disables
                // the channel.
                if (scanAct == enBACI_ScanAction.START)
                {
                    message.Body[0] = 0x01; // Set Advertising Time(x625ms)
                    message.Body[1] = 0x01; // Advertisinng Channel” Enable
                    message.Body[2] = 0x00; // Do not start advertising
                }
                else
                {
                    message.Body[0] = 0x01; // Set Advertising Time(x625ms)
                    message.Body[1] = 0x00; // Advertisinng Channel” Disable
                    message.Body[2] = 0x00; // Do not start advertising
                }

                SendBACICommand(message);
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public bool recvBACI_Start_Up()
        {
            try
            {
                var expectedEvent = new BACI_EventMessage(
                                    BACI_Message.enPacketType.EVT,
                                    BACI_Message.enEventType.START_UP,
                                    1);

                expectedEvent.Payload.StartUp.status = BACI_EventMessage.Start_Up.enStatus.NORMAL;

                BACI_EventMessage recvEvent = null;

                bool rtn = true;

                DateTime stratTime = DateTime.Now;
                // Events are dequeued and discarded until one equals the expected START_UP with
                // NORMAL status, as judged by BACI_EventMessage.Equals, so other events arriving
                // meanwhile are lost.
                while ((recvEvent == null) || (!recvEvent.Equals(expectedEvent)))
                {
                    TimeSpan totalTime = DateTime.Now - stratTime;
                    // While the queue is empty the loop polls again at once without sleeping;
                    // continue leaves the lock, so the worker can enqueue between attempts.
                    if (totalTime.TotalSeconds > RECV_EVT_TIMEOUT_BACI_STARTUP)
                    {
                        rtn = false;
                        break;
                    }
                    lock (RcvDataQueue)
                    {
                        if (RcvDataQueue.Count == 0)
                        {
                            continue;
                        }
                        recvEvent = RcvDataQueue.Dequeue();
                    }
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }

        public bool recvBACI_Command_Complete()
        {
            try
            {

                var expectedEvent = new BACI_EventMessage(
                                    BACI_Message.enPacketType.EVT,
                                    BACI_Message.enEventType.COMMAND_COMPLETE,
                                    3);


                // The loop stops only on an event equal to this completion for SET_RANDOM_ADDRESS
                // with status 0 and no parameters; anything else is dequeued and discarded until
                // the 5 s limit.
                expectedEvent.Payload.CommandComplate.commandCode = BACI_Message.enOpcodeType.SET_RANDOM_ADDRESS;
                expectedEvent.Payload.CommandComplate.status = 0x00;
                expectedEvent.Payload.CommandComplate.commandParameterLength = 0x00;

                BACI_EventMessage recvEvent = null;

                bool rtn = true;

                DateTime stratTime = DateTime.Now;
                while ((recvEvent == null) || (!recvEvent.Equals(expectedEvent)))
                {
                    TimeSpan totalTime = DateTime.Now - stratTime;
                    if (totalTime.TotalSeconds > RECV_EVT_TIMEOUT_BACI_COMMANDCOMPLATE)
                    {
                        rtn = false;
                        break;
                    }
                    lock (RcvDataQueue)
                    {
                        if (RcvDataQueue.Count == 0)
                        {
                            continue;
                        }
                        recvEvent = RcvDataQueue.Dequeue();
                    }
                }
                return rtn;
            }
            catch (Exception e)
            {
                throw new Exception(MethodBase.GetCurrentMethod().Name + "\r\n" + e.Message);
            }
        }
    }
}
