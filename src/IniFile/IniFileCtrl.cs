/*
 * Loads the program's settings from an ini file in the current working directory into static
 * fields through the Win32 private-profile calls, and writes back the four serial-number values.
 * Each nested class owns one ini section. Its ReadKeyValue resets its fields to defaults, walks
 * its key enum, asks the file for each key name and parses any text returned, falling back to the
 * default when parsing fails. Section and key names are the enum member names taken with ToString,
 * so the enums define the file's layout. WriteSerialNoCtrl stores new serial values in the fields,
 * writes them as zero-padded hex text that the readers accept again, and appends the last number
 * to a history text file in the same directory. The fields are static and shared, so other code
 * sees whatever the most recent read or write left in them.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace LoggerReferenceTool.IniFile
{
    /// <summary>
    /// iniファイル操作クラス
    /// </summary>
    public class IniFileCtrl
    {
        #region DLLimport

        /// <summary>
        /// Win32 call that copies the value of a key in a section into the buffer and returns the
        /// number of characters copied. Values longer than the buffer come back truncated, and with
        /// an empty default a missing key returns 0.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileString")]
        public static extern uint
        GetPrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            StringBuilder lpReturnedString,
            uint nSize,
            string lpFileName
        );

        /// <summary>
        /// Same lookup bound to the single-byte ANSI entry point, filling a byte array instead of a
        /// StringBuilder so the caller receives the raw bytes of the value.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileStringA")]
        public static extern uint
        GetPrivateProfileStringByByteArray(
            string lpAppName,
            string lpKeyName,
            string lpDefault,
            byte[] lpReturnedString,
            uint nSize,
            string lpFileName
        );

        /// <summary>
        /// Returns the key's value read as an integer, or nDefault when the key is missing from the
        /// section or the file.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "GetPrivateProfileInt")]
        public static extern uint
        GetPrivateProfileInt(
            string lpAppName,
            string lpKeyName,
            Int32 nDefault,
            string lpFileName
        );

        /// <summary>
        /// Writes lpString as the key's value, creating the file, section and key as needed;
        /// returns nonzero on success.
        /// </summary>
        [DllImport("KERNEL32.DLL", EntryPoint = "WritePrivateProfileString")]
        public static extern uint
        WritePrivateProfileString(
            string lpAppName,
            string lpKeyName,
            string lpString,
            string lpFileName
        );
        #endregion

        //********************************************************************
        //***  メンバ
        //********************************************************************
        static string strIniFile = "\\LoggerReferenceTool.ini";
        /// <summary>
        /// Both names begin with a backslash because GetIniFileName and GetLogFileName append them
        /// directly to the current directory path.
        /// </summary>
        static string strLogFile = "\\SerialNoHistory.txt";


        /// <summary>
        /// 基本設定
        /// </summary>
        public class clsGeneralSetting
        {
            // 基本設定
            public static decimal decHTEL;
            public static decimal decLTEL;
            public static decimal decHTWL;
            public static decimal decLTWL;
            public static decimal decTotalTimeOverHTWL;
            /// <summary>
            /// Kept as the raw text read from the file, with no mapping to a number; the default is
            /// "sec".
            /// </summary>
            public static string strTotalTimeOverHTWL_Select;
            public static decimal decTotalTimeOverLTWL;
            public static string strTotalTimeOverLTWL_Select;
            /// <summary>
            /// Holds 0 or 1, where 1 comes only from the SensingInterval_Select text "min" in any
            /// letter case. The seconds and minutes values below are read whichever is chosen.
            /// </summary>
            public static int intSensingInterval_Select;
            public static decimal decSensingIntervalSeconds;
            public static decimal decSensingIntervalMinutes;
            /// <summary>
            /// The four serial fields are loaded here from hex text, reloaded on their own by
            /// ReadSerialNoCtrl, and replaced by WriteSerialNoCtrl, which also saves them to the
            /// ini file.
            /// </summary>
            public static UInt16 ui16SerialBaseNo;
            public static UInt16 ui16SerialIncrementValue;
            public static UInt16 ui16SerialNextNo;
            public static UInt16 ui16SerialLastNo;
            /// <summary>
            /// Holds 0 or 1, where 1 comes only from the text "step". The single threshold value
            /// and the step count below are both read whichever is chosen.
            /// </summary>
            public static int intImpactDetectingThreshold_Select;
            public static decimal decImpactDetectingThresholdValue;
            public static int intImpactDetectingThresholdStep;
            /// <summary>
            /// Holds 0 or 1, where 1 comes only from the text "manual". The date and time parts
            /// after it are read either way and are not checked against calendar ranges.
            /// </summary>
            public static int intRTCSetting_Select;
            public static decimal decRTCSetting_Year;
            public static decimal decRTCSetting_Month;
            public static decimal decRTCSetting_Day;
            public static decimal decRTCSetting_Hour;
            public static decimal decRTCSetting_Minute;
            /// <summary>
            /// Read as a plain decimal number from 0 to 65535; any other text gives 0.
            /// </summary>
            public static UInt16 ui16TempUnit;

            // ネットワーク設定
            public static int intHHEL;
            /// <summary>
            /// These limits are whole numbers. Text with a fraction, such as 12.5, fails
            /// int.TryParse and falls back to 0.
            /// </summary>
            public static int intLHEL;
            public static int intHHWL;
            public static int intLHWL;
            public static decimal decTotalTimeOverHHWL;
            public static string strTotalTimeOverHHWL_Select;
            public static decimal decTotalTimeOverLHWL;
            public static string strTotalTimeOverLHWL_Select;

            /// <summary>
            /// 基本設定読込
            /// </summary>
            public static void ReadKeyValue()
            {
                // iniファイル名 取得
                string stIniFileName = IniFileCtrl.GetIniFileName();

                // 対象Section 取得
                string stSection = enSection.GeneralSetting.ToString();

                // 対象Key 取得
                string stKey;

                // 変数
                StringBuilder sbResult = new StringBuilder(1024);

                // キーリストを定義していない場合は初期設定を行う
                decHTEL = default(decimal);
                decLTEL = default(decimal);
                decHTWL = default(decimal);
                decLTWL = default(decimal);
                // Every field is reset before the loop, so a key removed from the file since an
                // earlier call falls back to its default instead of keeping the old value.
                decTotalTimeOverHTWL = 1;
                strTotalTimeOverHTWL_Select = "sec";
                decTotalTimeOverLTWL = 1;
                strTotalTimeOverLTWL_Select = "sec";
                intSensingInterval_Select = 0;
                decSensingIntervalSeconds = 2;
                decSensingIntervalMinutes = 1;
                ui16SerialBaseNo = 0;
                ui16SerialIncrementValue = 0;
                ui16SerialNextNo = 0;
                ui16SerialLastNo = 0;
                intImpactDetectingThreshold_Select = 0;
                decImpactDetectingThresholdValue = default(decimal);
                intImpactDetectingThresholdStep = 1;
                intRTCSetting_Select = 0;
                decRTCSetting_Year = default(decimal);
                decRTCSetting_Month = 1;
                decRTCSetting_Day = 1;
                decRTCSetting_Hour = default(decimal);
                decRTCSetting_Minute = default(decimal);
                ui16TempUnit = 0;
                intHHEL = default(int);
                intLHEL = default(int);
                intHHWL = default(int);
                intLHWL = default(int);
                decTotalTimeOverHHWL = 1;
                strTotalTimeOverHHWL_Select = "sec";
                decTotalTimeOverLHWL = 1;
                strTotalTimeOverLHWL_Select = "sec";

                // キーリストから設定を確認
                foreach (enKey_GeneralSetting enKey in Enum.GetValues(typeof(enKey_GeneralSetting)))
                {
                    // キー 取得
                    stKey = enKey.ToString();

                    // 文字列取得し、取得状況を確認
                    if (GetPrivateProfileString(stSection, stKey, string.Empty, sbResult, (uint)sbResult.Capacity, stIniFileName) <= 0)
                    {
                        // The call returns the number of characters copied. Because the default
                        // passed is empty, a missing key or an empty value returns 0, and the
                        // field keeps the default set above. The same 1024-character buffer is
                        // reused for every key.
                        continue;
                    }

                    // 頭0x付き文字列の場合はint変換
                    switch (enKey)
                    {
                        // 温度計設定
                        case enKey_GeneralSetting.HTEL:
                            // decimal.TryParse follows the current culture and writes 0 to the out
                            // field when it fails, so text such as 0x1A gives 0 here. The reset
                            // after a failure matters only for fields whose default is not 0.
                            if (!decimal.TryParse(sbResult.ToString(), out decHTEL))
                            {
                                decHTEL = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.LTEL:
                            if (!decimal.TryParse(sbResult.ToString(), out decLTEL))
                            {
                                decLTEL = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.HTWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decHTWL))
                            {
                                decHTWL = default(decimal);
                            }
                            break; 

                        case enKey_GeneralSetting.LTWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decLTWL))
                            {
                                decLTWL = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverHTWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decTotalTimeOverHTWL))
                            {
                                // Restores 1 after a failed parse. Without it, text such as "abc"
                                // would leave 0, since TryParse has already written 0.
                                decTotalTimeOverHTWL = 1;
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverHTWL_Select:
                            // Copied as read. Unlike SensingInterval_Select, this choice is not
                            // mapped to a number.
                            strTotalTimeOverHTWL_Select = sbResult.ToString();
                            break;

                        case enKey_GeneralSetting.TotalTimeOverLTWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decTotalTimeOverLTWL))
                            {
                                decTotalTimeOverLTWL = 1;
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverLTWL_Select:
                            strTotalTimeOverLTWL_Select = sbResult.ToString();
                            break;

                        case enKey_GeneralSetting.SensingInterval_Select:
                            // Ordinal comparison ignoring case: "MIN" gives 1, while "sec" or any
                            // other text gives 0.
                            if (sbResult.ToString().Equals("min", StringComparison.OrdinalIgnoreCase))
                            {
                                intSensingInterval_Select = 1;
                            }
                            else
                            {
                                intSensingInterval_Select = 0;
                            }
                            break;

                        case enKey_GeneralSetting.SensingIntervalSeconds:
                            if (!decimal.TryParse(sbResult.ToString(), out decSensingIntervalSeconds))
                            {
                                // A failed parse restores the default of 2 rather than leaving the
                                // 0 written by TryParse.
                                decSensingIntervalSeconds = 2;
                            }
                            break;

                        case enKey_GeneralSetting.SensingIntervalMinutes:
                            if (!decimal.TryParse(sbResult.ToString(), out decSensingIntervalMinutes))
                            {
                                decSensingIntervalMinutes = 1;
                            }
                            break;

                        case enKey_GeneralSetting.SerialBaseNo:
                            // The pattern allows at most 4 hex digits after leading zeros, the
                            // range of Convert.ToUInt16. Other text, such as a value without the
                            // 0x prefix or above 0xFFFF, leaves 0.
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                // Convert.ToUInt16 with base 16 accepts the 0x prefix, so 0x00FF
                                // gives 255. The pattern check beforehand keeps this call from
                                // throwing on malformed or too-large text.
                                ui16SerialBaseNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialIncrementValue:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialIncrementValue = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialNextNo:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialNextNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialLastNo:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialLastNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.ImpactDetectingThreshold_Select:
                            // "step" in any letter case gives 1; every other text gives 0.
                            if (sbResult.ToString().Equals("step", StringComparison.OrdinalIgnoreCase))
                            {
                                intImpactDetectingThreshold_Select = 1;
                            }
                            else
                            {
                                intImpactDetectingThreshold_Select = 0;
                            }
                            break;

                        case enKey_GeneralSetting.ImpactDetectingThresholdValue:
                            // Accepts 0x followed by one or two hex digits, so the result is 0 to
                            // 255 and fits the decimal field after widening: 0x1F gives 31. Unlike
                            // the serial patterns, no extra leading zeros are allowed, so 0x001F
                            // leaves 0.
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x[0-9a-fA-F]{1,2}$"))
                            {
                                decImpactDetectingThresholdValue = Convert.ToInt32(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.ImpactDetectingThresholdStep:
                            // int.TryParse takes decimal digits only, so a hex value such as 0x05
                            // falls back to 1.
                            if (!int.TryParse(sbResult.ToString(), out intImpactDetectingThresholdStep))
                            {
                                intImpactDetectingThresholdStep = 1;
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Select:
                            if (sbResult.ToString().Equals("manual", StringComparison.OrdinalIgnoreCase))
                            {
                                intRTCSetting_Select = 1;
                            }
                            else
                            {
                                intRTCSetting_Select = 0;
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Year:
                            if (!decimal.TryParse(sbResult.ToString(), out decRTCSetting_Year))
                            {
                                decRTCSetting_Year = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Month:
                            if (!decimal.TryParse(sbResult.ToString(), out decRTCSetting_Month))
                            {
                                // Month and day fall back to 1 and the other date and time parts
                                // to 0. No range check is made, so a month of 13 is kept.
                                decRTCSetting_Month = 1;
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Day:
                            if (!decimal.TryParse(sbResult.ToString(), out decRTCSetting_Day))
                            {
                                decRTCSetting_Day = 1;
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Hour:
                            if (!decimal.TryParse(sbResult.ToString(), out decRTCSetting_Hour))
                            {
                                decRTCSetting_Hour = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.RTCSetting_Minute:
                            if (!decimal.TryParse(sbResult.ToString(), out decRTCSetting_Minute))
                            {
                                decRTCSetting_Minute = default(decimal);
                            }
                            break;

                        case enKey_GeneralSetting.TempUnit:
                            // UInt16.TryParse rejects "-1" and "70000" alike, and both give 0.
                            if (!UInt16.TryParse(sbResult.ToString(), out ui16TempUnit))
                            {
                                ui16TempUnit = 0;
                            }
                            break;

                        // ネットワーク設定
                        case enKey_GeneralSetting.HHEL:
                            if (!int.TryParse(sbResult.ToString(), out intHHEL))
                            {
                                intHHEL = default(int);
                            }
                            break;

                        case enKey_GeneralSetting.LHEL:
                            if (!int.TryParse(sbResult.ToString(), out intLHEL))
                            {
                                intLHEL = default(int);
                            }
                            break;

                        case enKey_GeneralSetting.HHWL:
                            if (!int.TryParse(sbResult.ToString(), out intHHWL))
                            {
                                intHHWL = default(int);
                            }
                            break;

                        case enKey_GeneralSetting.LHWL:
                            if (!int.TryParse(sbResult.ToString(), out intLHWL))
                            {
                                intLHWL = default(int);
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverHHWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decTotalTimeOverHHWL))
                            {
                                decTotalTimeOverHHWL = 1;
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverHHWL_Select:
                            strTotalTimeOverHHWL_Select = sbResult.ToString();
                            break;

                        case enKey_GeneralSetting.TotalTimeOverLHWL:
                            if (!decimal.TryParse(sbResult.ToString(), out decTotalTimeOverLHWL))
                            {
                                decTotalTimeOverLHWL = 1;
                            }
                            break;

                        case enKey_GeneralSetting.TotalTimeOverLHWL_Select:
                            strTotalTimeOverLHWL_Select = sbResult.ToString();
                            break;
                    }
                }
            }

            /// <summary>
            /// シリアルNo制御
            /// </summary>
            public static void ReadSerialNoCtrl()
            {
                // iniファイル名 取得
                string stIniFileName = IniFileCtrl.GetIniFileName();

                // 対象Section 取得
                string stSection = enSection.GeneralSetting.ToString();

                // 対象Key 取得
                string stKey;

                // 変数
                StringBuilder sbResult = new StringBuilder(1024);

                // キーリストを定義していない場合は初期設定を行う
                ui16SerialBaseNo = 0;
                // Only the four serial fields are reset and reread here; all other general
                // settings keep the values left by the last ReadKeyValue.
                ui16SerialIncrementValue = 0;
                ui16SerialNextNo = 0;
                ui16SerialLastNo = 0;

                // キーリストから設定を確認
                for (enKey_GeneralSetting enKey = enKey_GeneralSetting.SerialBaseNo; enKey <= enKey_GeneralSetting.SerialLastNo; enKey++)
                {
                    // キー 取得
                    stKey = enKey.ToString();

                    // 文字列取得し、取得状況を確認
                    if (GetPrivateProfileString(stSection, stKey, string.Empty, sbResult, (uint)sbResult.Capacity, stIniFileName) <= 0)
                    {
                        // As in ReadKeyValue, a missing or empty key leaves that field at 0.
                        continue;
                    }

                    // 頭0x付き文字列の場合はint変換
                    switch (enKey)
                    {
                        // The loop steps from SerialBaseNo to SerialLastNo by enum value, so it
                        // relies on those four members staying adjacent and in this order in
                        // enKey_GeneralSetting. A member inserted between them would also be
                        // looked up but would match no case.
                        case enKey_GeneralSetting.SerialBaseNo:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                // Uses the same pattern as ReadKeyValue, so a value written by
                                // WriteSerialNoCtrl, such as 0x00000000001A, reads back as 26.
                                ui16SerialBaseNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialIncrementValue:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialIncrementValue = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialNextNo:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialNextNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;

                        case enKey_GeneralSetting.SerialLastNo:
                            if (Regex.IsMatch(sbResult.ToString(), @"^0x0*[0-9a-fA-F]{1,4}$"))
                            {
                                ui16SerialLastNo = Convert.ToUInt16(sbResult.ToString(), 16);
                            }
                            break;
                    }
                }
            }

            /// <summary>
            /// シリアルNo制御
            /// </summary>
            /// <param name="ui16BaseNo"></param>
            /// <param name="ui16IncrementValue"></param>
            /// <param name="ui16NextNo"></param>
            /// <param name="ui16LastNo"></param>
            public static void WriteSerialNoCtrl(UInt16 ui16BaseNo, UInt16 ui16IncrementValue, UInt16 ui16NextNo, UInt16 ui16LastNo)
            {
                // iniファイル名 取得
                string stIniFileName = IniFileCtrl.GetIniFileName();

                // 対象Section 取得
                string stSection = enSection.GeneralSetting.ToString();

                // 対象Key 取得
                string stKey;

                // 変数
                string strValue;

                // 領域内へ格納
                ui16SerialBaseNo = ui16BaseNo;
                // The parameters are copied to the static fields first, and the formatting in the
                // loop reads the fields, so the fields and the file hold the same numbers.
                ui16SerialIncrementValue = ui16IncrementValue;
                ui16SerialNextNo = ui16NextNo;
                ui16SerialLastNo = ui16LastNo;

                // キーリストから設定を確認
                for (enKey_GeneralSetting enKey = enKey_GeneralSetting.SerialBaseNo; enKey <= enKey_GeneralSetting.SerialLastNo; enKey++)
                {
                    // キー 取得
                    stKey = enKey.ToString();

                    // キー別に変換
                    switch (enKey)
                    {
                        case enKey_GeneralSetting.SerialBaseNo:
                            // The base number is padded to 8 digits and the others to 12: 0x1A
                            // gives "0x0000001A" and "0x00000000001A". Both fit the read pattern
                            // of leading zeros and at most 4 digits.
                            strValue = string.Format("0x{0:X8}", ui16SerialBaseNo);
                            break;

                        case enKey_GeneralSetting.SerialIncrementValue:
                            // X12 on a UInt16 yields at most 4 significant digits, so the upper 8
                            // are always zeros: 65535 gives 0x00000000FFFF.
                            strValue = string.Format("0x{0:X12}", ui16SerialIncrementValue);
                            break;

                        case enKey_GeneralSetting.SerialNextNo:
                            strValue = string.Format("0x{0:X12}", ui16SerialNextNo);
                            break;

                        case enKey_GeneralSetting.SerialLastNo:
                            strValue = string.Format("0x{0:X12}", ui16SerialLastNo);
                            break;

                        // Gives strValue a value on any path no case covers, as C# requires before
                        // it is passed to WritePrivateProfileString.
                        default:
                            strValue = "0x00000000";
                            break;
                    }

                    // iniFForma書込み
                    WritePrivateProfileString(stSection, stKey, strValue, stIniFileName);
                }

                // ログファイル名 取得
                string stLogFileName = IniFileCtrl.GetLogFileName();

                // 最終SerialNo履歴文字列作成
                strValue = string.Format("0x{0:X12}", ui16SerialLastNo) + ",\r\n";
                // Each call adds one line holding the last number in the same 12-digit form
                // written to the ini file, such as "0x000000000123,". AppendAllText creates the
                // history file if it is absent, and its path, like the ini path, depends on the
                // current directory at the time of the call.
                File.AppendAllText(stLogFileName, strValue);
            }
        }

        /// <summary>
        /// インパクト検出閾値段数
        /// </summary>
        public class clsImpactDetectingThresholdStep
        {
            /// <summary>
            /// One slot per member of enKey_ImpactDetectingThresholdStep, five in all, indexed by
            /// the member's numeric value. This works because the members run from 0 to 4 without
            /// gaps, and the array length follows the member count.
            /// </summary>
            public static decimal[] decStep = new decimal[Enum.GetValues(typeof(enKey_ImpactDetectingThresholdStep)).Length];

            /// <summary>
            /// Reads the ImpactDetectingThresholdStep section. Each slot is cleared before its key
            /// is read, so a missing key, an empty value or text not matching the hex pattern
            /// leaves that slot at 0.
            /// </summary>
            public static void ReadKeyValue()
            {
                // iniファイル名 取得
                string stIniFileName = IniFileCtrl.GetIniFileName();

                // 対象Section 取得
                string stSection = enSection.ImpactDetectingThresholdStep.ToString();

                // 対象Key 取得
                string stKey;

                // 変数
                StringBuilder sbResult = new StringBuilder(1024);

                // キーリストから設定を確認
                foreach (enKey_ImpactDetectingThresholdStep enKey in Enum.GetValues(typeof(enKey_ImpactDetectingThresholdStep)))
                {
                    decStep[(int)enKey] = default(decimal);

                    // キー 取得
                    stKey = enKey.ToString();

                    // 文字列取得し、取得状況を確認
                    if (GetPrivateProfileString(stSection, stKey, string.Empty, sbResult, (uint)sbResult.Capacity, stIniFileName) > 0)
                    {
                        // 16進数2Byte
                        if (Regex.IsMatch(sbResult.ToString(), @"^0x[0-9a-fA-F]{1,2}$"))
                        {
                            // 0x3C gives 60, while 0x100 or 0x03C fail the two-digit pattern and
                            // leave 0.
                            decStep[(int)enKey] = Convert.ToInt32(sbResult.ToString(), 16);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// BLEモジュール設定
        /// </summary>
        public class clsBLEModuleSetting
        {
            /// <summary>
            /// Defaults are 100, 1000 and 0, set at the start of ReadKeyValue. Each is a whole
            /// number parsed with int.TryParse.
            /// </summary>
            public static int intAdvertiseIntervalFast;
            public static int intAdvertiseIntervalSlow;
            public static int intDurationForSwitchingTheMode;

            /// <summary>
            /// Follows the same reset, look-up and parse sequence as
            /// clsGeneralSetting.ReadKeyValue, for the BLEModuleSetting section.
            /// </summary>
            public static void ReadKeyValue()
            {
                // iniファイル名 取得
                string stIniFileName = IniFileCtrl.GetIniFileName();

                // 対象Section 取得
                string stSection = enSection.BLEModuleSetting.ToString();

                // 対象Key 取得
                string stKey;

                // 変数
                StringBuilder sbResult = new StringBuilder(1024);

                // キーリストを定義していない場合は初期設定を行う
                intAdvertiseIntervalFast = 100;
                intAdvertiseIntervalSlow = 1000;
                intDurationForSwitchingTheMode = 0;

                // キーリストから設定を確認
                foreach (enKey_BLEModuleSetting enKey in Enum.GetValues(typeof(enKey_BLEModuleSetting)))
                {
                    // キー 取得
                    stKey = enKey.ToString();

                    // 文字列取得し、取得状況を確認
                    if (GetPrivateProfileString(stSection, stKey, string.Empty, sbResult, (uint)sbResult.Capacity, stIniFileName) <= 0)
                    {
                        continue;
                    }

                    // The foreach also visits enKeyBLEModuleSetting_Max and looks up a key of that
                    // name. The switch has no case for it, so any value found is ignored.
                    switch (enKey)
                    {
                        case enKey_BLEModuleSetting.AdvertiseIntervalFast:
                            if (!int.TryParse(sbResult.ToString(), out intAdvertiseIntervalFast))
                            {
                                // A failed parse restores 100; values such as 100.0 or 0x64 fail
                                // because int.TryParse takes whole decimal numbers only.
                                intAdvertiseIntervalFast = 100;
                            }
                            break;

                        case enKey_BLEModuleSetting.AdvertiseIntervalSlow:
                            if (!int.TryParse(sbResult.ToString(), out intAdvertiseIntervalSlow))
                            {
                                intAdvertiseIntervalSlow = 1000;
                            }
                            break;

                        case enKey_BLEModuleSetting.DurationForSwitchingTheMode:
                            if (!int.TryParse(sbResult.ToString(), out intDurationForSwitchingTheMode))
                            {
                                intDurationForSwitchingTheMode = 0;
                            }
                            break;
                    }
                }
            }
        }

        //**************************************************
        // セクションリスト
        //**************************************************
        public enum enSection
        {
            /// <summary>
            /// Member names are used verbatim through ToString as ini section names, so renaming
            /// one changes which section is read or written.
            /// </summary>
            GeneralSetting,
            ImpactDetectingThresholdStep,
            BLEModuleSetting,
        }

        /// <summary>
        /// キーリスト(基本設定)
        /// </summary>
        public enum enKey_GeneralSetting
        {
            /// <summary>
            /// Member names are the ini key names in the GeneralSetting section. Order also
            /// matters, because the serial readers and writer loop over SerialBaseNo to
            /// SerialLastNo by numeric value.
            /// </summary>
            HTEL,
            LTEL,
            HTWL,
            LTWL,
            TotalTimeOverHTWL,
            TotalTimeOverHTWL_Select,
            TotalTimeOverLTWL,
            TotalTimeOverLTWL_Select,
            SensingInterval_Select,
            SensingIntervalSeconds,
            SensingIntervalMinutes,
            SerialBaseNo,
            SerialIncrementValue,
            SerialNextNo,
            SerialLastNo,
            ImpactDetectingThreshold_Select,
            ImpactDetectingThresholdValue,
            ImpactDetectingThresholdStep,
            RTCSetting_Select,
            RTCSetting_Year,
            RTCSetting_Month,
            RTCSetting_Day,
            RTCSetting_Hour,
            RTCSetting_Minute,
            TempUnit,
            HHEL,
            LHEL,
            HHWL,
            LHWL,
            TotalTimeOverHHWL,
            TotalTimeOverHHWL_Select,
            TotalTimeOverLHWL,
            TotalTimeOverLHWL_Select,
        }

        /// <summary>
        /// キーリスト(インパクト検出）
        /// </summary>
        public enum enKey_ImpactDetectingThresholdStep
        {
            /// <summary>
            /// Values 0 to 4 index clsImpactDetectingThresholdStep.decStep, whose length is taken
            /// from this enum, so adding a member grows the array.
            /// </summary>
            Step01,
            Step02,
            Step03,
            Step04,
            Step05,
        }

        /// <summary>
        /// キーリスト(BLE関連)
        /// </summary>
        public enum enKey_BLEModuleSetting
        {
            AdvertiseIntervalFast,
            AdvertiseIntervalSlow,
            DurationForSwitchingTheMode,
            /// <summary>
            /// Enumerated like the real keys by clsBLEModuleSetting.ReadKeyValue, which looks up a
            /// key of this name and matches no case for it.
            /// </summary>
            enKeyBLEModuleSetting_Max,
        }

        /// <summary>
        /// Joins the process's current working directory with the fixed name. The file found
        /// therefore depends on the working directory at the moment of the call, not on where the
        /// program is installed.
        /// </summary>
        public static string GetIniFileName()
        {
            return (Environment.CurrentDirectory + strIniFile);
        }

        /// <summary>
        /// Same rule as GetIniFileName, so the history file always sits beside the ini file that
        /// was written.
        /// </summary>
        public static string GetLogFileName()
        {
            return (Environment.CurrentDirectory + strLogFile);
        }
    }
}
