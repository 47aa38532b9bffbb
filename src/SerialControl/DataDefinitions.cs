/*
 * Packs device settings into fixed-layout byte blocks and reads them back, with one type per
 * block: logger thresholds and intervals, firmware version, BLE intervals, and RFID with QR data.
 * Each ConvertByteArray writes fields in a fixed order with BitConverter, which uses the
 * platform's byte order, and adds zero padding. The matching parse method walks the same offsets,
 * so both must be changed together. Parsing writes into the receiving instance, so for the structs
 * it must be called on a variable rather than a copy. The RFID block is read from two buffers: a
 * 25-byte header, then the 246-byte QR code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace LoggerReferenceTool.SerialControl
{
    /// <summary>
    /// The block is 60 bytes. After SensingInterval at offset 24 come the impact byte at 26, two
    /// constant bytes, three pad bytes, the six-byte UniqID at 32 and four pad bytes. The humidity
    /// fields fill offsets 42 to 59.
    /// </summary>
    public struct LOGGER_PARAMETERS
    {
        public uint InitialTimeStamp;
        public UInt16 TempUnit;
        public Int16 HTEL;
        public Int16 LTEL;
        public Int16 HTWL;
        public uint HTWLTime;
        public Int16 LTWL;
        public uint LTWLTime;
        public UInt16 SensingInterval;
        public byte ImpactDetectingValue;
        /// <summary>
        /// These are constants, so they are always written as 0, and ParseByteArray skips their
        /// bytes instead of reading them.
        /// </summary>
        public const byte LigMode = 0;
        public const byte StartOption = 0;
        public UInt64 UniqID;
        public UInt16 HHumdyEL;
        public UInt16 LHumdyEL;
        public UInt16 HHumdyWL;
        public uint HHumdyWLTime;
        public UInt16 LHumdyWL;
        public uint LHumdyWLTime;

        public byte[] ConvertByteArray()
        {
            List<byte> UploadDataBytes = new List<byte>();
            UploadDataBytes.AddRange(BitConverter.GetBytes(InitialTimeStamp));
            UploadDataBytes.AddRange(BitConverter.GetBytes(TempUnit));
            UploadDataBytes.AddRange(BitConverter.GetBytes(HTEL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(LTEL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(HTWL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(HTWLTime));
            UploadDataBytes.AddRange(BitConverter.GetBytes(LTWL));
            // Two zero bytes put LTWLTime at offset 20, a multiple of four; ParseByteArray skips
            // the same two bytes.
            UploadDataBytes.AddRange(new byte[2]);
            UploadDataBytes.AddRange(BitConverter.GetBytes(LTWLTime));
            UploadDataBytes.AddRange(BitConverter.GetBytes(SensingInterval));
            UploadDataBytes.Add(ImpactDetectingValue);
            UploadDataBytes.Add(LigMode);
            UploadDataBytes.Add(StartOption);
            UploadDataBytes.AddRange(new byte[3]);
            // Only the low six bytes of UniqID are written, so values of 2^48 or more lose their
            // upper bits on a round trip.
            UploadDataBytes.AddRange(BitConverter.GetBytes(UniqID).Take(6));
            UploadDataBytes.AddRange(new byte[2]);
            UploadDataBytes.AddRange(new byte[2]);

            UploadDataBytes.AddRange(BitConverter.GetBytes(HHumdyEL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(LHumdyEL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(HHumdyWL));
            UploadDataBytes.AddRange(BitConverter.GetBytes(HHumdyWLTime));
            UploadDataBytes.AddRange(BitConverter.GetBytes(LHumdyWL));
            UploadDataBytes.AddRange(new byte[2]);
            UploadDataBytes.AddRange(BitConverter.GetBytes(LHumdyWLTime));
            return UploadDataBytes.ToArray();
        }

        /// <summary>
        /// Needs at least 60 bytes, or BitConverter throws. Fills this instance and returns a copy
        /// of it.
        /// </summary>
        public LOGGER_PARAMETERS ParseByteArray(byte[] bytes)
        {
            int index = 0;
            InitialTimeStamp = BitConverter.ToUInt32(bytes, index);
            index += sizeof(uint);
            TempUnit = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            HTEL = BitConverter.ToInt16(bytes, index);
            index += sizeof(Int16);
            LTEL = BitConverter.ToInt16(bytes, index);
            index += sizeof(Int16);
            HTWL = BitConverter.ToInt16(bytes, index);
            index += sizeof(Int16);
            HTWLTime = BitConverter.ToUInt32(bytes, index);
            index += sizeof(uint);
            LTWL = BitConverter.ToInt16(bytes, index);
            index += sizeof(Int16);
            index += sizeof(Int16);
            LTWLTime = BitConverter.ToUInt32(bytes, index);
            index += sizeof(uint);
            SensingInterval = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            ImpactDetectingValue = bytes[index];
            // These two steps skip the impact byte, the two constant bytes and the three pad
            // bytes, landing on UniqID at offset 32.
            index += 3;
            index += 3;
            // The new eight-byte buffer starts zeroed, so the six-byte id reads back with its top
            // two bytes zero.
            byte[] tempOIDBytes = new byte[8];
            Array.Copy(bytes, index, tempOIDBytes, 0, 6);
            UniqID = BitConverter.ToUInt64(tempOIDBytes, 0);
            index += 6;
            index += 2;
            index += 2;

            HHumdyEL = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            LHumdyEL = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            HHumdyWL = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            HHumdyWLTime = BitConverter.ToUInt32(bytes, index);
            index += sizeof(uint);
            LHumdyWL = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            index += 2;
            LHumdyWLTime = BitConverter.ToUInt32(bytes, index);
            index += sizeof(uint);
            return this;
        }
    }

    public struct FIRM_VERSION
    {
        public byte MajorVer;
        public byte MinorVer;
        public byte Revision;
        
        public byte[] ConvertByteArray()
        {
            List<byte> UploadDataBytes = new List<byte>()
            {
                MajorVer, MinorVer, Revision
            };
            return UploadDataBytes.ToArray();
        }

        /// <summary>
        /// Needs at least three bytes; returns true whenever it does not throw.
        /// </summary>
        public bool ParseByteArray(byte[] bytes)
        {
            int index = 0;
            MajorVer = bytes[index];
            index += sizeof(byte);
            MinorVer = bytes[index];
            index += sizeof(byte);
            Revision = bytes[index];
            index += sizeof(byte);
            return true;
        }
    }

    public struct BLE_PARAMETERS
    {
        public UInt16 FastInterval;
        public UInt16 SlowInterval;
        public UInt16 Fast2Slow;
        public byte[] ConvertByteArray()
        {
            List<byte> UploadDataBytes = new List<byte>();
            UploadDataBytes.AddRange(BitConverter.GetBytes(FastInterval));
            UploadDataBytes.AddRange(BitConverter.GetBytes(SlowInterval));
            // Fast2Slow is sent in tens and rebuilt by multiplying by ten, so the units digit is
            // lost: 1234 goes out as 123 and reads back as 1230.
            UploadDataBytes.AddRange(BitConverter.GetBytes((UInt16)(Fast2Slow / 10)));
            // Two zero bytes complete an eight-byte block, and ParseByteArray skips them.
            UploadDataBytes.AddRange(new byte[2]);
            return UploadDataBytes.ToArray();
        }

        public bool ParseByteArray(byte[] bytes)
        {
            int index = 0;
            FastInterval = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            SlowInterval = BitConverter.ToUInt16(bytes, index);
            index += sizeof(UInt16);
            Fast2Slow = (UInt16)(BitConverter.ToUInt16(bytes, index) * 10);
            index += sizeof(UInt16);
            index += 2;
            return true;
        }
    }

    public class RFID_PARAMETERS
    {
        public byte EpcDatalen;
        public byte[] EpcData;
        public uint KillPwd;
        public uint AccPwd;
        public UInt16 LockStatus;
        public byte QRCodeType;
        public byte QRCodeMag;
        public byte[] QRCode;

        public RFID_PARAMETERS() {
            EpcDatalen = 0;
            // ParseByteArray1, ParseByteArray2, SetEpcData and SetQRCode copy into these arrays in
            // place, so their lengths of 12 and 246 must stay. With those lengths,
            // ConvertByteArray yields 1+12+4+4+2+1+1+246 = 271 bytes.
            EpcData = new byte[12];
            KillPwd = 0;
            AccPwd = 0;
            LockStatus = 0;
            QRCodeType = 0;
            QRCodeMag = 1;
            QRCode = new byte[246];
        }

        public byte[] ConvertByteArray() {
            List<byte> UploadDataBytes = new List<byte>() { EpcDatalen };
            UploadDataBytes.AddRange(EpcData);
            UploadDataBytes.AddRange(BitConverter.GetBytes(KillPwd));
            UploadDataBytes.AddRange(BitConverter.GetBytes(AccPwd));
            UploadDataBytes.AddRange(BitConverter.GetBytes(LockStatus));
            UploadDataBytes.Add(QRCodeType);
            UploadDataBytes.Add(QRCodeMag);
            UploadDataBytes.AddRange(QRCode);
            return UploadDataBytes.ToArray();
        }

        /// <summary>
        /// Reads the 25-byte header: length byte at 0, EPC at 1 to 12, passwords at 13 and 17, lock
        /// status at 21, and QR type and QRCodeMag at 23 and 24. The QR code itself comes from
        /// ParseByteArray2.
        /// </summary>
        public bool ParseByteArray1(byte[] bytes)
        {
            EpcDatalen = bytes[0];
            Array.Copy(bytes, 1, EpcData, 0, 12);
            KillPwd = BitConverter.ToUInt32(bytes, 13);
            AccPwd = BitConverter.ToUInt32(bytes, 17);
            LockStatus = BitConverter.ToUInt16(bytes, 21);
            QRCodeType = bytes[23];
            QRCodeMag = bytes[24];
            return true;
        }

        public bool ParseByteArray2(byte[] bytes) {
            Array.Copy(bytes, 0, QRCode, 0, 246);
            return true;
        }

        /// <summary>
        /// Copies dlen bytes and zero-fills the rest of the 12. A dlen above 12 or above
        /// bytes.Length throws. EpcDatalen is left unchanged.
        /// </summary>
        public void SetEpcData(byte[] bytes, byte dlen) {
            for (byte i = 0; i < dlen; i++) {
                EpcData[i] = bytes[i];
            }
            for (byte i = dlen; i < 12; i++) {
                EpcData[i] = 0;
            }
        }

        /// <summary>
        /// Copies dlen bytes and zero-fills up to 246. A dlen above 246 or above bytes.Length
        /// throws.
        /// </summary>
        public void SetQRCode(byte[] bytes, int dlen) {
            int i = 0;
            for (; i < dlen; i++) {
                QRCode[i] = bytes[i];
            }
            for (; i < 246; i++) {
                QRCode[i] = 0;
            }
        }
    }
}
