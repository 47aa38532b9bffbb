/*
 * Wraps a growable byte list used as a frame buffer: the parser appends one byte at a time,
 * ClearData empties it for reuse, and ToArrayData or ToByteData read it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace LoggerReferenceTool.SerialControl
{
    /// <summary>
    /// シリアル送受信するデータを保持するデータクラス
    /// </summary>
    public class TransData
    {
        public List<Byte> Data { get; private set; }

        public TransData()
        {
            Data = new List<byte>();
        }

        public TransData(List<Byte> buff)
        {
            // The list is copied, so Clone and this constructor never share storage with the
            // source.
            Data = new List<byte>(buff);
        }

        public TransData(Byte[] buff)
        {
            Data = new List<byte>(buff.Length);
            SetArrayData(buff);
        }

        public void ClearData()
        {
            Data.Clear();
        }

        public void AddData(Byte srcData)
        {
            Data.Add(srcData);
        }

        public void AddData(Byte[] srcArray)
        {

            foreach (Byte temp in srcArray)
            {
                Data.Add(temp);
            }
        }

        public void SetArrayData(Byte[] srcArray)
        {
            ClearData();
            AddData(srcArray);
        }

        public Byte[] ToArrayData()
        {
            return Data.ToArray();
        }

        public Byte ToByteData(int idx)
        {
            if (idx >= Data.Count)
            {
                // An index at or past the end yields 0 instead of throwing.
                return new Byte();
            }
            else
            {
                return Data.ToArray()[idx];
            }
        }

        public int GetLength()
        {
            return Data.Count;
        }

        public TransData Clone()
        {
            return new TransData(this.Data);
        }
    }
}
