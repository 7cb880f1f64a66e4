// Stands in for MySoft.Data, the ORM the model and business classes were written against; no
// registry serves it. Written from its callers in 003-007: the lists the queries return.
using System;
using System.Collections.Generic;

namespace MySoft.Data
{
    [Serializable]
    public class ArrayList<T> : List<T>
    {
    }

    /// <summary>
    /// The entities a query returns. FindAll and GetRange give a SourceList again.
    /// </summary>
    [Serializable]
    public class SourceList<T> : ArrayList<T>
    {
        /// <summary>
        /// The list itself, to bind to a control.
        /// </summary>
        public object DataSource
        {
            get { return this; }
        }

        public new SourceList<T> FindAll(Predicate<T> match)
        {
            SourceList<T> list = new SourceList<T>();
            list.AddRange(base.FindAll(match));
            return list;
        }

        public new SourceList<T> GetRange(int index, int count)
        {
            SourceList<T> list = new SourceList<T>();
            list.AddRange(base.GetRange(index, count));
            return list;
        }
    }
}
