/*
 * Converts dates between the Gregorian and Persian calendars with PersianCalendar, and formats
 * them. splitDate parses every date string for the other methods; when input is bad it logs
 * through Logger.Error and returns 1970-01-01, which the string-based methods then treat as a real
 * date. The second class maps loosely typed values to a bool, a "true"/"false" string, or 0/1.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Dalvovio.Convert
{
    public static class DateConvert
    {
        public static int ShamsiCurrentYear()
        {
            DateTime GDate = DateTime.Now.Date;
            int Year = new PersianCalendar().GetYear(GDate);
            string s = Year.ToString("0000");
            try { 
                Year = System.Convert.ToInt32(s);
            }
            catch(Exception ex) {
                Logger.Error(ex, "ShamsiCurrentYear() is wrong: " + s );
                // Returning 0 on failure lets the int overload of Shamsi2Miladi treat the result
                // as "no year" again.
                Year = 0;
            }
            return Year;
        }

        public static string ShamsiToday()
        {
            return Miladi2Shamsi(DateTime.Now.Date);
        }

        public static List<int> ShamsiYear()
        {
            // The result is 70 consecutive years starting 20 before the current Persian year, e.g.
            // 1403 gives 1383 through 1452.
            int FirstYear = ShamsiCurrentYear() - 20;

            List<int> Y = new List<int>();
            for (int i = 0; i < 70; i++)
            {
                Y.Add(FirstYear++);
            }
            return Y;
        }

        public static string Miladi2Shamsi(string date)
        {
            // Invalid date parts do not reach the "" path: splitDate turns them into 1970-01-01,
            // so the result is that date's Persian form.
            if (date == null || date=="")
                return "";

            DateTime GDate;
            try { 
                int[] DATE = splitDate(date);
                GDate = new DateTime(DATE[0], DATE[1], DATE[2]);
            }
            catch(Exception ex) {
                Logger.Error(ex, "Miladi2Shamsi() is wrong: " + date );
                return "";
            }

            PersianCalendar pcal = new PersianCalendar();

            StringBuilder PersianDateStr = new StringBuilder();

            // Builds zero-padded yyyy/MM/dd, e.g. year 1403 month 1 day 5 gives "1403/01/05".
            PersianDateStr.Append(pcal.GetYear(GDate).ToString("0000"));
            PersianDateStr.Append("/");
            PersianDateStr.Append(pcal.GetMonth(GDate).ToString("00"));
            PersianDateStr.Append("/");
            PersianDateStr.Append(pcal.GetDayOfMonth(GDate).ToString("00"));

            return PersianDateStr.ToString();
        }

        public static string Miladi2Shamsi(DateTime _date)
        {
            PersianCalendar pcal = new PersianCalendar();

            StringBuilder PersianDateStr = new StringBuilder();

            PersianDateStr.Append(pcal.GetYear(_date).ToString("0000"));
            PersianDateStr.Append("/");
            PersianDateStr.Append(pcal.GetMonth(_date).ToString("00"));
            PersianDateStr.Append("/");
            PersianDateStr.Append(pcal.GetDayOfMonth(_date).ToString("00"));

            return PersianDateStr.ToString();
        }

        /// <summary>
        /// Gregorian output uses hyphens and yyyy-MM-dd, unlike the slash-separated Persian
        /// strings.
        /// </summary>
        public static string Format(DateTime d) {
            return String.Format("{0:D4}-{1:D2}-{2:D2}", d.Year, d.Month, d.Day);
        }

        public static string Format(int Year ,int Month,int Day) {
            return String.Format("{0:D4}-{1:D2}-{2:D2}", Year, Month, Day);
        }

        public static DateTime Shamsi2Miladi(string s)
        {
            int[] DATE = splitDate(s);
            int Day = DATE[2];
            int Month = DATE[1];
            int Year = DATE[0];

            // The splitDate fallback value, and a real 1970/1/1 input, both become Persian
            // 1300/1/1.
            if (Day == 1 && Month == 1 && Year == 1970)
                Year = 1300;

            PersianCalendar pcal = new PersianCalendar();
            // Clamps the day to the month's length, e.g. 1403/07/31 becomes 1403/07/30 because
            // month 7 has 30 days.
            int MonthDays = pcal.GetDaysInMonth(Year, Month);

            if (Day > MonthDays)
                Day = MonthDays;

            return pcal.ToDateTime(Year, Month, Day, 0, 0, 0, 0);
        }

        public static DateTime Shamsi2Miladi(int Year ,int Month,int Day) {
            int y = Year;
            // Year 0 means the current Persian year. The parts are joined with hyphens and parsed
            // again, so a year under 1000 ends as 1300/1/1.
            if(y==0)
                y = ShamsiCurrentYear();
           return Shamsi2Miladi(String.Format("{0}-{1}-{2}", y, Month, Day));
        }
        public static int[] splitDate(string Date)
        {

            int year;
            int month;
            int day;
            try
            {
                // The capturing group keeps the separators in the array, so "1403/02/15" splits
                // into ["1403","/","02","/","15"] and the numbers sit at 0, 2 and 4.
                string[] split = Regex.Split(Date, @"(\/|\-)");
                day = System.Convert.ToInt32(split[4]);
                year = System.Convert.ToInt32(split[0]);
                month = System.Convert.ToInt32(split[2]);
            }
            catch (Exception e)
            {
                Logger.Error(e, "splitDate() is wrong: " + Date);
                return new int[] { 1970, 1, 1 };
            }
            // Treats day-first input: "05-03-1402" parses as year 5 and day 1402, and the swap
            // gives 1402, 3, 5.
            if (day > 31 && year < 40)
            {
                int x = year;
                year = day;
                day = x;
            }

            // The day is checked only against 31, not the month's real length, so 2/31 passes
            // here.
            if (year < 1000 || month < 1 || month > 12 || day < 1 || day > 31)
            {
                return new int[] { 1970, 1, 1 };
            }

            return new int[] { year, month, day };
        }

        public static long DaysUntilDate(DateTime d)
        {
            long UticksLeft = d.Ticks - DateTime.Now.Ticks;
            var uTimeSpanLeft = new TimeSpan(UticksLeft);
            // Ceiling counts any part of a day as a whole one, e.g. 1.2 days left gives 2. A past
            // date gives zero or a negative number.
            return System.Convert.ToInt64(Math.Ceiling(uTimeSpanLeft.TotalDays));
        }

        public static long DaysUntilDate(string d)
        {
            int[] _d = splitDate(d);
            // An unparsable string becomes 1970-01-01, so it yields a large negative count.
            return DaysUntilDate(new DateTime(_d[0], _d[1], _d[2]));
        }


        public static string GlobalNow()
        {
            DateTime now = DateTime.UtcNow;
            // Uses UTC and does not pad, so month 3 day 7 comes out as "-3-7".
            return String.Format("{0}-{1}-{2}", now.Year, now.Month, now.Day);
        }
    }
    public static class str2bool
    {

        public static bool con2bool(object value)
        {
            if (value == null)
                return false;

            string val = value.ToString();

            // Any digit 1–9 anywhere makes the value true, so "10", "0.5" and "-2" are true and
            // "0" is false. The words are matched without regard to case.
            if (Regex.IsMatch(val, "[1-9]") ||
                val.ToLower() == "true" ||
                val.ToLower() == "yes" ||
                val.ToLower() == "ok"
                )
                return true;

            return false;
        }

        public static string con2str(object value)
        {
            if (value == null)
                return "false";

            // Only exact spellings match; "TRUE", "yes" and any other value give "false".
            switch (value.ToString())
            {
                case "0":
                case "false":
                case "False":
                    return "false";

                case "1":
                case "true":
                case "True":
                    return "true";
            }
            return "false";
        }

        public static int con2int(object value)
        {

            if (value == null)
                return 0;

            // This uses the same exact matches as con2str, so "2" or "yes" gives 0.
            switch (value.ToString())
            {
                case "0":
                case "false":
                case "False":
                    return 0;

                case "1":
                case "true":
                case "True":
                    return 1;
            }
            return 0;
        }
    }
}
