using System;
using System.Collections;

namespace DhtmlNet
{
    /// <summary>
    /// Attributes of one element, looked up by name ignoring case. A name that is not present
    /// reads as an empty attribute, so Value is never null.
    /// </summary>
    public class AttributeCollect
    {
        protected ArrayList arr;

        internal AttributeCollect()
        {
            arr = new ArrayList();
        }

        internal void Add(Attribute attr)
        {
            arr.Add(attr);
        }

        internal void Set(string name, string value)
        {
            Attribute attr = Find(name);
            if (attr == null)
                Add(new Attribute(name, value));
            else
                attr.Value = value;
        }

        private Attribute Find(string name)
        {
            foreach (Attribute attr in arr)
            {
                if (attr.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return attr;
            }
            return null;
        }

        public Attribute this[string name]
        {
            get
            {
                return Find(name) ?? new Attribute(name);
            }
        }
    }
}
