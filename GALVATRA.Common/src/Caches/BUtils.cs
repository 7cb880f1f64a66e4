using System.Text.RegularExpressions;
using GALVATRA.Common;

namespace GALVATRA.Caches
{
    /// <summary>
    /// 基础工具方法（GALVATRAPage 的通用方法由此实现）
    /// </summary>
    public class BUtils
    {
        /// <summary>
        /// 取得请求变量值（先 QueryString 后 Form），不存在时返回空字符串
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string GetString(string strName)
        {
            return UrlOper.GetString(strName);
        }

        /// <summary>
        /// 取得请求变量值，sqlSafeCheck 为 true 时含 SQL 危险字符的值返回空字符串
        /// </summary>
        /// <param name="strName"></param>
        /// <param name="sqlSafeCheck"></param>
        /// <returns></returns>
        public static string GetString(string strName, bool sqlSafeCheck)
        {
            string str = GetString(strName);
            if (sqlSafeCheck && Regex.IsMatch(str, @"[-|;,\/\(\)\[\]\}\{%@\*!']"))
            {
                return "";
            }
            return str;
        }

        /// <summary>
        /// 取得服务器变量值
        /// </summary>
        /// <param name="strName"></param>
        /// <returns></returns>
        public static string GetServerString(string strName)
        {
            return UrlOper.GetServerString(strName);
        }

        /// <summary>
        /// 虚拟路径转为物理路径
        /// </summary>
        /// <param name="strPath"></param>
        /// <returns></returns>
        public static string GetMapPath(string strPath)
        {
            return UrlOper.GetMapPath(strPath);
        }

        /// <summary>
        /// 显示错误信息并结束输出
        /// </summary>
        /// <param name="str"></param>
        public static void ErrView(string str)
        {
            MessageBox.ErrView(str);
        }

        /// <summary>
        /// 用密钥加密字符串（DES）
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Encrypt(string str, string key)
        {
            return DESEncrypt.Encrypt(str, key);
        }

        /// <summary>
        /// 用密钥解密字符串（DES）
        /// </summary>
        /// <param name="str"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string Decrypt(string str, string key)
        {
            return DESEncrypt.Decrypt(str, key);
        }

        /// <summary>
        /// 单向加密：0 为 SHA1，1 为 MD5
        /// </summary>
        /// <param name="str"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string Encrypt(string str, int format)
        {
            return DESEncrypt.Encrypt(str, format);
        }

        /// <summary>
        /// MD5（32 位小写）
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string MD5(string str)
        {
            return DESEncrypt.MD5(str);
        }

        /// <summary>
        /// 替换字符串
        /// </summary>
        /// <param name="aStr"></param>
        /// <param name="aLabel"></param>
        /// <param name="aResult"></param>
        /// <returns></returns>
        public static string GetReplace(string aStr, string aLabel, string aResult)
        {
            return StringHelper.GetReplace(aStr, aLabel, aResult);
        }

        /// <summary>
        /// 过滤 HTML 标记
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string LeachHTML(string str)
        {
            return StringUtil.RemoveHtml(str);
        }

        /// <summary>
        /// 删除与正则表达式匹配的内容
        /// </summary>
        /// <param name="Str"></param>
        /// <param name="ExpStr"></param>
        /// <returns></returns>
        public static string LeachExp(string Str, string ExpStr)
        {
            return StringUtil.Replace(Str, ExpStr, "");
        }

        /// <summary>
        /// 左边若干字符
        /// </summary>
        /// <param name="sSource"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        public static string Left(string sSource, int iLength)
        {
            return StringUtil.Left(sSource, iLength);
        }

        /// <summary>
        /// 右边若干字符
        /// </summary>
        /// <param name="sSource"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        public static string Right(string sSource, int iLength)
        {
            return StringUtil.Right(sSource, iLength);
        }

        /// <summary>
        /// 中间若干字符
        /// </summary>
        /// <param name="sSource"></param>
        /// <param name="iStart"></param>
        /// <param name="iLength"></param>
        /// <returns></returns>
        public static string Mid(string sSource, int iStart, int iLength)
        {
            return StringHelper.Mid(sSource, iStart, iLength);
        }

        /// <summary>
        /// Unicode 编码对应的字符
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static char CHR(int i)
        {
            return (char)i;
        }

        /// <summary>
        /// 是否为整数
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static bool IsInt(string str)
        {
            int i;
            return int.TryParse(str, out i);
        }
    }
}
