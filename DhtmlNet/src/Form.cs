/*
 * Element subtype exposing a form's action and method attributes; its private InnerHTML that
 * returns empty is visible only to code inside Form.
 */
using System;

namespace DhtmlNet
{
    public class Form : Element
    {
        public string Action
        {
            get
            {
                return Attributes["action"].Value;
            }
        }
        public string Method
        {
            get
            {
                return Attributes["method"].Value;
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
