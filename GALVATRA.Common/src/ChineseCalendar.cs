/*
 * Converts a Gregorian DateTime into Chinese calendar text. The constructor builds the sixty-entry
 * stem-branch table, then GetChineseCalendar fills the year stem, branch, zodiac animal and their
 * element labels, the nayin name, the lunar month and day names and the two-hour period, all
 * exposed through read-only properties. Lunar month and day come from ChineseLunisolarCalendar.
 * The year boundary, month boundaries and solar terms come from the fitted formula in Term, and
 * the day pillar comes from the day count in EquivalentStandardDay. The four ChineseEra pillar
 * properties are filled only by GetEightCharacterAboutOneBirth, which must be called separately.
 * Every name table keeps the placeholder "空" at index 0, so 1-based numbers index it directly.
 */
namespace GALVATRA.Common
{
    using System;
    using System.Globalization;

    /// <summary>
    /// 扩展System.Globalization.ChineseLunisolarCalendar,增加对节气的处理
    /// 计算方法同拟通万年历
    /// </summary>
    public class ChineseCalendar
    {
        #region 基础常量

        /// <summary>
        /// 天干文字
        /// </summary>
        private string[] m_SkyNum = { "空", "甲", "乙", "丙", "丁", "戊", "己", "庚",
                                       "辛", "壬", "癸" };
        /// <summary>
        /// 天干五行
        /// </summary>
        private string[] m_SkyActionNum = { "空", "阳木", "阴木", "阳火", "阴火", "阳土", "阴土", "阳金",
                                       "阴金", "阳水", "阴水" };
        /// <summary>
        /// 地支文字
        /// </summary>
        private string[] m_EarthNum = { "空", "子", "丑", "寅", "卯", "辰", "巳",
                                       "午", "未", "申", "酉", "戌","亥" };
        /// <summary>
        /// 地支五行
        /// </summary>
        private string[] m_EarthActionNum = { "空", "阳水", "阴土", "阳木", "阴木", "阳土", "阴火",
                                       "阳火", "阴土", "阳金", "阴金", "阳土","阴水" };
        /// <summary>
        /// 属相
        /// </summary>
        private string[] m_AttrNum = { "空", "鼠", "牛", "虎", "兔", "龙", "蛇",
                                       "马", "羊", "猴", "鸡", "狗","猪" };
        /// <summary>
        /// 农历日
        /// </summary>
        private string[] m_ChineseDayNum = {"空","初一","初二","初三","初四","初五",
                                      "初六","初七","初八","初九","初十","十一","十二","十三","十四",
                                      "十五","十六","十七","十八","十九","二十","二十一","二十二",
                                      "二十三","二十四","二十五","二十六","二十七","二十八","二十九","三十"};

        /// <summary>
        /// 农历月
        /// </summary>
        private string[] m_ChineseMonthNum = {"空","正月","二月","三月","四月","五月","六月","七月",
                                        "八月","九月","十月","十一月","十二月(腊月)"};
        /// <summary>
        /// 旬空-空亡
        /// </summary>
        private string[] m_SkyEarthNum = new string[61];
        #endregion

        #region 输出字段

        /// <summary>
        /// 天干地支
        /// </summary>
        private string m_SkyEarth = "";
        /// <summary>
        /// 纳音五行
        /// </summary>
        private string m_FiveAction = "";
        /// <summary>
        /// 天干
        /// </summary>
        private string m_Sky = "";
        /// <summary>
        /// 天干五行
        /// </summary>
        private string m_SkyAction = "";
        /// <summary>
        /// 地支
        /// </summary>
        private string m_Earth = "";
        /// <summary>
        /// 地支五行
        /// </summary>
        private string m_EarthAction = "";
        /// <summary>
        /// 农历年
        /// </summary>
        private string m_Year = "";
        /// <summary>
        /// 农历月
        /// </summary>
        private string m_Month = "";
        /// <summary>
        /// 农历日
        /// </summary>
        private string m_Day = "";
        /// <summary>
        /// 农历时辰
        /// </summary>
        private string m_Hour = "";
        /// <summary>
        /// 天干地支枚举
        /// </summary>
        private ChineseEra m_yearPillar, m_monthPillar, m_dayPillar, m_hourPillar;
        /// <summary>
        /// 天干名称列表
        /// </summary>
        public string[] SkyNum
        {
            // Returns this instance's own array, not a copy, so writes through it change later
            // lookups. Indices 1 to 10 are the stems.
            get { return this.m_SkyNum; }
        }
        /// <summary>
        /// 地支名称列表
        /// </summary>
        public string[] EarthNum
        {
            // Indices 1 to 12 are the branches, in the same order as the animals in AttrNum.
            get { return this.m_EarthNum; }
        }
        /// <summary>
        /// 属相名称列表
        /// </summary>
        public string[] AttrNum
        {
            get { return this.m_AttrNum; }
        }
        /// <summary>
        /// 天干地支
        /// </summary>
        public string SkyEarth
        {
            get { return this.m_SkyEarth; }
        }


