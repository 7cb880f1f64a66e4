/*
 * Carries an operation's outcome as a code and a message; the parameterless constructor leaves
 * Result at zero and Message empty rather than null.
 */
namespace GALVATRA.Common
{
    /// <summary>
    /// 操作结果：Result 为结果代码（0 表示成功），Message 为说明文字
    /// </summary>
    public class CResult
    {
        public int Result;
        public string Message;

        public CResult()
        {
            Message = string.Empty;
        }

        public CResult(int result, string message)
        {
            Result = result;
            Message = message;
        }
    }
}
