/*
 * Edits RFID tag settings (EPC bytes, kill and access passwords, per-bank lock actions) and a QR
 * code, then packs them into an RFID_PARAMETERS object raised through DownloadEvent. As the user
 * types, the text-change handlers paint invalid fields yellow, and GetEnDownload reads those
 * colors back to enable Download, so background color is the shared validation state.
 * QRCodeShow_Click builds a QRCodeData and keeps it in myqrdata, which Mag_Changed, GetQRCodeType
 * and GetQRCode read later. UpdateSetting loads values from a parameter object, and
 * ReadInitSetting resets every field to its default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using QRCoder;
using LoggerReferenceTool.SerialControl;

namespace LoggerReferenceTool
{
    public partial class UserControl6 : UserControl
    {
        /// <summary>
        /// Values 0 to 12, so the EpcDataLen index equals the value and the top value matches the
        /// twelve EpcData boxes.
        /// </summary>
        private static int[] EpcDataLenList = new int[]{0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12};
        /// <summary>
        /// The position of each string is the 2-bit code stored per bank in LockStatus, so
        /// reordering these changes what GetLockStatus writes and how UpdateSetting decodes it.
        /// </summary>
        private static string[] LockActionList = new string[] {
            "R/W permit from open and secure state",
            "R/W permit permanently from open and secure state",
            "R/W permit from secure state",
            "R/W not allowed"
        };

        public class DownloadEventArgs : EventArgs
        {
            private RFID_PARAMETERS _param;

            public DownloadEventArgs(RFID_PARAMETERS param)
            {
                _param = param;
            }
            public RFID_PARAMETERS Param { get { return _param; } }
        }
        public delegate void DownloadEventHandler(object sender, DownloadEventArgs args);
        /// <summary>
        /// DLButton_Click raises this without a null check, so a subscriber must be attached before
        /// Download is clicked.
        /// </summary>
        public event DownloadEventHandler DownloadEvent;

        /// <summary>
        /// Holds the last QR code accepted by QRCodeShow_Click (version 6 or lower), or null. The
        /// control disposes it when it is replaced.
        /// </summary>
        private QRCodeData myqrdata;

        public UserControl6()
        {
            InitializeComponent();

            // Disables the whole control, children included, until a connection is reported.
            UpdateConnectStatus(false);

            myqrdata = null;
            // The lists are filled before ReadInitSetting because it sets SelectedIndex to 0,
            // which would throw on an empty list.
            foreach (int n in EpcDataLenList)
                EpcDataLen.Items.Add(n);
            foreach (String m in LockActionList)
            {
                UserLockAction.Items.Add(m);
                TidLockAction.Items.Add(m);
                EpcLockAction.Items.Add(m);
                KillLockAction.Items.Add(m);
                AccLockAction.Items.Add(m);
            }
            // Mag_Changed and DLButton_Click work on the displayed Text of this box, not on the
            // selected item.
            QRCodeMag.Items.AddRange(new object[] { 1, 2, 4 });
            ReadInitSetting();
        }

        public void UpdateConnectStatus(bool isConnect)
        {
            ConnectStatus.Text = isConnect ? "Connect" : "Disconnect";
            this.Enabled = isConnect;
        }

        /// <summary>
        /// Decodes each field back into the controls, and each Text assignment fires the validation
        /// handlers. Any exception, such as an EpcData array shorter than 12, is swallowed, so
        /// fields assigned before the failure keep their new values. The QR text and image are not
        /// restored.
        /// </summary>
        public void UpdateSetting(RFID_PARAMETERS param)
        {
            try
            {
                EpcDataLen.Text = param.EpcDatalen.ToString();
                EpcData1.Text = param.EpcData[0].ToString("x2");
                EpcData2.Text = param.EpcData[1].ToString("x2");
                EpcData3.Text = param.EpcData[2].ToString("x2");
                EpcData4.Text = param.EpcData[3].ToString("x2");
                EpcData5.Text = param.EpcData[4].ToString("x2");
                EpcData6.Text = param.EpcData[5].ToString("x2");
                EpcData7.Text = param.EpcData[6].ToString("x2");
                EpcData8.Text = param.EpcData[7].ToString("x2");
                EpcData9.Text = param.EpcData[8].ToString("x2");
                EpcData10.Text = param.EpcData[9].ToString("x2");
                EpcData11.Text = param.EpcData[10].ToString("x2");
                EpcData12.Text = param.EpcData[11].ToString("x2");

                KillPwd.Text = param.KillPwd.ToString("x8");
                AccPwd.Text = param.AccPwd.ToString("x8");

                // Each bank takes two bits. For example, LockStatus 0x124 (292) gives User 0, TID
                // 1, EPC 2, Access 0 and Kill 1.
                UserLockAction.SelectedIndex = (param.LockStatus >> 0) & 0x3;
                TidLockAction.SelectedIndex = (param.LockStatus >> 2) & 0x3;
                EpcLockAction.SelectedIndex = (param.LockStatus >> 4) & 0x3;
                AccLockAction.SelectedIndex = (param.LockStatus >> 6) & 0x3;
                KillLockAction.SelectedIndex = (param.LockStatus >> 8) & 0x3;

                QRCodeMag.Text = param.QRCodeMag.ToString();
            }
            catch (Exception){ }
        }

        /// <summary>
        /// Setting Text fires the change handlers, which clears any yellow marks and recomputes
        /// Download. myqrdata and the shown image are left as they are.
        /// </summary>
        private void ReadInitSetting()
        {
            EpcDataLen.SelectedIndex = 0;
            EpcData1.Text = "00";
            EpcData2.Text = "00";
            EpcData3.Text = "00";
            EpcData4.Text = "00";
            EpcData5.Text = "00";
            EpcData6.Text = "00";
            EpcData7.Text = "00";
            EpcData8.Text = "00";
            EpcData9.Text = "00";
            EpcData10.Text = "00";
            EpcData11.Text = "00";
            EpcData12.Text = "00";
            KillPwd.Text = "00000000";
            AccPwd.Text = "00000000";
            UserLockAction.SelectedIndex = 0;
            TidLockAction.SelectedIndex = 0;
            EpcLockAction.SelectedIndex = 0;
            KillLockAction.SelectedIndex = 0;
            AccLockAction.SelectedIndex = 0;
            QRCodeMag.SelectedIndex = 0;
            QRCodeText.Text = "";
        }

        private void UserControl6_Load(object sender, EventArgs e)
        {

        }

        private enum State
        {
            OK,
            NG
        }
        /// <summary>
        /// Returns NG when the length differs from _dlen or when any character, after lowercasing,
        /// is outside 0-9 and a-f. For example, "1G" with length 2 fails on 'g', and an empty box
        /// fails on length. Non-ASCII characters become '?' under ASCII encoding and are also
        /// rejected.
        /// </summary>
        private State CheckTextHex(TextBox _tbox, int _dlen)
        {
            State _state = State.OK;

            if (_tbox.Text.Length != _dlen)
            {
                _state = State.NG;
            }

            byte[] byteArray = Encoding.ASCII.GetBytes(_tbox.Text.ToLower());
            foreach (byte b in byteArray)
            {
                if(b < '0' || b > '9')
                    if( b < 'a' || b > 'f')
                        _state = State.NG;
            }

            return _state;
        }

        private void Pwd_Changed(object sender, EventArgs e)
        {
            if (CheckTextHex((TextBox)sender, 8) == State.OK)
            {
                ((TextBox)sender).BackColor = Color.White;
                DLButton.Enabled = true;
            }
            else
            {
                ((TextBox)sender).BackColor = Color.Yellow;
                DLButton.Enabled = false;
            }

            // This final assignment decides the button state, so one invalid field anywhere keeps
            // Download disabled even when this box is valid.
            DLButton.Enabled = GetEnDownload();
        }

        private void EpcData_Changed(object sender, EventArgs e)
        {
            if (CheckTextHex((TextBox)sender, 2) == State.OK)
            {
                ((TextBox)sender).BackColor = Color.White;
            }
            else
            {
                ((TextBox)sender).BackColor = Color.Yellow;
            }

            DLButton.Enabled = GetEnDownload();
        }

        /// <summary>
        /// Magnification 4 is flagged yellow when the current code is version 3 or higher. When no
        /// code exists, nothing is flagged or recomputed.
        /// </summary>
        private void Mag_Changed(object sender, EventArgs e)
        {
            if (myqrdata == null)
                return;

            if (QRCodeMag.Text == "4" && myqrdata.Version >= 3)
            {
                QRCodeMag.BackColor = Color.Yellow;
            }
            else
            {
                QRCodeMag.BackColor = Color.White;
            }

            DLButton.Enabled = GetEnDownload();
        }

        /// <summary>
        /// Encodes the text at error-correction level M and keeps the result only if it is version
        /// 6 or lower. The old code and image are disposed before the size check, so a rejected
        /// text leaves no code and GetQRCode returns all zeros.
        /// </summary>
        private void QRCodeShow_Click(object sender, EventArgs e)
        {

            QRCoder.QRCodeGenerator qrg = new QRCoder.QRCodeGenerator();
            QRCoder.QRCodeData data = qrg.CreateQrCode(QRCodeText.Text, QRCoder.QRCodeGenerator.ECCLevel.M);
            qrg.Dispose();
            // The previous code and picture are replaced below, so they are released here.
            if (myqrdata != null)
                myqrdata.Dispose();
            if (QRCodeImage.Image != null)
                QRCodeImage.Image.Dispose();

            // Version 6 is 41 modules square, and at 6 bytes per 41-bit row this fills exactly the
            // 246 bytes GetQRCode allocates.
            if (data.Version <= 6)
            {
                myqrdata = data;
                QRCode qr = new QRCode(data);
                // The preview uses 3 pixels per module and does not depend on the magnification
                // setting.
                QRCodeImage.Image = qr.GetGraphic(3);
                QRCodeInfo.Text = "Type: " + data.Version + ". Error Correct Lvel: M.";

                // Repeats the Mag_Changed check, because a new version can change whether
                // magnification 4 is allowed.
                if (QRCodeMag.Text == "4" && myqrdata.Version >= 3)
                {
                    QRCodeMag.BackColor = Color.Yellow;
                }
                else
                {
                    QRCodeMag.BackColor = Color.White;
                }

                DLButton.Enabled = GetEnDownload();
            }
            else
            {
                data.Dispose();
                myqrdata = null;
                QRCodeInfo.Text = "Can Not Generate.";
                QRCodeImage.Image = null;
            }

        }

        private void IniButton_Click(object sender, EventArgs e)
        {
            ReadInitSetting();
        }

        /// <summary>
        /// The Convert calls throw on malformed text, so this relies on the button being disabled
        /// while any field is yellow. The QR bitmap is always sent as 246 bytes.
        /// </summary>
        private void DLButton_Click(object sender, EventArgs e)
        {
            RFID_PARAMETERS _param = new RFID_PARAMETERS();

            _param.EpcDatalen = Convert.ToByte(EpcDataLen.Text);
            _param.SetEpcData(GetEpcDataArray(), _param.EpcDatalen); 
            _param.KillPwd = Convert.ToUInt32(KillPwd.Text, 16);
            _param.AccPwd = Convert.ToUInt32(AccPwd.Text, 16);
            _param.LockStatus = GetLockStatus();
            _param.QRCodeMag = Convert.ToByte(QRCodeMag.Text);
            _param.QRCodeType = GetQRCodeType();
            _param.SetQRCode(GetQRCode(), 246);

            DownloadEvent(this, new DownloadEventArgs(_param));
        }

        private byte[] GetEpcDataArray()
        {
            return new byte[] { 
                Convert.ToByte(EpcData1.Text, 16), 
                Convert.ToByte(EpcData2.Text, 16),
                Convert.ToByte(EpcData3.Text, 16), 
                Convert.ToByte(EpcData4.Text, 16),
                Convert.ToByte(EpcData5.Text, 16), 
                Convert.ToByte(EpcData6.Text, 16),
                Convert.ToByte(EpcData7.Text, 16), 
                Convert.ToByte(EpcData8.Text, 16),
                Convert.ToByte(EpcData9.Text, 16), 
                Convert.ToByte(EpcData10.Text, 16), 
                Convert.ToByte(EpcData11.Text, 16), 
                Convert.ToByte(EpcData12.Text, 16) 
            };
        }

        /// <summary>
        /// Inverse of the UpdateSetting decoding. For example, Kill 1, Access 0, EPC 2, TID 1 and
        /// User 0 give 256 + 0 + 32 + 4 + 0 = 292 (0x124).
        /// </summary>
        private ushort GetLockStatus()
        {
            return Convert.ToUInt16(
                (Convert.ToUInt16(KillLockAction.SelectedIndex) << 8) + 
                (Convert.ToUInt16(AccLockAction.SelectedIndex) << 6) + 
                (Convert.ToUInt16(EpcLockAction.SelectedIndex) << 4) + 
                (Convert.ToUInt16(TidLockAction.SelectedIndex) << 2) +
                (Convert.ToUInt16(UserLockAction.SelectedIndex) << 0)
                );
        }

        /// <summary>
        /// Returns 0 when no code is held, otherwise the QR version number.
        /// </summary>
        private byte GetQRCodeType()
        {
            byte b = 0;
            if (myqrdata != null)
                b = Convert.ToByte(myqrdata.Version);
            return b;
        }

        /// <summary>
        /// Skips the four outer rows and columns of the module matrix and packs each remaining row
        /// least-significant bit first. Every row starts on a fresh byte. For example, a version 1
        /// code has a 29-module matrix, which leaves 21 rows of 21 bits, 3 bytes each, so 63 bytes
        /// are used and the rest stay zero.
        /// </summary>
        private byte[] GetQRCode()
        {
            byte[] qrCode = new byte[246];

            if (myqrdata == null)
                return qrCode;

            List<BitArray> list_ba = myqrdata.ModuleMatrix;

            int i = 0;
            int j = 0;
            int k = 0;

            for (int y = 0; y < list_ba.Count; ++y)
            {
                // The matrix is square, so the row count also bounds the columns below.
                if (y >= 4 && y < (list_ba.Count - 4))
                {
                    k = 0;
                    foreach (var item in list_ba[y])
                    {
                        if (k >= 4 && k < (list_ba.Count - 4))
                        {
                            qrCode[i] |= (byte)(Convert.ToByte((bool)item) << j);
                            ++j;
                            if (j == 8)
                            {
                                j = 0;
                                ++i;
                            }
                        }
                        ++k;
                    }
                    // Advances past the partly filled last byte of the row. QR widths are 21 plus
                    // a multiple of 4, which is always odd, so the bit counter never lands on
                    // exactly 8 at a row end.
                    ++i;
                    j = 0;
                }
            }

            return qrCode;
        }

        /// <summary>
        /// Yellow is the only invalid marker. The twelve EPC boxes, both passwords and the
        /// magnification box are checked; the QR text itself is not.
        /// </summary>
        private bool GetEnDownload()
        {
            if (EpcData1.BackColor == Color.Yellow)
                return false;
            if (EpcData2.BackColor == Color.Yellow)
                return false;
            if (EpcData3.BackColor == Color.Yellow)
                return false;
            if (EpcData4.BackColor == Color.Yellow)
                return false;
            if (EpcData5.BackColor == Color.Yellow)
                return false;
            if (EpcData6.BackColor == Color.Yellow)
                return false;
            if (EpcData7.BackColor == Color.Yellow)
                return false;
            if (EpcData8.BackColor == Color.Yellow)
                return false;
            if (EpcData9.BackColor == Color.Yellow)
                return false;
            if (EpcData10.BackColor == Color.Yellow)
                return false;
            if (EpcData11.BackColor == Color.Yellow)
                return false;
            if (EpcData12.BackColor == Color.Yellow)
                return false;

            if (KillPwd.BackColor == Color.Yellow)
                return false;

            if (AccPwd.BackColor == Color.Yellow)
                return false;

            if (QRCodeMag.BackColor == Color.Yellow)
                return false;

            return true;
        }
    }
}
