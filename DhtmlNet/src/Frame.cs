/*
 * Element subtype for iframes exposing the src attribute; the private empty InnerHTML applies only
 * inside the class.
 */
namespace DhtmlNet
{
    public class Frame : Element
    {

        public string Src
        {
            get
            {
                return Attributes["src"].Value;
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
