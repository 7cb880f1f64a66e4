/*
 * Each indexer call builds a new Form from the stored element's index, attributes, tag and markup;
 * enumeration still yields the plain stored elements.
 */
using System;

namespace DhtmlNet
{
    public class FormCollect : ElementCollect
    {
        public new Form this[int i]
        {
            get
            {
                var f = base[i];
                var fo=new Form();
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
