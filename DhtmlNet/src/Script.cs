/*
 * Element subtype for script tags exposing the src attribute.
 */
namespace DhtmlNet
{
    public class Script : Element
    {
        public string Src
        {
            get
            {
                return Attributes["src"].Value;
            }
        }
    }
}
