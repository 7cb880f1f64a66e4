/*
 * Each indexer call builds a new Image from the stored element's index, attributes, tag and
 * markup, so results are distinct objects that are equal only by markup.
 */
using System;

namespace DhtmlNet
{
    public class ImageCollect : ElementCollect
    {
        public new Image this[int i]
        {
            get
            {
                var f = base[i];
                var fo = new Image();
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
