/*
 * Base for a serial link that reads on its own worker thread and watches itself for stalls. A
 * subclass supplies SerialPortOpen to configure and open the port; SerialOpen calls it, then
 * SerialWatchStart launches SerialThreadMethod, which reads one byte at a time into rcvByteQueue
 * and passes each to the RecvFunction hook until SerialWatchStop sets the stop flag. Every loop
 * pass stamps _serialAliveTicks, and a 100 ms timer closes the port and sets Error when that stamp
 * is older than three polling intervals. When the loop ends the thread closes or disposes the
 * port, then calls DisconnectAfterFunction and clears ThreadLive.
 */
using LoggerReferenceTool.SerialControl.BACI;
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Threading;
using System.Timers;

namespace LoggerReferenceTool.SerialControl
{

    internal abstract class SerialController
    {
        /// <summary>
        /// Set by SerialWatchStop and cleared by SerialWatchStart; the worker checks it once per
        /// pass, so a stop takes effect only after the current read returns or times out.
        /// </summary>
        private bool _toThreadStop;

        protected Thread _serialThread;

        protected SerialControllerState _operationState;

        /// <summary>
        /// True only while SerialThreadMethod runs; it is set at the start and cleared after
        /// DisconnectAfterFunction.
        /// </summary>
        public bool ThreadLive;// スレッドの生存確認用


        /// <summary>
        /// Polling interval in DateTime ticks of 100 ns. Example: the BLE subclass passes 1000 ms,
        /// giving 10,000,000 ticks, so the watchdog acts after 3 s without a loop pass.
        /// </summary>
        protected readonly long POLLING_INTERVAL_TICKS;

        /// <summary>
        /// 動作モード状態
        /// </summary>
        public enum SerialControllerState
        {
            Normal = 0,

            Error,
        }

        protected bool isDummyData;

        /// <summary>
        /// バックドア用データ格納用キュー
        /// </summary>
        public Queue<Byte> DbgByteQueue { get { return dbgByteQueue; } }

        /// <summary>
        /// シリアルポートオープン抽象メソッド
        /// </summary>
        /// <returns></returns>
        protected abstract bool SerialPortOpen();


        //シリアル通信変数
        protected SafeSerialPort _serialPort = new SafeSerialPort();

        protected long _lastPollingTicks = DateTime.Now.Ticks;
        /// <summary>
        /// Last moment the worker loop or a close in progress showed activity; _aliveTimer_Elapsed
        /// compares it with three polling intervals.
        /// </summary>
        protected long _serialAliveTicks = DateTime.Now.Ticks;
        /// <summary>
        /// A System.Timers.Timer raises Elapsed on a thread-pool thread, so the watchdog handler
        /// can run at the same time as the worker thread.
        /// </summary>
        protected System.Timers.Timer _aliveTimer = new System.Timers.Timer(100);

        //受信データ格納用キュー
        /// <summary>
        /// 受信データ格納用キュー
        /// </summary>
        public Queue<TransData> rcvDataQueue = new Queue<TransData>();

        /// <summary>
        /// バックドア用受信データ格納変数
        /// </summary>
        public Queue<byte> rcvByteQueue = new Queue<byte>();

        /// <summary>
        /// バックドア用受信データ格納用キュー
        /// </summary>
        private Queue<byte> dbgByteQueue = new Queue<byte>();