        /// <summary>
        /// 纳音五行
        /// </summary>
        public string FiveAction
        {
            get { return this.m_FiveAction; }
        }
        /// <summary>
        /// 天干
        /// </summary>
        public string Sky
        {
            get { return this.m_Sky; }
        }
        /// <summary>
        /// 天干地支五行
        /// </summary>
        public string SkyAction
        {
            get { return this.m_SkyAction; }

        }
        /// <summary>
        /// 地支
        /// </summary>
        public string Earth
        {
            get { return this.m_Earth; }

        }
        /// <summary>
        /// 地支五行
        /// </summary>
        public string EarthAction
        {
            get { return this.m_EarthAction; }
        }
        /// <summary>
        /// 农历的年份干支表示法
        /// </summary>
        public string Year
        {
            get { return this.m_Year; }
        }
        /// <summary>
        /// 农历的月干支表示法
        /// </summary>
        public string Month
        {
            get { return this.m_Month; }
        }
        /// <summary>
        /// 农历的日期干支表示法
        /// </summary>
        public string Day
        {
            get { return this.m_Day; }
        }
        /// <summary>
        /// 农历的时刻地支表示法
        /// </summary>
        public string Hour
        {
            get { return this.m_Hour; }
        }

        /// <summary>
        /// Holds the enum's zero value until GetEightCharacterAboutOneBirth runs, because the
        /// constructor does not set the pillars.
        /// </summary>
        public ChineseEra YearPillar
        {
            get
            {
                return m_yearPillar;
            }
        }

        public ChineseEra MonthPillar
        {
            get
            {
                return m_monthPillar;
            }
        }

        public ChineseEra DayPillar
        {
            get
            {
                return m_dayPillar;
            }
        }

        public ChineseEra HourPillar
        {
            get
            {
                return m_hourPillar;
            }
        }

        #endregion

        #region 构造函数
        /// <summary>
        /// 构造方法
        /// </summary>
        /// <param name="dt"></param>
        public ChineseCalendar(DateTime dt)
        {
            // The text properties describe dt only. Calling GetChineseCalendar again with another
            // date replaces them all.
            LoadChineseDate();
            GetChineseCalendar(dt);
        }

        #endregion

        #region 计算方法

        /// <summary>
        /// 载入农历描述
        /// </summary>
        private void LoadChineseDate()
        {
            m_SkyEarthNum[0] = "空";
            //计算六十甲子
            for (int i = 1; i <= 60; i++)
            {
                // Stem and branch advance together, and a remainder of 0 maps to the last entry.
                // For example, i = 1 gives 甲子, i = 11 gives stem 1 and branch 11 (甲戌), and i = 60
                // gives stem 10 and branch 12 (癸亥).
                int Sky = i % 10;
                if (Sky == 0)
                    Sky = 10;
                int Earth = i % 12;
                if (Earth == 0)
                    Earth = 12;
                m_SkyEarthNum[i] = m_SkyNum[Sky].ToString()
                    + m_EarthNum[Earth].ToString();
            }
        }

