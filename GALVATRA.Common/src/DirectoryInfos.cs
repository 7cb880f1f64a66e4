/*
 * Typed wrapper over CollectionBase for DirectoryInfo objects; Add returns the new index, and
 * AddCollection appends an array's entries in order.
 */
using System.Collections.Generic;
using System.IO;
using System.Collections;

namespace GALVATRA.Common
{
    public class DirectoryInfos : System.Collections.CollectionBase
    {
        public int Add(DirectoryInfo di)
        {
            return List.Add(di);
        }

        public DirectoryInfo this[int index]
        {
            get { return (DirectoryInfo)List[index]; }
        }

        public void AddCollection(DirectoryInfo[] dirs)
        {
            foreach (DirectoryInfo di in dirs)
                List.Add(di);
        }
    }
}