        //test用
        private byte[] dummyAdv = new byte[] { 0x04, 0x0D, 0x2A, 0x01, 0x23, 0x45, 0x67, 0xAB, 0xEF, 0x00, 0x1F, 0x02, 0xB4,
                                                         0x02, 0x01, 0x06, 0x07, 0x08, 0x4C, 0x6F, 0x67, 0x67, 0x65, 0x72, 0x13, 0x16,
                                                         0x0A, 0x18, 0x04, 0x02, 0x32, 0xB0, 0x06, 0x1F, 0x00, 0x00, 0x14, 0x01, 0x08,
                                                         0x00, 0xF0, 0xFF, 0x10, 0xFC, 0xFF };
        private byte[] dummyScn = new byte[] { 0x04, 0x0D, 0x27, 0x01, 0x23, 0x45, 0x67, 0xAB, 0xEF, 0x00, 0x1C, 0x04, 0xB4,
                                                        0x1B, 0x16, 0x0A, 0x18, 0x2C, 0x01, 0xC8, 0x00, 0x0E, 0x01, 0x14, 0x00, 0x00,
                                                        0x00, 0xE6, 0x00, 0x14, 0x00, 0x00, 0x00, 0x02, 0x00, 0x7F, 0x00, 0x00, 0x00,
                                                        0x00, 0x00, 0xFF };


        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="pollingIntervalMiliSec">ポーリング送信間隔[msec]</param>
        public SerialController(long pollingIntervalMiliSec)
        {
            _aliveTimer.Elapsed += _aliveTimer_Elapsed;
            // ポーリング間隔(ticks)に変換して保存
            POLLING_INTERVAL_TICKS = pollingIntervalMiliSec * 10000;

            ThreadLive = false;           

        }

        /// <summary>
        /// シリアル生存確認
        /// シリアル通信は、通常ポーリングが行われるので、ポーリングの間隔以上にシリアルが
        /// 実行されていなかったら、シリアル通信が切断されたとする
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _aliveTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // A healthy loop restamps on every read timeout (100 ms in the BLE subclass), so only
            // a read or close that blocks for three intervals reaches this limit.
            if (DateTime.Now.Ticks - _serialAliveTicks >= (POLLING_INTERVAL_TICKS * 3))
            {

                // SerialPortClose also stops this timer, so the check acts once per start; the
                // worker then finds the port closed on its next pass and disposes it.
                SerialPortClose();
                _operationState = SerialControllerState.Error;

            }
        }

        /// <summary>
        /// シリアルスレッドスタート処理
        /// 非同期で通信処理を開始する
        /// </summary>
        /// <returns></returns>
        private bool ThreadStart()
        {
            // State is reset to Normal before the open check, so even a start refused for a closed
            // port clears an earlier Error.
            _operationState = SerialControllerState.Normal;

            //ポートが開いてるかどうか
            if (!_serialPort.IsOpen)
            {
                // No thread is created for a closed port; SerialWatchStart ignores this false
                // result.
                return false;
            }

            _serialThread = null;
            //スレッドを生成
            _serialThread = new Thread(SerialThreadMethod);

            // Stamping before the timer starts keeps the watchdog from measuring against a stale
            // time from an earlier session and closing the new port at once.
            _serialAliveTicks = DateTime.Now.Ticks;

            _aliveTimer.Start();
            //スレッドを開始
            _serialThread.Start();
            return true;
        }

        /// <summary>
        /// シリアル非同期スレッド
        /// </summary>
        private void SerialThreadMethod()
        {
            ThreadLive = true;
            try
            {
                // Set when the loop finds the port already closed; the port is disposed there, so
                // the normal Disconnect is skipped.
                bool portLost = false;
                do
                {
                    // Stamped on every pass, including passes whose read timed out, which is what
                    // keeps the watchdog quiet while the line is idle.
                    _serialAliveTicks = DateTime.Now.Ticks;


                    //ポートが閉じられたら抜ける
                    if (!_serialPort.IsOpen)
                    {
                        // The port was closed outside this loop, by the watchdog, CloseSerialPort
                        // or loss of the device; it is disposed and the state set to Error before
                        // leaving.
                        Thread.Sleep(100);
                        _serialPort.Dispose();
                        _operationState = SerialControllerState.Error;
                        portLost = true;
                        break;
                    }

                    //受信データを取る
                    RcvDataCatch();

                }
                while (_toThreadStop != true);

                //シリアル通信を切断する
                if (!portLost)
                {
                    // A normal stop drains output and closes the port on this worker thread, which
                    // is why SerialWatchStop can return without waiting.
                    Disconnect();
                }
            }
            catch (OutOfMemoryException)
            {
                // Out of memory closes the port only if it is still open and leaves the state
                // unchanged, unlike the other failures.
                if (_serialPort.IsOpen)
                {
                    Disconnect();
                }
            }
            catch (System.IO.IOException)
            {
                // Each I/O, access or other exception ends the thread the same way: the watchdog
                // stops, the port is disposed (SafeSerialPort closes its saved stream if the port
                // vanished), and the state becomes Error.
                _aliveTimer.Stop();
                Thread.Sleep(100);
                _serialPort.Dispose();
                _operationState = SerialControllerState.Error;
            }
            catch (System.UnauthorizedAccessException)
            {
                _aliveTimer.Stop();
                Thread.Sleep(100);
                _serialPort.Dispose();
                _operationState = SerialControllerState.Error;
            }
            catch 
            {
                _aliveTimer.Stop();
                Thread.Sleep(100);
                _serialPort.Dispose();
                _operationState = SerialControllerState.Error;
            }

            // 通信ThreadStopの際の処理関数を呼ぶ
            DisconnectAfterFunction();

            // Cleared last, after the subclass hook, so a caller polling ThreadLive sees false
            // only after all cleanup has run.
            ThreadLive = false;
        }