        /// <summary>
        /// 根据公历日期得到农历节气描述信息
        /// </summary>
        /// <param name="dt"></param>
        public void GetChineseCalendar(DateTime dt)
        {
            // Its methods throw ArgumentOutOfRangeException for dates outside the range this
            // calendar supports.
            ChineseLunisolarCalendar lunarCalendar = new ChineseLunisolarCalendar();

            // GetChineseEraOfYear returns 1 to 60. GetFiveAction finds a nayin name only when the
            // enum member name is a stem-branch pair such as 甲子; otherwise FiveAction stays empty.
            m_SkyEarth = ((ChineseEra)GetChineseEraOfYear(dt)).ToString();
            // GetCelestialStem maps the cycle number 1 to 60 to a stem 1 to 10, which indexes the
            // table directly.
            m_Sky = m_SkyNum[lunarCalendar.GetCelestialStem((int)GetChineseEraOfYear(dt))];
            m_SkyAction = m_SkyActionNum[lunarCalendar.GetCelestialStem((int)GetChineseEraOfYear(dt))];

            // Gives branch text with the animal in parentheses, for example 子(鼠) for branch 1.
            m_Earth = m_EarthNum[lunarCalendar.GetTerrestrialBranch((int)GetChineseEraOfYear(dt))] + "(" + m_AttrNum[lunarCalendar.GetTerrestrialBranch((int)GetChineseEraOfYear(dt))] + ")";

            m_EarthAction = m_EarthActionNum[lunarCalendar.GetTerrestrialBranch((int)GetChineseEraOfYear(dt))];
            //纳音五行

            m_FiveAction = GetFiveAction(m_SkyEarth);

            m_Year = m_SkyEarth + "年";
            //处理下特殊，如果这年正月前出现了4月，那么真正的month数就少1
            //1670年正月前有个4月1，2033年1月(农历2032年年根)前有个11月
            if (lunarCalendar.GetMonthsInYear(dt.Year) == 13)
            {
                // In a 13-month lunar year, ChineseLunisolarCalendar numbers the leap month as the
                // month after the one it repeats and shifts every later month up by one. m ends as
                // the highest month from 1 to 12 that IsLeapMonth flags. For dates in that same
                // lunar year at or after m, one is subtracted. Example: with a leap month after
                // the fourth, GetMonth returns 5 for the leap month and 6 for the fifth, giving 四月
                // and 五月. The leap month therefore carries the name of the month it repeats.
                int m = 0;
                //取得当年的润月
                for (int i = 1; i <= 12; i++)
                {
                    if (lunarCalendar.IsLeapMonth(dt.Year, i))
                    {
                        m = i;
                    }
                }
                //如果当月大于了润月
                if (lunarCalendar.GetYear(dt) == dt.Year && lunarCalendar.GetMonth(dt) >= m)
                    m_Month = m_ChineseMonthNum[lunarCalendar.GetMonth(dt) - 1];
                else
                    m_Month = m_ChineseMonthNum[lunarCalendar.GetMonth(dt)];
            }
            else if (lunarCalendar.GetMonthsInYear(dt.Year - 1) == 13 && lunarCalendar.GetMonth(dt) >= 12)
            {
                //如果去年有13个月并且是农历年最一个月那么，月数减1；存在12月份为润月的这种情况；
                m_Month = m_ChineseMonthNum[lunarCalendar.GetMonth(dt) - 1];
            }
            else
            {
                // Reached when neither the leap-year correction nor the previous-year correction
                // applies, so lunar month 1 to 12 indexes the table directly.
                m_Month = m_ChineseMonthNum[lunarCalendar.GetMonth(dt)];
            }
            m_Day = m_ChineseDayNum[lunarCalendar.GetDayOfMonth(dt)];

            m_Hour = GetShiCheng(dt);
        }

        /// <summary>
        /// 根据时间取得时刻描述
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public string GetShiCheng(DateTime dt)
        {
            string shicheng = "";
            // Only the hour is read. Hours 23 and 0 both give 子时, and each later period covers an
            // odd hour plus the next even one, so 13:xx and 14:xx both give 未时.
            switch (dt.Hour)
            {
                case 0:
                case 23:
                    shicheng = "子时";
                    break;
                case 1:
                case 2:
                    shicheng = "丑时";
                    break;
                case 3:
                case 4:
                    shicheng = "寅时";
                    break;
                case 5:
                case 6:
                    shicheng = "卯时";
                    break;
                case 7:
                case 8:
                    shicheng = "辰时";
                    break;
                case 9:
                case 10:
                    shicheng = "巳时";
                    break;
                case 11:
                case 12:
                    shicheng = "午时";
                    break;
                case 13:
                case 14:
                    shicheng = "未时";
                    break;
                case 15:
                case 16:
                    shicheng = "申时";
                    break;
                case 17:
                case 18:
                    shicheng = "酉时";
                    break;
                case 19:
                case 20:
                    shicheng = "戌时";
                    break;
                case 21:
                case 22:
                    shicheng = "亥时";
                    break;
            }
            return shicheng;
        }

