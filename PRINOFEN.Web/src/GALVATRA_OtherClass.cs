/*
 * Manages categories positioned by ClassPath and ordered by one shared ClassOrder column. Lookups
 * by ID or exact path use a cached list under "OtherClass". GetList, GetLikeList, Delete and
 * GetClassOrder query the database directly. GetClassOrder opens a slot by shifting later rows and
 * returns its number.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GALVATRA.Model;
using GALVATRA.Config;
using GALVATRA.Common;
using GALVATRA.Pager;
using MySoft.Data;

namespace PRINOFEN.Web
{
    public class GALVATRA_OtherClass
    {
        public SourceList<OtherClass> GetAllIlist()
        {
            if (null == GALVATRAPage.GetCache("OtherClass"))
            {
                GALVATRAPage.SCache("OtherClass", DbSession.Default.From<OtherClass>().OrderBy(OtherClass._.ClassOrder.Asc).ToList());
            }
            return (SourceList<OtherClass>)GALVATRAPage.GetCache("OtherClass");
        }
        public OtherClass GetModel(int Id)
        {
            return GetAllIlist().Find(p => p.ID == Id);
        }
        /// <summary>
        /// 清除栏目缓存
        /// </summary>
        /// <returns></returns>
        public bool ClearCache()
        {
            return GALVATRAPage.DelCache("OtherClass");
        }
        public SourceList<OtherClass> GetList(string Ids)
        {
            return DbSession.Default.From<OtherClass>().Where(OtherClass._.ID.In(StringHelper.SplitString(Ids, ","))).OrderBy(OtherClass._.ClassOrder.Asc).ToList();
        }
        public SourceList<OtherClass> GetLikeList(string ClassPath)
        {
            // Matches by substring, so every row whose ClassPath contains the argument is
            // returned.
            return DbSession.Default.From<OtherClass>().Where(OtherClass._.ClassPath.Contains(ClassPath)).OrderBy(OtherClass._.ClassOrder.Asc).ToList();
        }
        ///<summary>
        /// 删除公共方法
        ///</summary>
        /// <param name="ClassPath"></param>
        public int Delete(string ClassPath)
        {
            // Uses the same substring match as GetLikeList, so every row whose ClassPath contains
            // the argument is removed.
            return DbSession.Default.Delete<OtherClass>(OtherClass._.ClassPath.Contains(ClassPath));
        }
        public OtherClass GetModel(string ClassPath)
        {
            // Unlike Delete and GetLikeList, this needs an exact ClassPath match.
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
           
        }
        /// <summary>
        /// 根据给定的ID值返回栏目名称
        /// </summary>
        /// <param name="id">栏目ID</param>
        /// <returns></returns>
        public string ReturnClassName(int id)
        {
            GALVATRA.Model.OtherClass model = GetModel(id);
            if (null != model)
            {
                return model.ClassName;
            }
            return string.Empty;
        }
        /// <summary>
        /// 设置栏目排序数值
        /// </summary>
        /// <param name="id">父栏目ID</param>
        /// <returns></returns>
        public int GetClassOrder(int id)
        {
            int classorder = 0;
            GALVATRA.Model.OtherClass model = GetModel(id);
            if (null != model)
            {
                // A parent without children puts the new item right after itself. Otherwise the
                // item goes after the highest ClassOrder among rows whose path contains the
                // parent's. Both values are read from the cached model.
                if (model.ClassChildCount == 0)
                {
                    classorder = model.ClassOrder.Value;
                }
                else
                {
                    classorder = DbSession.Default.Max<OtherClass, int>(OtherClass._.ClassOrder, OtherClass._.ClassPath.Contains(model.ClassPath));
                }
                // Every row after the chosen value moves down by one. For example, with a parent
                // at order 4 and no children, 5 becomes 6, 6 becomes 7, and 5 is returned.
                DbSession.Default.Update<OtherClass>(OtherClass._.ClassOrder, OtherClass._.ClassOrder + 1, OtherClass._.ClassOrder > classorder);
            }
            
            // If no cached parent has this ID, nothing is shifted and 1 is returned.
            return classorder + 1;
        }
       
    }
}