        /// <summary>
        /// 通信スレッド終了後の処理
        /// 派生先のsubclass内で処理する
        /// </summary>
        public virtual void DisconnectAfterFunction()
        {
        }

        /// <summary>
        /// シリアルオープンして、通信を開始するメソッド
        /// </summary>
        /// <returns>true:/シリアルのオープン及び通信StartがOKの場合はtrue</returns>
        public bool SerialOpen()
        {
            if (_serialPort == null)
            {
                return false;
            }

            // 前回の終了済みスレッドを残すと、IsSerialOpenが新しく開いたポートを閉じてしまう
            if (_serialThread != null && !_serialThread.IsAlive)
            {
                // With the reference dropped, a later SerialWatchStop that finds no thread closes
                // the port directly instead of leaving it to a worker.
                _serialThread = null;
            }

            // Opening does not start reading; SerialWatchStart must follow, and the BLE start-up
            // waits rely on that worker filling their queue.
            return SerialPortOpen();

        }

        /// <summary>
        /// 通信スレッドを開始する
        /// </summary>
        public void SerialWatchStart()
        {
            // Must be cleared before the thread starts; a flag left true by an earlier stop would
            // end the new do-while loop after one pass.
            _toThreadStop = false;

            //スレッドを開始
            ThreadStart();
        }

        /// <summary>
        /// 通信を停止する
        /// </summary>
        public void SerialWatchStop()
        {
            // Only requests a stop; with a live worker this method returns at once and the worker
            // closes the port when its current read ends.
            _toThreadStop = true;

            // Gives the worker a fresh three-interval window, so the watchdog does not close the
            // port in the middle of shutdown.
            _serialAliveTicks = DateTime.Now.Ticks;

            if (_serialPort == null)
            {
                return;
            }

            //通信スレッドが存在するかどうかチェック
            if (_serialThread != null)
            {
                if (_serialThread.IsAlive == true)
                {
                    //追加仕様変更loop待つのやめて、処理スレッドない場合、
                    //たのポートを閉じる
                    return ;
                }
            }
            else
            {
                // Reached only when no thread reference exists; a finished worker that is still
                // referenced falls through and nothing is closed.
                SerialPortClose();
            }
        }

        /// <summary>
        /// シリアルポートがオープン済みかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsSerialOpen()
        {
            if (_serialPort == null)
            {
                return false;
            }

            //スレッドが強制終了されても正しく認識されないので明示的に閉じる
            if (_serialThread!=null && !_serialThread.IsAlive)
            {
                // A finished worker means nothing reads the port any more, so a still-open port is
                // closed as a side effect of this query.
                _serialPort.Close();
            }
            return _serialPort.IsOpen;
        }

