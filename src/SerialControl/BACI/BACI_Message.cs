/*
 * Holds what command and event messages share: the packet type, byte-backed code enums and the
 * header field sizes. A received byte casts straight to an enum, and a value with no named member
 * still casts but matches no case. The three size constants add up to the 3-byte header that event
 * parsing skips.
 */
using System;

namespace LoggerReferenceTool.SerialControl.BACI
{
    /// <summary>
    /// BACIメッセージの共通定義
    /// </summary>
    public class BACI_Message
    {
        /// <summary>
        /// パケットタイプ
        /// </summary>
        public enum enPacketType : byte
        {
            CMD = 0x01,
            EVT = 0x04,
        }

        /// <summary>
        /// コマンドのオペコード
        /// </summary>
        public enum enOpcodeType : byte
        {
            RESET = 0x01,
            SET_RANDOM_ADDRESS = 0x02,
            CONFIGURE = 0x03,
            SET_ADV_SCAN = 0x04,
        }

        /// <summary>
        /// イベントコード
        /// </summary>
        public enum enEventType : byte
        {
            START_UP = 0x01,
            ADVERTISING_REPORT = 0x0D,
            COMMAND_COMPLETE = 0x0E,
        }

        // 各フィールドのバイト数
        public const int size_PACKET_TYPE = 1;
        public const int size_EVENT = 1;
        public const int size_TOTAL_LENGTH = 1;

        /// <summary>
        /// パケットタイプ
        /// </summary>
        public enPacketType PacketType { get; set; }
    }
}
