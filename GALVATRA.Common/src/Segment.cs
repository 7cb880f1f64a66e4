using System;
using System.Collections;
using System.IO;
using System.Text;

namespace GALVATRA.Common
{
    /// <summary>
    /// 中文分词：英文字母和数字连成一词，中文按词库（App_Data/WordDic.txt，每行一词）正向最大匹配
    /// </summary>
    public class Segment
    {
        /// <summary>
        /// Holds dictionary words longer than one character. maxLength bounds how far ahead a match
        /// is tried.
        /// </summary>
        private Hashtable words = new Hashtable();
        private int maxLength = 1;
        private bool enablePrefix = false;
        private string separator = " ";

        /// <summary>
        /// 是否按词库取最长的词；否则每个汉字为一词
        /// </summary>
        public bool EnablePrefix
        {
            get { return enablePrefix; }
            set { enablePrefix = value; }
        }

        /// <summary>
        /// 分词结果中词与词之间的分隔符
        /// </summary>
        public string Separator
        {
            get { return separator; }
            set { separator = value; }
        }

        /// <summary>
        /// 初始化词库，词库文件不存在时词库为空
        /// </summary>
        public void InitWordDics()
        {
            words.Clear();
            // The reset lets a reload with a smaller dictionary shrink the lookup window.
            maxLength = 1;
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.Combine("App_Data", "WordDic.txt"));
            if (!File.Exists(path))
                return;
            foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
            {
                string word = line.Trim();
                // Single characters are left out, because one character is already the fallback
                // token.
                if (word.Length > 1)
                {
                    words[word] = true;
                    if (word.Length > maxLength)
                        maxLength = word.Length;
                }
            }
        }

        /// <summary>
        /// 分词
        /// </summary>
        /// <param name="text">原文</param>
        /// <param name="keepSymbols">是否保留标点符号，空白总是去掉</param>
        /// <returns>以Separator分隔的词</returns>
        public string SegmentText(string text, bool keepSymbols)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                int len = 1;
                // Only ASCII letters and digits join into runs. "abc123中文" gives "abc123", then
                // each Chinese character on its own.
                if (c < 128 && char.IsLetterOrDigit(c))
                {
                    while (i + len < text.Length && text[i + len] < 128 && char.IsLetterOrDigit(text[i + len]))
                        len++;
                }
                else if (char.IsWhiteSpace(c) || (!keepSymbols && !char.IsLetterOrDigit(c)))
                {
                    i++;
                    continue;
                }
                else if (enablePrefix)
                {
                    // Longest match first, down to two characters. E.g. with 中国 and 中国人 in the
                    // dictionary, "中国人民" gives 中国人 then 民.
                    for (int n = Math.Min(maxLength, text.Length - i); n > 1; n--)
                    {
                        if (words.ContainsKey(text.Substring(i, n)))
                        {
                            len = n;
                            break;
                        }
                    }
                }
                if (sb.Length > 0)
                    sb.Append(separator);
                sb.Append(text, i, len);
                i += len;
            }
            return sb.ToString();
        }
    }
}
