using System;

namespace GALVATRA.Common
{
    /// <summary>
    /// Int 的摘要说明
    /// </summary>
    public static class Int
    {
        /// <summary>
        /// 分页总数
        /// </summary>
        /// <param name="countNum"></param>
        /// <param name="PageSize"></param>
        /// <returns></returns>
        public static int PageCount(int countNum, int PageSize)
        {
            // Zero records still make one page, and 25 records at 10 per page make 3. A PageSize
            // of 0 with records throws DivideByZeroException.
            if (countNum == 0) return 1;
            return countNum % PageSize == 0 ? countNum / PageSize : countNum / PageSize + 1;
        }
        /// <summary>
        /// 返回较大的数
        /// </summary>
        /// <param name="int1"></param>
        /// <param name="int2"></param>
        /// <returns></returns>
        public static int Max(int int1, int int2)
        {
            return int1 > int2 ? int1 : int2;
        }
        /// <summary>
        /// 返回较小的数
        /// </summary>
        /// <param name="int1"></param>
        /// <param name="int2"></param>
        /// <returns></returns>
        public static int Min(int int1, int int2)
        {
            return int1 < int2 ? int1 : int2;
        }
        /// <summary>
        /// 整除
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="ending"></param>
        /// <returns></returns>
        public static int ExactlyDivisible(double x, double y, bool ending)
        {
            // Convert.ToInt32 rounds half to even: 3.5 gives 4 and 2.5 gives 2. With ending, the
            // remainder is removed first, truncating toward zero: 7 / 2 gives 3 and -7 / 2 gives
            // -3.
            double myresult = x / y;
            if (!ending)
                return Convert.ToInt32(myresult);
            else
                return Convert.ToInt32(myresult - (x % y) / y);
        }
    }
}
