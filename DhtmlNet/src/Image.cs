/*
 * Element subtype for img tags exposing src, title, alt and size; width and height fall back from
 * their own attributes to the inline style.
 */
using System.Text.RegularExpressions;

namespace DhtmlNet
{
    public class Image:Element
    {
        public string Src
        {
            get
            {
                return Attributes["src"].Value;
            }
        }
        public string Width
        {
            get
            {
                var width = Attributes["width"].Value;
                if (string.IsNullOrEmpty(width))
                {
                    width = Attributes["style"].Value;
                    // Takes the characters right after "width:", so "width:120px;height:80px"
                    // gives "120px"; with a space after the colon nothing matches and the result
                    // is empty.
                    if (!string.IsNullOrEmpty(width))
                        width = Regex.Match(width, @"(?i)width:([0-9a-z]+)").Groups[1].Value;
                }
                return width;
            }
        }
        public string Height
        {
            get
            {
                var height = Attributes["height"].Value;
                if (string.IsNullOrEmpty(height))
                {
                    height = Attributes["style"].Value;
                    // Same fallback as Width, so "height:80px" gives "80px".
                    if (!string.IsNullOrEmpty(height))
                        height = Regex.Match(height, @"(?i)height:([0-9a-z]+)").Groups[1].Value;
                }
                return height;
            }
        }
        public string Title
        {
            get
            {
                return Attributes["title"].Value;
            }
        }
        public string Alt
        {
            get
            {
                return Attributes["alt"].Value;
            }
        }

        private new string InnerHTML
        {
            get
            {
                return string.Empty;
            }
        }
    }
}
