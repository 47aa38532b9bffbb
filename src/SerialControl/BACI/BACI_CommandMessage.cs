/*
 * Builds an outgoing command of packet type, opcode and a zero-filled body whose length is fixed
 * at construction. Set_BACI_Configure writes scan settings into the front of that body.
 */
using System;

namespace LoggerReferenceTool.SerialControl.BACI
{
    /// <summary>
    /// BACIコマンドメッセージ [パケットタイプ][オペコード][ボディ長][ボディ]
    /// </summary>
    public class BACI_CommandMessage : BACI_Message
    {
        /// <summary>
        /// オペコード
        /// </summary>
        public enOpcodeType OpcodeType { get; set; }

        /// <summary>
        /// ボディ
        /// </summary>
        public byte[] Body { get; set; }

        public BACI_CommandMessage(enPacketType packetType, enOpcodeType opcode)
            : this(packetType, opcode, 0)
        {
        }

        /// <summary>
        /// The two-argument form passes 0 here, giving an empty body that Set_BACI_Configure cannot
        /// write into.
        /// </summary>
        public BACI_CommandMessage(enPacketType packetType, enOpcodeType opcode, byte length)
        {
            this.PacketType = packetType;
            this.OpcodeType = opcode;
            this.Body = new byte[length];
        }

        /// <summary>
        /// Configureのスキャンパラメータをボディの先頭に設定する(残りは0のまま)
        /// </summary>
        public void Set_BACI_Configure(byte scanType, ushort scanInterval, ushort scanWindow, byte ownAddressType, byte filterPolicy)
        {
            // Writes offsets 0 to 6, so the body needs at least 7 bytes or an exception follows.
            // BitConverter uses the machine's byte order, which is little-endian on common
            // platforms, so an interval of 0x0010 lands as 10 00 at offsets 1 and 2.
            this.Body[0] = scanType;
            BitConverter.GetBytes(scanInterval).CopyTo(this.Body, 1);
            BitConverter.GetBytes(scanWindow).CopyTo(this.Body, 3);
            this.Body[5] = ownAddressType;
            this.Body[6] = filterPolicy;
        }
    }
}