        /// <summary>
        /// シリアルポートを閉じる
        /// </summary>
        /// <returns>true:シリアルポートを閉じました。</returns>
        protected bool SerialPortClose()
        {
            // The watchdog is stopped first so it cannot start a second close while the waits
            // below run.
            _aliveTimer.Stop();

            // An already closed port counts as success.
            while (_serialPort.IsOpen != true)
            {
                return true;
            }

            // Waits in 10 ms steps until the output buffer is empty, keeping the alive stamp
            // current meanwhile.
            while (_serialPort.BytesToWrite > 0)
            {
                _serialAliveTicks = DateTime.Now.Ticks;
                Thread.Sleep(10);
            }

            // A further fixed second follows, so closing an open port always takes at least one
            // second.
            Thread.Sleep(1000);

            _serialPort.DiscardInBuffer();
            _serialPort.DiscardOutBuffer();

            try
            {
                _serialPort.Close();
            }
            catch (System.UnauthorizedAccessException)
            {
                // If Close is refused, the object is replaced by a new, unopened SafeSerialPort,
                // so the result below is true and SerialPortOpen sets name, speed and framing on
                // the new object next time.
                _serialPort = null;
                _serialPort = new SafeSerialPort();
            }

            return !_serialPort.IsOpen;
        }

        //受信メソッド　場合に応じて通信プロトコルを変えていく
        /// <summary>
        /// 受信処理
        /// </summary>
        protected void RcvDataCatch()
        {
            // A TimeoutException only means no byte arrived within ReadTimeout; the method returns
            // and the worker loop runs again.
            try
            {
                // Blocks up to ReadTimeout; ReadByte returns -1 only at end of stream, which is
                // routed to UnRecvFunction.
                int readValue = _serialPort.ReadByte();

                if (readValue >= 0)
                {
                    byte byteData = (byte)readValue;

                    // Locked because the queue is a public field that subclasses drain in
                    // RecvFunction and other code can reach.
                    lock (rcvByteQueue)
                    {
                        rcvByteQueue.Enqueue(byteData);
                    }
                    // Called once per byte, after queuing, so RecvFunction sees the new byte plus
                    // any it left from earlier calls.
                    RecvFunction();                    

                }
                else
                {
                    UnRecvFunction();
                }
            }
            catch (TimeoutException)
            {
                // タイムアウトが発生した場合は、何もしない
            }
        }

        /// <summary>
        /// 受信データのデータ分解処理
        /// </summary>
        protected virtual void RecvFunction()
        {
            // By default received bytes are left in rcvByteQueue untouched.
            ;
        }

        protected virtual void UnRecvFunction()
        {
            ;
        }

        /// <summary>
        /// 送信処理
        /// </summary>
        /// <param name="dat"></param>
        protected virtual void SendData(Byte[] dat)
        {
            try
            {
                if (_serialPort.IsOpen)
                {
                    // Writes the whole array, or nothing when the port is closed; a write timeout
                    // is caught and ignored, so callers get no signal either way.
                    _serialPort.Write(dat, 0, dat.GetLength(0));
                }
            }
            catch (IndexOutOfRangeException)
            {
            //引数とバッファサイズの不一致
            }
            catch (TimeoutException)
            {
                // タイムアウトが発生した場合は、何もしない
            }
        }

        /// <summary>
        /// 受信処理
        /// </summary>
        /// <param name="dat"></param>
        protected virtual int RecvData(Byte[] dat)
        {
            int ret = 0;
            try
            {
                if (_serialPort.IsOpen)
                {
                    // Returns the count actually read, which can be less than the buffer size; 0
                    // means the port was closed or the read timed out.
                    ret = _serialPort.Read(dat, 0, dat.GetLength(0));
                }
            }
            catch (IndexOutOfRangeException)
            {
                //引数とバッファサイズの不一致
            }
            catch (TimeoutException)
            {
                // タイムアウトが発生した場合は、何もしない
            }
            return ret;
        }

        /// <summary>
        /// 通信断処理
        /// 通信が途絶えた判定
        /// </summary>
        protected void Disconnect()
        {
            _serialAliveTicks = DateTime.Now.Ticks;

            SerialPortClose();
        }

        /// <summary>
        /// 今の通信状態を取得
        /// </summary>
        /// <returns></returns>
        public SerialControllerState GetOperationState()
        {
            // Error is set by the watchdog, a lost port or a worker exception; ThreadStart is
            // where it goes back to Normal.
            return _operationState;
        }
    }


}
