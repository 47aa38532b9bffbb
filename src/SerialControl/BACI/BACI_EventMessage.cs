/*
 * Parses one received event packet into typed payloads and supports deep copies and matching
 * against an expected event. TransData_To_BACIEventData reads three header bytes, keeps the rest
 * as Body and decodes the payload for Start Up, Command Complete and Advertising Report, leaving
 * Payload untouched for other events. Equals looks at the header and the first two payload kinds
 * but not the advertising report. That lets a template built with the three-argument constructor,
 * whose payloads stay at defaults, be compared with a parsed message.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoggerReferenceTool.SerialControl.BACI
{
    /// <summary>
    /// BACIイベントメッセージ [パケットタイプ][イベント][全長][ボディ]
    /// </summary>
    public class BACI_EventMessage : BACI_Message, ICloneable
    {
        /// <summary>
        /// Start Up イベントのペイロード
        /// </summary>
        public struct Start_Up
        {
            public enum enStatus : byte
            {
                NORMAL = 0x00,
            }

            public enStatus status;
        }

        /// <summary>
        /// Command Complete イベントのペイロード [コマンドコード][ステータス][パラメータ長]
        /// </summary>
        public struct Command_Complate
        {
            public enOpcodeType commandCode;
            public byte status;
            public byte commandParameterLength;
        }

        /// <summary>
        /// Advertising Report イベントのペイロード
        /// [BDアドレス(6,下位から)][アドレスタイプ][データ長][イベントタイプ][RSSI][データ][RPA_WLI]
        /// </summary>
        public class Advertising_Report
        {
            public long BD_Address;
            public byte BD_Address_type;
            public byte Adv_data_len;
            public byte Event_Type;
            public byte RSSI;
            public List<byte> Adv_data = new List<byte>();
            public byte RPA_WLI;

            /// <summary>
            /// MemberwiseClone copies the value fields, and Adv_data gets its own list so edits to
            /// the copy's data never reach the original.
            /// </summary>
            public Advertising_Report Clone()
            {
                Advertising_Report copy = (Advertising_Report)this.MemberwiseClone();
                copy.Adv_data = new List<byte>(this.Adv_data);
                return copy;
            }
        }

        /// <summary>
        /// イベントごとのペイロード
        /// </summary>
        public class EventPayload
        {
            public Start_Up StartUp;
            public Command_Complate CommandComplate;
            public Advertising_Report AdvertisingReport = new Advertising_Report();
        }

        private const int size_BD_ADDRESS = 6;

        public enEventType EventType { get; set; }

        public byte TotalLength { get; set; }

        public List<byte> Body { get; private set; }

        public EventPayload Payload { get; private set; }

        public BACI_EventMessage()
        {
            this.Body = new List<byte>();
            this.Payload = new EventPayload();
        }

        public BACI_EventMessage(enPacketType packetType, enEventType eventType, byte totalLength)
            : this()
        {
            this.PacketType = packetType;
            this.EventType = eventType;
            this.TotalLength = totalLength;
        }

        /// <summary>
        /// 受信した1パケット分のデータからイベントメッセージを作る
        /// </summary>
        public void TransData_To_BACIEventData(TransData data)
        {
            // The header is packet type, event and total length, one byte each; Body is everything
            // after them. TotalLength is stored as read and not compared with the buffer's size.
            byte[] buff = data.ToArrayData();
            int head = size_PACKET_TYPE + size_EVENT + size_TOTAL_LENGTH;

            this.PacketType = (enPacketType)buff[0];
            this.EventType = (enEventType)buff[1];
            this.TotalLength = buff[2];
            this.Body = buff.Skip(head).ToList();

            byte[] body = this.Body.ToArray();
            switch (this.EventType)
            {
                case enEventType.START_UP:
                    // Each case indexes body directly, so a body shorter than the case expects
                    // throws IndexOutOfRangeException. Payload is reused between calls, so fields
                    // of the other event kinds keep earlier values.
                    this.Payload.StartUp.status = (Start_Up.enStatus)body[0];
                    break;
                case enEventType.COMMAND_COMPLETE:
                    this.Payload.CommandComplate.commandCode = (enOpcodeType)body[0];
                    this.Payload.CommandComplate.status = body[1];
                    this.Payload.CommandComplate.commandParameterLength = body[2];
                    break;
                case enEventType.ADVERTISING_REPORT:
                    Advertising_Report report = this.Payload.AdvertisingReport;
                    // Reset first because the loop adds into the reused report. Address bytes
                    // arrive low byte first: 01 02 03 04 05 06 give 0x060504030201.
                    report.BD_Address = 0;
                    for (int i = 0; i < size_BD_ADDRESS; i++)
                    {
                        report.BD_Address += (long)body[i] << (i * 8);
                    }
                    report.BD_Address_type = body[6];
                    report.Adv_data_len = body[7];
                    report.Event_Type = body[8];
                    report.RSSI = body[9];
                    // Data starts at offset 10 and runs Adv_data_len bytes, with RPA_WLI right
                    // after. With a length of 3 the data is bytes 10 to 12 and RPA_WLI is byte 13.
                    // GetRange returns a new list.
                    report.Adv_data = this.Body.GetRange(10, report.Adv_data_len);
                    report.RPA_WLI = body[10 + report.Adv_data_len];
                    break;
            }
        }

        /// <summary>
        /// Body, Payload and the advertising report become new objects. StartUp and CommandComplate
        /// are structs, so plain assignment copies them.
        /// </summary>
        public object Clone()
        {
            BACI_EventMessage copy = (BACI_EventMessage)this.MemberwiseClone();
            copy.Body = new List<byte>(this.Body);
            copy.Payload = new EventPayload();
            copy.Payload.StartUp = this.Payload.StartUp;
            copy.Payload.CommandComplate = this.Payload.CommandComplate;
            copy.Payload.AdvertisingReport = this.Payload.AdvertisingReport.Clone();
            return copy;
        }

        /// <summary>
        /// 待ち受けるイベントとの比較(パケットタイプ、イベント、全長、Start Up/Command Completeのペイロード)
        /// </summary>
        public override bool Equals(object obj)
        {
            BACI_EventMessage other = obj as BACI_EventMessage;
            if (other == null)
            {
                return false;
            }
            return this.PacketType == other.PacketType
                && this.EventType == other.EventType
                && this.TotalLength == other.TotalLength
                && this.Payload.StartUp.status == other.Payload.StartUp.status
                && this.Payload.CommandComplate.commandCode == other.Payload.CommandComplate.commandCode
                && this.Payload.CommandComplate.status == other.Payload.CommandComplate.status
                && this.Payload.CommandComplate.commandParameterLength == other.Payload.CommandComplate.commandParameterLength;
        }

        public override int GetHashCode()
        {
            // Packs the three byte-sized header fields into one int: packet 0x04, event 0x0E and
            // length 4 give 0x040E04. Messages equal under Equals share these fields, so their
            // hashes match.
            return ((int)this.PacketType << 16) | ((int)this.EventType << 8) | this.TotalLength;
        }
    }
}
