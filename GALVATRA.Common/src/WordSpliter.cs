/*
 * Splits a keyword string into words with Segment and joins them with a separator; the
 * one-argument form uses a single space.
 */
using System;

namespace GALVATRA.Common
{
    public static class WordSpliter
    {
        /// <summary>
        /// 关键字分词
        /// </summary>
        /// <param name="key">原始关键字</param>
        /// <param name="splitchar">分词字符</param>
        /// <returns>分词关键字</returns>
        public static string GetKeyword(string key, string splitchar)
        {
            // A new Segment is built and its word dictionaries are initialized on every call.
            Segment segment = new Segment();
            segment.InitWordDics();//初始化词库
            segment.EnablePrefix = true;
            segment.Separator = splitchar;
            // Trim removes only whitespace, so a space separator at either end is dropped but a
            // separator such as a comma stays.
            return segment.SegmentText(key, false).Trim();
        }
        /// <summary>
        /// 关键字分词
        /// </summary>
        /// <param name="key">原始关键字</param>
        /// <returns>分词关键字</returns>
        public static string GetKeyword(string key)
        {
            return GetKeyword(key, " ");
        }
    }
}
