/*
 * Wraps an ArrayList of elements with internal add and remove, a read-only indexer and Length;
 * enumeration yields the stored Element objects.
 */
using System;
using System.Collections;

namespace DhtmlNet
{
    public class ElementCollect : IEnumerable
    {
        protected ArrayList arr;

        internal ElementCollect()
        {
            arr = new ArrayList();
        }

        internal void Add(Element ele)
        {
            arr.Add(ele);
        }
        internal void Remove(Element ele)
        {
            // Removes the first element that is equal by markup, compared without case.
            arr.Remove(ele);
        }

        public Element this[int i]
        {
            get
            {
                // Any index outside 0 to Length-1 throws a plain Exception.
                if (i < 0 || i > arr.Count - 1)
                    throw new Exception("索引超出范围");
                return arr[i] as Element;
            }
        }

        public int Length
        {
            get
            {
                return arr.Count;
            }
        }

        public void Clear()
        {
            arr.Clear();
            arr = new ArrayList();
        }

        public IEnumerator GetEnumerator()
        {
            return arr.GetEnumerator();
        }
    }
}
