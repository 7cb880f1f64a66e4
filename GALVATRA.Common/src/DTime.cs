/*
 * Formats dates as fixed strings and measures gaps between dates. GetNow and the one-argument
 * FormatDate both go through FormatDate(date, format), and ToTimeSpan turns the gap to now into a
 * relative Chinese phrase.
 */
using System;

namespace GALVATRA.Common
{
    /// <summary>
    /// 日期时间操作类
    /// </summary>
    public class DTime
    {
        /// <summary>
        /// 格式化日期
        /// </summary>
        /// <param name="date">日期</param>
        /// <param name="format">0：yyyy-MM-dd HH:mm:ss；3：yyyy-MM-dd；7：yyyyMM/（按月的文件夹名）；其他同 0</param>
        public static string FormatDate(DateTime date, int format)
        {
            switch (format)
            {
                case 3: return date.ToString("yyyy-MM-dd");
                // Example: 2010-01-15 gives "201001/", ready to join onto a path as a monthly
                // folder name.
                case 7: return date.ToString("yyyyMM") + "/";
                default: return date.ToString("yyyy-MM-dd HH:mm:ss");
            }
        }

        /// <summary>
        /// 格式化日期为 yyyy-MM-dd HH:mm:ss
        /// </summary>
        public static string FormatDate(DateTime date)
        {
            return FormatDate(date, 0);
        }

        /// <summary>
        /// 按格式返回当前时间（格式同 FormatDate）
        /// </summary>
        public static string GetNow(int format)
        {
            return FormatDate(DateTime.Now, format);
        }

        /// <summary>
        /// 判断 date2 是否在 date1 之前 days 天以内（含当天，date2 晚于 date1 时也为 true）
        /// </summary>
        public static bool CompareDate(string date1, string date2, int days)
        {
            // Subtracts date2 from date1 and keeps fractional days, so with days 3 a gap of 2.9
            // days is true and 3.0 is false; any negative gap is also true.
            return (TypeCon.CDate(date1) - TypeCon.CDate(date2)).TotalDays < days;
        }

        /// <summary>
        /// 两个时间之差（date2 - date1），按 interval 取整
        /// </summary>
        /// <param name="interval">day、hour、minute、second（其他按 second）</param>
        public static long DateDiff(string interval, DateTime date1, DateTime date2)
        {
            TimeSpan span = date2 - date1;
            switch (interval.ToLower())
            {
                // The cast truncates toward zero, so 1 day 23 hours gives 1 and minus 1.5 days
                // gives -1.
                case "day": return (long)span.TotalDays;
                case "hour": return (long)span.TotalHours;
                case "minute": return (long)span.TotalMinutes;
                default: return (long)span.TotalSeconds;
            }
        }

        /// <summary>
        /// 返回距现在多久，如 "3天前"、"5分钟前"、"刚刚"
        /// </summary>
        public static string ToTimeSpan(DateTime date)
        {
            TimeSpan span = DateTime.Now - date;
            // Checks run from the largest unit down, counting a year as 365 days and a month as
            // 30: 400 days gives 1年前 and 45 days gives 1个月前. A future date makes every span
            // negative and falls through to 刚刚.
            if (span.TotalDays >= 365) return (int)(span.TotalDays / 365) + "年前";
            if (span.TotalDays >= 30) return (int)(span.TotalDays / 30) + "个月前";
            if (span.TotalDays >= 1) return (int)span.TotalDays + "天前";
            if (span.TotalHours >= 1) return (int)span.TotalHours + "小时前";
            if (span.TotalMinutes >= 1) return (int)span.TotalMinutes + "分钟前";
            return "刚刚";
        }
    }
}
