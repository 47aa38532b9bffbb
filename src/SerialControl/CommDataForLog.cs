/*
 * Holds one communication record for a log: time text, type, direction and raw bytes.
 */
using System.IO.Ports;
using System.Windows.Forms;

namespace LoggerReferenceTool.SerialControl
{
    public struct CommDataForLog
    {
        public string datetime;
        public string dataType;
        public string direction;
        public byte[] dataArray;
    }
}