        /// <summary>
        /// 纳音五行
        /// </summary>
        public string GetFiveAction(string skyEarth)
        {
            string fiveact = "";
            // Consecutive pairs in the sixty-entry cycle share one nayin name. Any text that is
            // not one of the sixty pairs returns an empty string.
            switch (skyEarth)
            {
                case "甲子":
                case "乙丑":
                    fiveact = "海中金"; break;
                case "丙寅":
                case "丁卯":
                    fiveact = "炉中火"; break;
                case "戊辰":
                case "己巳":
                    fiveact = "大林木"; break;
                case "庚午":
                case "辛未":
                    fiveact = "路旁土"; break;
                case "壬申":
                case "癸酉":
                    fiveact = "剑锋金"; break;
                case "甲戌":
                case "乙亥":
                    fiveact = "山头火"; break;
                case "丙子":
                case "丁丑":
                    fiveact = "涧下水"; break;
                case "戊寅":
                case "己卯":
                    fiveact = "城头土"; break;
                case "庚辰":
                case "辛巳":
                    fiveact = "白腊金"; break;
                case "壬午":
                case "癸未":
                    fiveact = "杨柳木"; break;
                case "甲申":
                case "乙酉":
                    fiveact = "泉中水"; break;
                case "丙戌":
                case "丁亥":
                    fiveact = "屋上土"; break;
                case "戊子":
                case "己丑":
                    fiveact = "霹雳火"; break;
                case "庚寅":
                case "辛卯":
                    fiveact = "松柏木"; break;
                case "壬辰":
                case "癸巳":
                    fiveact = "长流水"; break;
                case "甲午":
                case "乙未":
                    fiveact = "沙中金"; break;
                case "丙申":
                case "丁酉":
                    fiveact = "山下火"; break;
                case "戊戌":
                case "己亥":
                    fiveact = "平地木"; break;
                case "庚子":
                case "辛丑":
                    fiveact = "壁上土"; break;
                case "壬寅":
                case "癸卯":
                    fiveact = "金箔金"; break;
                case "甲辰":
                case "乙巳":
                    fiveact = "佛灯火"; break;
                case "丙午":
                case "丁未":
                    fiveact = "天河水"; break;
                case "戊申":
                case "己酉":
                    fiveact = "大驿土"; break;
                case "庚戌":
                case "辛亥":
                    fiveact = "钗钏金"; break;
                case "壬子":
                case "癸丑":
                    fiveact = "桑柘木"; break;
                case "甲寅":
                case "乙卯":
                    fiveact = "大溪水"; break;
                case "丙辰":
                case "丁巳":
                    fiveact = "沙中土"; break;
                case "戊午":
                case "己未":
                    fiveact = "天上火"; break;
                case "庚申":
                case "辛酉":
                    fiveact = "石榴木"; break;
                case "壬戌":
                case "癸亥":
                    fiveact = "大海水"; break;
            }
            return fiveact;
        }

        #endregion

        #region 根据天干地支计算纪年法

        /// <summary>
        /// 根据年份取得所在的年干支
        /// </summary>
        /// <param name="solarDateTime"></param>
        /// <returns></returns>
        public int GetChineseEraOfYear(DateTime solarDateTime)
        {
            // The number shifts by one for each Gregorian year. For 2000, (100 + 36) % 60 = 16,
            // which is returned as 17, 庚辰 in LoadChineseDate's table. Before the day Term gives
            // for term 3 (立春 in GetSolarTerm's list), the date still belongs to the previous year,
            // so the value steps back by one. For example, 2000-01-15 gives 16, which is 己卯.
            int fe = (solarDateTime.Year - 1900 + 36) % 60;
            if (DayDifference(solarDateTime.Year, solarDateTime.Month, solarDateTime.Day) + solarDateTime.Hour / 24 < Term(solarDateTime.Year, 3, true) - 1.0)
                fe = (fe + 59) % 60;
            // Adding 1 makes the result 1-based, matching the table indices and GetCelestialStem's
            // input.
            return fe + 1;
        }

