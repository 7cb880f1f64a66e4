/*
 * Wraps the base indexer so each lookup returns a new Frame copying the indexed Element's index,
 * attributes, tag name, inner HTML and outer HTML.
 */
using System;

namespace DhtmlNet
{
    public class FrameCollect : ElementCollect
    {
        public new Frame this[int i]
        {
            get
            {
                Element el = base[i];
                Frame fEl = new Frame();
                fEl.Index = el.Index;
                fEl.Attributes = el.Attributes;
                fEl.TagName = el.TagName;
                ((Element)fEl).InnerHTML = el.InnerHTML;
                fEl.OuterHTML = el.OuterHTML;
                return fEl;
            }
        }
    }
}
