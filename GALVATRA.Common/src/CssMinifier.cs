using System;
using System.Text;
using System.IO;

namespace GALVATRA.Common
{
    /// <summary>
    /// 压缩css文件里多余的字符
    /// </summary>
    public sealed class CssMinifier
    {
        const int EOF = -1;

        readonly TextReader _CssReader;
        readonly StringBuilder _CssBuilder;

        /// <summary>
        /// _TheA is the character under decision and _TheB the one after it; seeding A with a line
        /// break lets the first pass drop it and pull real input into place.
        /// </summary>
        int _TheA = Convert.ToInt32('\n');
        int _TheB;
        /// <summary>
        /// Holds one character pushed back by _Peek; EOF means nothing is pending.
        /// </summary>
        int _TheLookahead = EOF;


        /// <summary>
        /// 创建压缩器
        /// </summary>
        /// <param name="cssReader">css代码读取器</param>
        /// <exception cref="ArgumentNullException">cssReader 为 null</exception>
        private CssMinifier(TextReader cssReader)
        {
            if (cssReader == null) throw new ArgumentNullException("cssReader");

            _CssReader = cssReader;
            _CssBuilder = new StringBuilder();
        }

        /// <summary>
        /// 压缩css代码
        /// </summary>
        /// <param name="css">css代码</param>
        /// <returns>压缩结果</returns>
        public static StringBuilder Minify(StringBuilder css)
        {
            // A null builder fails here with NullReferenceException before any reading.
            return Minify(new StringReader(css.ToString()));
        }

        /// <summary>
        /// 压缩文本
        /// </summary>
        /// <param name="cssCode">css代码</param>
        /// <returns>压缩结果</returns>
        public static StringBuilder Minify(string cssCode)
        {
            return Minify(new StringReader(cssCode));
        }

        /// <summary>
        /// 压缩文本
        /// </summary>
        /// <param name="cssReader">css代码读取器</param>
        /// <returns>压缩结果</returns>
        public static StringBuilder Minify(TextReader cssReader)
        {
            var minifier = new CssMinifier(cssReader);
            minifier._Cssmin();
            return minifier._CssBuilder;
        }

        void _Cssmin()
        {
            // Loads _TheB with the first input character while the seed line break stays in _TheA.
            _Action(3);

            // Trace for "a : b;}": the space before ':' is dropped, the space after ':' is
            // skipped, and the ';' before '}' is dropped, giving "a:b}".
            while (_TheA != EOF)
            {
                switch ((char)_TheA)
                {
                    // A space is dropped when whitespace, '{' or ':' follows it; otherwise it is
                    // kept.
                    case ' ':
                        switch ((char)_TheB)
                        {
                            case '\n':
                            case '\r':
                            case '\t':
                            case ' ':
                            case '{':
                            case ':':
                                _Action(2);
                                break;
                            default:
                                _Action(1);
                                break;
                        }
                        break;

                    // Line breaks are always dropped; _Get has already turned '\r' into '\n' and
                    // tabs into spaces.
                    case '\n':
                    case '\r':
                    case '\t':
                        _Action(2);
                        break;

                    // After ':' or ',' a following space is discarded by reading a new _TheB, and
                    // the pair is checked again.
                    case ':':
                    case ',':
                        switch ((char)_TheB)
                        {
                            case ' ':
                                _Action(3);
                                break;

                            default:
                                _Action(1);
                                break;
                        }
                        break;

                    // A ';' directly before '}' is dropped; whitespace after ';' is discarded and
                    // the pair rechecked.
                    case ';':
                        switch ((char)_TheB)
                        {
                            case '}':
                                _Action(2);
                                break;

                            case '\n':
                            case '\r':
                            case '\t':
                            case ' ':
                                _Action(3);
                                break;

                            default:
                                _Action(1);
                                break;
                        }
                        break;

                    default:
                        _Action(1);
                        break;
                }
            }
        }

        /// <summary>
        /// d selects how far to advance: 1 writes _TheA, shifts _TheB into it and reads a new
        /// _TheB; 2 does the same without writing _TheA; 3 keeps _TheA and replaces only _TheB.
        /// </summary>
        void _Action(int d)
        {
            if (d <= 1)
                _Put(_TheA);

            if (d <= 2)
            {
                _TheA = _TheB;

                // When a quote becomes current, the quoted text is copied unchanged up to the
                // matching quote, which _TheB still holds; a backslash copies the next character
                // too, and reaching a line break or end of input first throws.
                if (_TheA == '\'' || _TheA == '"')
                {
                    while (true)
                    {
                        _Put(_TheA);
                        _TheA = _Get();

                        if (_TheA == _TheB)
                            break;

                        if (_TheA <= '\n')
                            throw new FormatException(string.Format("Error: unterminated string literal: {0}\n", _TheA));

                        if (_TheA == '\\')
                        {
                            _Put(_TheA);
                            _TheA = _Get();
                        }
                    }

                }

            }

            if (d <= 3)
            {
                _TheB = _Next();

                // A '/' after one of these characters starts a span copied unchanged up to the
                // next '/'; unlike strings, a line break or end of input ends the span without
                // error.
                if (_TheB == '/' && (_TheA == '(' || _TheA == ',' || _TheA == '=' || _TheA == '[' || _TheA == '!' || _TheA == ':' || _TheA == '&' || _TheA == '|' || _TheA == '?' || _TheA == '{' || _TheA == '}' || _TheA == ';' || _TheA == '\n'))
                {
                    _Put(_TheA);
                    _Put(_TheB);

                    while (true)
                    {
                        _TheA = _Get();

                        if (_TheA == '/')
                            break;

                        if (_TheA == '\\')
                        {
                            _Put(_TheA);
                            _TheA = _Get();
                        }
                        else if (_TheA <= '\n')
                            break;

                        _Put(_TheA);
                    }

                    _TheB = _Next();
                }
            }
        }

        int _Next()
        {
            var c = _Get();

            if (c == '/')
            {
                switch ((char)_Peek())
                {
                    case '*':
                        _Get();

                        while (true)
                        {
                            switch (_Get())
                            {
                                case '*':
                                    if (_Peek() == '/')
                                    {
                                        _Get();
                                        return Convert.ToInt32(' ');
                                    }
                                    break;

                                case EOF:
                                    throw new FormatException("Error: Unterminated comment.\n");
                            }
                        }

                    default:
                        return c;
                }
            }

            return c;
        }

        /// <summary>
        /// Reads one character and stores it so that the next _Get returns it again.
        /// </summary>
        int _Peek()
        {
            _TheLookahead = _Get();
            return _TheLookahead;
        }

        int _Get()
        {
            var c = _TheLookahead;
            _TheLookahead = EOF;

            if (c == EOF)
                c = _CssReader.Read();

            // Normalises input: '\r' becomes '\n' and any other control character, such as a tab,
            // becomes a space, so later checks only see printable characters, '\n' and EOF.
            return ((c >= ' ') || c == '\n' || c == EOF)
                     ? c
                     : ((c == '\r')
                         ? '\n'
                         : ' '
                        );
        }

        void _Put(int c)
        {
            _CssBuilder.Append((char)c);
        }
    }
}