        /// <summary>
        /// 根据年月取得所在的月干支
        /// </summary>
        /// <param name="solarDateTime"></param>
        /// <returns></returns>
        public int GetChineseEraOfMonth(DateTime solarDateTime)
        {
            // The number advances by one per Gregorian month. For 2000-03-15, (1200 + 3 + 12) % 60
            // = 15. Day 15 is after the day of slot 0, 惊蛰, so there is no step back and 16 (己卯) is
            // returned. A date on or before that term's day gets the previous month's number.
            int fe = ((solarDateTime.Year - 1900) * 12 + solarDateTime.Month + 12) % 60;
            if (solarDateTime.Day <= GetSolarTerm(solarDateTime)[0].SolarTermDateTime.Day)
                fe = (fe + 59) % 60;
            return fe + 1;
        }

        /// <summary>
        /// 根据年月日得到所在日的干支
        /// </summary>
        /// <param name="solarDateTime"></param>
        /// <returns></returns>
        public int GetChineseEraOfDay(DateTime solarDateTime)
        {
            //使用标准算法计算当天的儒略日
            double fe = solarDateTime.Hour < 23 ? EquivalentStandardDay(solarDateTime.Year, solarDateTime.Month, solarDateTime.Day)
                : EquivalentStandardDay(solarDateTime.Year, solarDateTime.Month, solarDateTime.Day) + 1;
            //根据儒略日计算干支
            return (int)Math.Round(rem((int)fe + 14, 60)) + 1;
        }

        /// <summary>
        /// Multiplies the day's stem from GetChineseEraOfDay by 12, adds the period index
        /// floor((Hour + 1) / 2), then wraps the result with rem and adds no 1. Example: 2000-01-01
        /// 10:00 has day number 55 and Gan 5, so 60 + 5 - 11 = 54, which is 丁巳.
        /// </summary>
        public int GetChineseEraOfHour(DateTime solarDateTime)
        {
            //将当天的天干*12
            double fe = 12 * Gan(GetChineseEraOfDay(solarDateTime)) + Math.Floor((solarDateTime.Hour + 1) / 2.0) - 11;
            // At 23:00, GetChineseEraOfDay already counts the next day and the period index is 12.
            // Subtracting 12 makes the result equal to 00:00 of that next day.
            if (solarDateTime.Hour == 23)
                fe -= 12;
            // rem brings negative values into range, so -11 becomes 49. Math.Round removes
            // floating-point error before the cast.
            return (int)Math.Round(rem(fe, 60));
        }


        /// <summary>
        /// This is the only method that sets the four pillar properties, and each pillar is
        /// computed separately from the same date.
        /// </summary>
        public void GetEightCharacterAboutOneBirth(DateTime dt)
        {
            m_yearPillar = (ChineseEra)GetChineseEraOfYear(dt);
            m_monthPillar = (ChineseEra)GetChineseEraOfMonth(dt);
            m_dayPillar = (ChineseEra)GetChineseEraOfDay(dt);
            m_hourPillar = (ChineseEra)GetChineseEraOfHour(dt);
        }

        /// <summary>
        /// 判断日期是否属于公历
        /// </summary>
        /// <param name="y"></param>
        /// <param name="m"></param>
        /// <param name="d"></param>
        /// <param name="opt"></param>
        /// <returns></returns>
        private int IfGregorian(int y, int m, int d, int opt)
        {
            // With opt 1, returns 1 after 1582-10-14, -1 from 1582-10-05 to 14, and 0 for earlier
            // dates. Opt 2 forces 1, opt 3 forces 0, and any other opt gives -1.
            if (opt == 1)
                if ((y > 1582) || ((y == 1582) && (m > 10)) || ((y == 1582) && (m == 10) && (d > 14)))
                    return 1;
                else if ((y == 1582) && (m == 10) && (d >= 5) && (d <= 14))
                    return -1;
                else
                    return 0;
            else if (opt == 2)
                return 1;
            else if (opt == 3)
                return 0;
            else
                return -1;
        }

