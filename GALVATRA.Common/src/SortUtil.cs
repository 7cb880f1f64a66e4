/*
 * Sorts int and string arrays, and arrays of objects by one property, in place with a bubble sort
 * that stops early once a pass makes no swap, in ascending or descending order. It can also build
 * a sorted copy of a DataTable through its default view. The object sort finds the property whose
 * name matches case-insensitively, falls back to the first public property when none does, and
 * compares the property values as strings.
 */
using System;
using System.Data;
using System.Reflection;

namespace GALVATRA.Common
{
    /// <summary>
    /// 排序
    /// </summary>
    public class SortUtil
    {

        /// <summary>
        /// 对整形数组进行排序，支持正序与倒序
        /// </summary>
        /// <param name="list">输入经排序后的数组</param>
        /// <param name="asc">是否正序排序</param>
        public static void SortInt(int[] list, bool asc)
        {
            int temp;
            // nextIndex counts passes: after pass k the last k slots hold their final values, so
            // the inner loop stops at count - nextIndex.
            int nextIndex = 1;
            bool isSorted = false;
            int count = list.Length;
            // Empty and one-element arrays skip the loop. For [3,1,2] ascending, pass one gives
            // [1,3,2] then [1,2,3], and pass two makes no swap, so the loop ends.
            while (nextIndex < count && !isSorted)
            {
                isSorted = true;
                for (int i = 0; i < count - nextIndex; i++)
                {
                    int cp = list[i].CompareTo(list[i + 1]);
                    // Equal values never swap, so equal elements keep their relative order.
                    if ((asc && cp > 0) || (!asc && cp < 0))
                    {
                        isSorted = false;
                        temp = list[i];
                        list[i] = list[i + 1];
                        list[i + 1] = temp;
                    }
                }

                nextIndex++;
            }
        }

       /// <summary>
       /// 对字符串数组进行排序，支持正序与倒序
       /// </summary>
        public static void SortString(string[] list, bool asc)
        {
            string temp;
            int nextIndex = 1;
            bool isSorted = false;
            int count = list.Length;
            while (nextIndex < count && !isSorted)
            {
                isSorted = true;
                for (int i = 0; i < count - nextIndex; i++)
                {
                    // A null element on the left of a comparison throws NullReferenceException.
                    // String.CompareTo compares using the current culture.
                    int cp = list[i].CompareTo(list[i + 1]);
                    if ((asc && cp > 0) || (!asc && cp < 0))
                    {
                        isSorted = false;
                        temp = list[i];
                        list[i] = list[i + 1];
                        list[i + 1] = temp;
                    }
                }

                nextIndex++;
            }
        }

        /// <summary>
        /// dataTable排序
        /// </summary>
        /// <param name="order">需要排序的列名</param>
        /// <param name="asc">正序还是倒序</param>
        private static DataTable SortDataTable(DataTable dt ,string order,bool asc) 
        {
            DataView dv = dt.DefaultView;
            // The column name goes into the sort expression unchanged, giving for example "Name
            // asc".
            dv.Sort =string.Format("{0} {1}",order,asc?"asc":"desc");
            // Setting Sort changes dt.DefaultView itself. ToTable returns a new table in the
            // sorted order.
            return dv.ToTable();
        }

        /// <summary>
        /// 对对象数组进行排序
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="list">对象</param>
        /// <param name="order">根据哪个字段进行排序</param>
        /// <param name="asc">正序还是倒序</param>
        public static void Sort<T>(object[] list, string order, bool asc)
        {
            Type type = typeof(T);
            PropertyInfo[] idict = type.GetProperties();

            // If no property name matches, the first public property is used. A type with no
            // public properties throws IndexOutOfRangeException here.
            PropertyInfo orderProperty = idict[0];
            // A null order throws here.
            order = order.ToLower();
            for (int i = 0; i < idict.Length; i++)
            {
                if (idict[i].Name.ToLower().Equals(order))
                {
                    orderProperty = idict[i];
                    break;
                }
            }

            object temp;
            bool isSorted = false;
            int nextIndex = 1;
            int count = list.Length;
            while (nextIndex < count && !isSorted)
            {
                isSorted = true;
                for (int i = 0; i < count - nextIndex; i++)
                {

                    // Values are compared as text, so the integers 10 and 9 sort ascending as "10"
                    // before "9". A null property value throws at ToString.
                    int cp = orderProperty.GetValue(list[i], null).ToString().CompareTo(orderProperty.GetValue(list[i + 1], null).ToString());
                    if ((asc && cp > 0) || (!asc && cp < 0))
                    {
                        isSorted = false;
                        temp = list[i];
                        list[i] = list[i + 1];
                        list[i + 1] = temp;
                    }
                }

                nextIndex++;
            }

        }
 
    }
}
