using System.Collections.Generic;

namespace GALVATRA.Common
{
    #region 拼音处理类
    /// <summary>
    /// 拼音处理类
    /// </summary>
    internal class YBBK
    {
        #region   汉字首字母
        /// <summary> 
        /// 汉字首字母 
        /// </summary> 
        internal static Dictionary<string, int> galvatra_f;
        /// <summary> 
        /// 拼音缩写 
        /// </summary> 
        internal static Dictionary<string, int> galvatra_k;

        #endregion 
    }

    
    #endregion
}