        /// <summary>
        /// 根据年月日计算标准日
        /// </summary>
        /// <param name="y"></param>
        /// <param name="m"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        private double EquivalentStandardDay(int y, int m, int d)
        {
            // Every fourth year is counted as leap, and the century correction is added only after
            // 1582. For 2000-01-01 this gives 730120. GetChineseEraOfDay maps this to 55, 戊午.
            double f = (y - 1) * 365 + Math.Floor((double)((y - 1) / 4)) + DayDifference(y, m, d) - 2;
            // Adds the Gregorian century rule from 1583 on. For 2000, 1999*365 + 499 + 1 - 2 =
            // 730133, and -19 + 4 + 2 = -13 brings it to 730120.
            if (y > 1582)
                f += -Math.Floor((y - 1) / 100.0) + Math.Floor((y - 1) / 400.0) + 2;
            return f;
        }

        /// <summary>
        /// 根据年月日得到本年度的积日
        /// </summary>
        /// <param name="y"></param>
        /// <param name="m"></param>
        /// <param name="d"></param>
        /// <returns></returns>
        private int DayDifference(int y, int m, int d)
        {
            int g = IfGregorian(y, m, d, 1);
            // Index 0 holds 0, so the loop sums months 1 to m-1. m may be 13, which sums the whole
            // year, and AntiDayDifference relies on this.
            int[] monthDelta = new int[] { 0, 31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31 };
            if (g == 1)
            {
                // Uses the Gregorian leap rule after the 1582 switch and the every-fourth-year
                // rule before it.
                if ((y % 100 != 0) && (y % 4 == 0) || (y % 400 == 0))
                    monthDelta[2] += 1;
            }
            else if (y % 4 == 0)
                monthDelta[2] += 1;
            int f = 0;
            // Example: 2000-03-01 sums 0 + 31 + 29 = 60, then adds the day to get 61. d = 0 gives
            // the number of days before month m.
            for (int i = 0; i <= m - 1; i++)
            {
                f += monthDelta[i];
            }
            f += d;
            // For later days of 1582, removes the ten dates skipped in October. The skipped dates
            // themselves give 0.
            if ((y == 1582))
            {
                if (g == 1)  //微软的公历算法里1582年10月只有11日，在此特作处理
                    f -= 10;
                if (g == -1) //“两不管”的日子从缺
                    f = 0;
            }
            return f;
        }

        /// <summary>
        /// 求气朔
        /// </summary>
        /// <param name="y">年份</param>
        /// <param name="n">节气或沐月代码</param>
        /// <param name="pd">返回天数还是时间</param>
        /// <returns></returns>
        private double Term(int y, int n, bool pd)
        {
            // Fitted formula for term n of year y, where n counts 1 to 24 in the order of
            // GetSolarTerm's names. x grows linearly with n on top of a year length that varies
            // with y, and w and jd add periodic corrections only when pd is true. Subtracting
            // EquivalentStandardDay(y, 1, 0) and the constant leaves a day of year y. GetSolarTerm
            // reads the fraction of that value as the time of day.
            double x = y * (365.2423112 - 0.0000000000000640 * (y - 100) * (y - 100) - 0.00000003047 * (y - 100)) + 15.218427 * n + 1721050.71301;
            double t = 0.0003 * y - 0.372781384 - 0.2617913325 * n;
            double w = (1.945 * Math.Sin(t) - 0.01206 * Math.Sin(2 * t)) * (1.048994 - 0.000025830 * y);
            double jd = -0.0018 * Math.Sin(2.313908653 * y - 0.439822951 - 3.0443 * n);
            double f = pd ? x + w + jd - EquivalentStandardDay(y, 1, 0) - 1721425 : x - EquivalentStandardDay(y, 1, 0) - 1721425;
            return f;
        }

        /// <summary>
        /// 儒略日数求年月日
        /// </summary>
        /// <param name="y"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        private double AntiDayDifference(int y, double x)
        {
            // Splits day of year x into a month and a day. Month lengths come from differences of
            // DayDifference, x is reduced month by month, and December takes any remainder. The
            // result is 100 * month + day. For example, in 2000, x = 61 minus 31 and then 29
            // returns 301, which is 1 March.
            int m = 1;
            for (int i = 1; i <= 12; i++)
            {
                int md = DayDifference(y, i + 1, 1) - DayDifference(y, i, 1);
                if (x <= md || i == 12)
                {
                    m = i;
                    break;
                }
                x -= md;
            }
            return 100 * m + x;
        }

