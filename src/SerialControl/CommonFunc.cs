/*
 * Converts between a uint count of seconds since 2000-01-01 00:00:00 and a DateTime. Both
 * directions treat time as 1461-day four-year blocks, each starting with a 366-day leap year.
 */
using LoggerReferenceTool.IniFile;

using System;
using System.Windows.Forms;

namespace LoggerReferenceTool.SerialControl
{
    class CommonFunc
    {
        static short[] month_day = { 0, 31, 29, 31, 30, 31, 30,
                31, 31, 30, 31, 30, 31 };
        /// <summary>
        /// Days before each zero-based month in a 365-day year; entry 12 is the length of the year.
        /// </summary>
        static ushort[] month_day_acc = { 0, 31, 59, 90, 120, 151, 181,
               212, 243, 273, 304, 334, 365 };
        /// <summary>
        /// The same running totals for a 366-day year, shifted by one from March on.
        /// </summary>
        static ushort[] month_day_acc_leap = { 0, 31, 60, 91, 121, 152, 182,
               213, 244, 274, 305, 335, 366 };


        public static DateTime convert_to_DateTime(uint time)
        {
            uint year, mon, day, hour, min, sec;
            ushort[] ma;
            uint lyrs, secondsPerDay;

            ma = month_day_acc;

            secondsPerDay = 24;
            secondsPerDay *= 3600;
            // Whole days since the epoch; what stays in time is the seconds into that day.
            day = time / secondsPerDay;
            time = time % secondsPerDay;

            sec = time % 60;
            time = time - sec;
            min = time / 60;

            hour = min / 60;
            min %= 60;

            // lyrs becomes the first year of the current 1461-day block, a multiple of 4, and day
            // the offset inside that block.
            lyrs = day / 1461 * 4;
            day -= 1461 * (lyrs / 4);

            // Past the leading 366-day year, the rest of the block is 365-day years. Example: day
            // 366 leaves day 0 and lyrs 1, giving 2001, January 1.
            if (day >= 366)
            {
                day -= 366;
                lyrs++;
                year = (day / 365) + lyrs + 2000;
                day %= 365;
            }
            else
            {
                year = lyrs + 2000;
            }

            if ((year % 400) == 0 || ((year % 4) == 0 && (year % 100) != 0))
            {
                ma = month_day_acc_leap;
            }

            // Finds the last month whose running total is not past day; ma[0] is 0, so the scan
            // stops at month 0 at the latest.
            for (mon = 11; mon >= 0; mon--)
            {
                if (day >= ma[mon])
                {
                    break;
                }
            }

            mon = mon + 1;
            day = day - ma[mon - 1] + 1;

            return new DateTime((int)year, (int)mon, (int)day,
                (int)hour, (int)min, (int)sec);

        }

        public static uint convert_to_time_stamp(DateTime dt)
        {
            int sec = (dt.Hour * 3600) + (dt.Minute * 60) + dt.Second;
            uint yrs = (uint)(dt.Year - 2000);

            // Days up to 1 January of dt.Year: full blocks plus 365 for each year already passed
            // in the block.
            uint day = yrs / 4;
            day *= 1461;
            day += 365 * (yrs % 4);
            // Adds the block's leap day once it lies behind dt. That is any year after the first
            // in the block, or the leap year itself after February. Example: 2001-01-01 gives
            // 365+1 = 366 days, or 31622400 seconds.
            if (dt.Year % 4 != 0 || dt.Month > 2)
            {
                day++;
            }
            day += month_day_acc[dt.Month - 1];
            day += (uint)(dt.Day - 1);

            return (uint)(sec + (day * 24 * 3600));
        }
    }
}
