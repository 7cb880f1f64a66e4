/*
 * Reads the region, sex and birth date out of Chinese ID numbers of 15 or 18 characters.
 * LoadAddress maps a six-character region prefix through a hashtable that is filled on first use.
 * The other two methods slice fixed positions from the number and return a fixed error text when
 * the length is neither 15 nor 18.
 */
using System.Collections;
using GALVATRA.Common;

namespace GALVATRA.Common
{
    /// <summary>
    /// 身份证查询信息.
    /// </summary>
    public static partial class IdCard
    {
        private static Hashtable _Sfz = new Hashtable();
         /// <summary>
        /// 身份证查询信息.
        /// </summary>
        /// <param name="p_Numb6"></param>
        /// <returns></returns> 
        public static string LoadAddress(string p_Numb6)
        {
            if (p_Numb6.Length == 6)
            {
                // LoadSfzHashTable is called only while the table is empty, so only the first
                // lookup pays the load cost; a null argument throws earlier, on Length.
                if (_Sfz.Count == 0)
                    LoadSfzHashTable();
                // An unknown code returns "", the same as an input of the wrong length.
                object obj = _Sfz[p_Numb6];
                if (obj == null)
                    return "";
                else
                    return obj.ToString();
            }
            else
                return "";
        }

        /// <summary>
        /// 根据身份证提取性别
        /// </summary>
        /// <param name="SFZH"></param>
        /// <returns></returns>
        public static string GetCheckCodSex(string SFZH)
        {
            // Reads the single digit at the StringHelper.Mid position: odd gives 男 and even gives
            // 女; a non-digit there makes int.Parse throw.
            if (SFZH.Length == 15)
                return int.Parse(StringHelper.Mid(SFZH, 14, 1)) % 2 == 1 ? "男" : "女";
            else if (SFZH.Length == 18)
                return int.Parse(StringHelper.Mid(SFZH, 16, 1)) % 2 == 1 ? "男" : "女";
            else
                return "身份证号码错误！";
        }

        /// <summary>
        /// 根据身份证提取出生日期
        /// </summary>
        /// <param name="SFZH"></param>
        /// <returns></returns>
        public static string GetCheckCodBirth(string SFZH)
        {
            string birthday;

            if (SFZH.Length == 15)
            {
                // Example: "800115" becomes "8001-15", then "80-01-15", and the "19" prefix makes
                // "1980-01-15".
                birthday = SFZH.Substring(6, 6).Insert(4, "-").Insert(2, "-");
                birthday = "19" + birthday;

                return DTime.FormatDate(TypeCon.CDate(birthday), 3);
            }
            else if (SFZH.Length == 18)
            {
                // Example: "19800115" becomes "198001-15", then "1980-01-15".
                birthday = SFZH.Substring(6, 8).Insert(6, "-").Insert(4, "-");
               
                return DTime.FormatDate(TypeCon.CDate(birthday), 3);
            }
            else
                return "身份证号码错误！";
        }
    }
}