        /// <summary>
        /// 取小数部分
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        private double Tail(double x)
        {
            // Gives a fraction in [0, 1), also for negative input: Tail(-0.25) is 0.75.
            return x - Math.Floor(x);
        }

        /// <summary>
        /// 角度转弧度
        /// </summary>
        /// <param name="x"></param>
        /// <param name="t"></param>
        /// <param name="c1"></param>
        /// <param name="t0"></param>
        /// <param name="t2"></param>
        /// <param name="t3"></param>
        /// <returns></returns>
        private double Angle(double x, double t, double c1, double t0, double t2, double t3)
        {
            // Treats the fraction of c1 * x as a share of a full turn in radians, then adds t0 and
            // subtracts the quadratic and cubic terms in t.
            return Tail(c1 * x) * 2 * Math.PI + t0 - t2 * t * t - t3 * t * t * t;
        }

        /// <summary>
        /// 求x,w的余数
        /// </summary>
        /// <param name="x"></param>
        /// <param name="w"></param>
        /// <returns></returns>
        private double rem(double x, double w)
        {
            // Gives a remainder in [0, w) for positive w, whatever the sign of x, so rem(-11, 60)
            // = 49.
            return Tail(x / w) * w;
        }

        /// <summary>
        /// For a 1-based cycle number, gives stem 1 to 9, or 0 for the tenth stem.
        /// </summary>
        private int Gan(int x)
        {
            return x % 10;
        }

        /// <summary>
        /// For a 1-based cycle number, gives branch 1 to 11, or 0 for the twelfth.
        /// </summary>
        private int Zhi(int x)
        {
            return x % 12;
        }
        #endregion

        #region 获取该月的所有节气
        /// <summary>
        /// 获取该月的所有节气
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <returns></returns>
        public SolarTerm[] GetSolarTerm(int year, int month)
        {
            // The list starts at 小寒, so month M owns term indices 2M - 1 and 2M. March, for
            // example, gets 5 (惊蛰) and 6 (春分).
            string[] sName = new string[] {"小寒", "大寒", "立春", "雨水", "惊蛰", "春分", "清明",
           "谷雨", "立夏", "小满", "芒种", "夏至", "小暑", "大暑", "立秋", "处暑", "白露", "秋分", "寒露",
           "霜降", "立冬", "小雪", "大雪", "冬至" };
            SolarTerm[] solarTerms = new SolarTerm[2];
            for (int termIndex = (month * 2) - 1; termIndex <= (month * 2); termIndex++)
            {
                SolarTerm m_Term = new SolarTerm();
                double f = Term(year, termIndex, true);
                // The day of year is split into month and day using that year's month lengths, so f1 is
                // 100 * month + day.
                double f1 = AntiDayDifference(year, Math.Floor(f));
                double f2 = Math.Floor(f1 / 100.0);
                // The hour and minute come from the fraction: 0.5625 is 13.5 hours, which gives
                // 13:30.
                int h = (int)Math.Floor(Tail(f) * 24);
                int m = (int)Math.Floor((Tail(f) * 24 - h) * 60);
                // The month comes from the index rather than from f1, so both terms are dated in
                // the requested month. d is the day part of f1, so 305 gives 5.
                int termMonth = (int)Math.Ceiling(termIndex / 2.0);
                int d = (int)f1 % 100;

                m_Term.SolarTermDateTime = new DateTime(year, termMonth, d, h, m, 0);
                m_Term.Name = sName[termIndex - 1];
                // Slot 0 holds the month's first term, which GetChineseEraOfMonth uses as the
                // month boundary.
                solarTerms[termIndex - (month * 2 - 1)] = m_Term;
            }
            return solarTerms;
        }
        #endregion

        #region 获得该日期那天的节气(


        /// <summary>
        /// 获得该日期那天的节气(
        /// </summary>
        /// <param name="solarDateTime"></param>
        /// <returns></returns>
        public SolarTerm[] GetSolarTerm(DateTime solarDateTime)
        {
            // Only the year and month are used, so both terms of that month are returned, whether
            // or not either falls on this day.
            return GetSolarTerm(solarDateTime.Year, solarDateTime.Month);
        }
        #endregion
    }
}
