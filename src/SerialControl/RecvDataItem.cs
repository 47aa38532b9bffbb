/*
 * Describes one field of a received frame for a table-driven parser: the parser state it applies
 * in, the state that follows once Length bytes are taken, the field's Offset, and optionally a
 * byte the incoming data must equal.
 */
using System;

namespace LoggerReferenceTool.SerialControl
{
    public class RecvDataItem
    {
        public int Status { get; private set; }
        public int Next_status { get; private set; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public byte CompareData { get; private set; }
        public bool IsCompare { get; private set; }

        public RecvDataItem(int _status, int _next_status, int _offset, int _length)
        {
            Status = _status;
            Next_status = _next_status;
            Offset = _offset;
            Length = _length;
            CompareData = 0;
            IsCompare = false;
        }

        /// <summary>
        /// Only this constructor turns on IsCompare, so a field built with the other constructor
        /// accepts any byte value.
        /// </summary>
        public RecvDataItem(int _status, int _next_status, int _offset, int _length, Byte _checkData)
        {
            Status = _status;
            Next_status = _next_status;
            Offset = _offset;
            Length = _length;
            CompareData = _checkData;
            IsCompare = true;

        }

        public void SetLength(int length)
        {
            Length = length;
        }
        public void SetOffset(int offset)
        {
            Offset = offset;
        }

    }
}
