/*
 * Wraps stored script elements as new Script objects on every indexer access, taking index,
 * attributes, tag and markup; enumeration yields plain elements.
 */
using System;

namespace DhtmlNet
{
    public class ScriptCollect : ElementCollect
    {
        public new Script this[int i]
        {
            get
            {
                var f = base[i];
                var fo = new Script();
                fo.Index = f.Index;
                fo.Attributes = f.Attributes;
                fo.TagName = f.TagName;
                fo.InnerHTML = f.InnerHTML;
                fo.OuterHTML = f.OuterHTML;
                return fo;
            }
        }
    }
}
