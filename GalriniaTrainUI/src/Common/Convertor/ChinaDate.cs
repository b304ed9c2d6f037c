using System;
using System.Globalization;

namespace Galrinia.Train.Common.Convertor
{
    /// <summary>
    /// Lunar calendar texts of a date: the year as its stem and branch (乙未年), the month (正月,
    /// 闰四月) and the day (初一, 廿三).
    /// </summary>
    public static class ChinaDate
    {
        private static readonly ChineseLunisolarCalendar calendar = new ChineseLunisolarCalendar();
        private const string Stems = "甲乙丙丁戊己庚辛壬癸";
        private const string Branches = "子丑寅卯辰巳午未申酉戌亥";
        private const string Months = "正二三四五六七八九十冬腊";
        private const string Tens = "初十廿";
        private const string Units = "一二三四五六七八九十";

        public static string GetYear(DateTime dt)
        {
            int year = calendar.GetSexagenaryYear(dt);
            return string.Format("{0}{1}年", Stems[calendar.GetCelestialStem(year) - 1], Branches[calendar.GetTerrestrialBranch(year) - 1]);
        }

        public static string GetMonth(DateTime dt)
        {
            // In a year with a leap month, the calendar counts it as a month of its own: with leap
            // month 5, month 5 is 闰四月 and month 6 is 五月.
            int month = calendar.GetMonth(dt);
            int leapMonth = calendar.GetLeapMonth(calendar.GetYear(dt));
            string leap = month == leapMonth ? "闰" : string.Empty;
            if (leapMonth > 0 && month >= leapMonth)
            {
                month--;
            }
            return leap + Months[month - 1] + "月";
        }

        public static string GetDay(DateTime dt)
        {
            int day = calendar.GetDayOfMonth(dt);
            // 初十, 二十 and 三十 name the tens themselves; the other days are a tens word and a unit.
            if (day == 20 || day == 30)
            {
                return Units[day / 10 - 1] + "十";
            }
            return Tens[(day - 1) / 10].ToString() + Units[(day - 1) % 10];
        }
    }
}
