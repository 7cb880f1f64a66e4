/*
 * Holds one parsed tag attribute as a name and a value; the name is fixed at construction, and the
 * value can be changed only from inside the assembly.
 */
using System;

namespace DhtmlNet
{
    public class Attribute
    {
        private string name = string.Empty;
        private string value = string.Empty;

        public Attribute(string name)
        {
            this.name = name;
        }
        public Attribute(string name, string value)
        {
            this.name = name;
            this.value = value;
        }

        public string Name
        {
            get
            {
                return name;
            }
        }
        public string Value
        {
            get
            {
                return value;
            }
            internal set
            {
                this.value = value;
            }
        }

        public override string ToString()
        {
            // Writes the pair back in markup form, so name id with value a gives id="a"; the value
            // is inserted exactly as stored.
            return string.Format("{0}=\"{1}\"", name, value);
        }
    }
}
