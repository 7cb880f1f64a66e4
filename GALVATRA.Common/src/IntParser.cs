namespace GALVATRA.Common
{
    /// <summary>
    /// 数字格式处理类
    /// </summary>
    public class IntParser
    {
        /// <summary>
        /// 不足两位时左边补 0，如 "5" 为 "05"
        /// </summary>
        public static string Add0(string str)
        {
            return str.PadLeft(2, '0');
        }
    }
}
