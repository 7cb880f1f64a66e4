/*
 * Manages video classes, caching the whole list sorted by ClassOrder under the key "VideoClass";
 * ID and path lookups search that cached list, while the other queries go to the database. Writes
 * here leave the cache as is, so ClearCache must follow them for cached lookups to see changes.
 */
namespace PRINOFEN.Web
{
   
	/// <summary>
	/// GALVATRA_VideoClass
	/// </summary>
    public class GALVATRA_VideoClass
    {

        public MySoft.Data.SourceList<GALVATRA.Model.VideoClass> GetAllIlist()
        {
            // Loads from the database only when the cache entry is missing, so later calls return
            // the same stored list until ClearCache removes it.
            if (GALVATRA.Pager.GALVATRAPage.GetCache("VideoClass") == null)
            {
                GALVATRA.Pager.GALVATRAPage.SCache("VideoClass", MySoft.Data.DbSession.Default.From<GALVATRA.Model.VideoClass>().OrderBy(GALVATRA.Model.VideoClass._.ClassOrder.Asc).ToList());
            }
            return (MySoft.Data.SourceList<GALVATRA.Model.VideoClass>)GALVATRA.Pager.GALVATRAPage.GetCache("VideoClass");
        }
       	/// <summary>
		/// 通过ID得到内容
		/// </summary>
        public GALVATRA.Model.VideoClass GetModel(int Id)
		{
            return GetAllIlist().Find(p => p.ID == Id);
        }
		/// <summary>
		/// 通过Code得到Model
		/// </summary>
        public GALVATRA.Model.VideoClass GetModel(string ClassPath)
		{
            return GetAllIlist().Find(p => p.ClassPath == ClassPath);
        }
        public MySoft.Data.SourceList<GALVATRA.Model.VideoClass> GetList(string Ids)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.VideoClass>().Where(GALVATRA.Model.VideoClass._.ID.In(GALVATRA.Common.StringHelper.SplitString(Ids, ",")))
                .OrderBy(GALVATRA.Model.VideoClass._.ClassOrder.Asc).ToList();

        }

        /// <summary>
        /// Matches by containment, not equality, so any class whose ClassPath includes the given
        /// text is returned.
        /// </summary>
        public MySoft.Data.SourceList<GALVATRA.Model.VideoClass> GetLikeList(string ClassPath)
        {
            return MySoft.Data.DbSession.Default.From<GALVATRA.Model.VideoClass>().Where(GALVATRA.Model.VideoClass._.ClassPath.Contains(ClassPath))
                .OrderBy(GALVATRA.Model.VideoClass._.ClassOrder.Asc).ToList();
        }
        
		/// <summary>
		/// 删除缓存
		/// </summary>
		public bool ClearCache()
		{
            return GALVATRA.Pager.GALVATRAPage.DelCache("VideoClass");
		}

        public string ReturnClassName(int id)
        {
            GALVATRA.Model.VideoClass model = GetModel(id);
            if (model != null)
            {
                return model.ClassName;
            }
            return string.Empty;
        }
        /// <summary>
        /// 取得排序
        /// </summary>
        public int GetClassOrder(int id)
        {
            // Returns the slot right after the class and its subtree, opened by shifting later
            // rows up. Example: a childless class at order 5 moves orders 6 and 7 to 7 and 8 and
            // returns 6; an unknown ID updates nothing and returns 1.
            int MaxOrder = 0;
            GALVATRA.Model.VideoClass model = GetModel(id);
            if (model != null)
            {
                if (model.ClassChildCount == 0)
                {
                    MaxOrder = (int)model.ClassOrder;
                }
                else
                {
                    // With children, the largest ClassOrder among classes whose path contains this
                    // one's is used, so the gap lands after all of them.
                    MaxOrder = MySoft.Data.DbSession.Default.Max<GALVATRA.Model.VideoClass, int>(GALVATRA.Model.VideoClass._.ClassOrder, GALVATRA.Model.VideoClass._.ClassPath.Contains(model.ClassPath));
                }

                MySoft.Data.DbSession.Default.Update<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassOrder, GALVATRA.Model.VideoClass._.ClassOrder + 1, GALVATRA.Model.VideoClass._.ClassOrder > MaxOrder);
            }
            return MaxOrder + 1;
        }

		public int Delete(string  ClassPath)
		{
            return MySoft.Data.DbSession.Default.Delete<GALVATRA.Model.VideoClass>(GALVATRA.Model.VideoClass._.ClassPath.Contains(ClassPath));
		}
    }
}
