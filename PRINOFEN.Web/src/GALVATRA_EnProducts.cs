/*
 * Reads, saves and deletes EnProducts rows through the default database session without caching,
 * ordering lists by EnProSortOrder ascending. InsertMice only passes its model to Save. Deleting
 * by class loops over that class's products and calls the id-list Delete for each one, which
 * removes ProComment rows with PLanguang 0 before the products.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_EnProducts
    {
        public SourceList<EnProducts> GetAllList()
        {
            return DbSession.Default.From<EnProducts>().OrderBy(EnProducts._.EnProSortOrder.Asc).ToList();
        }


        public int Count(WhereClip clip)
        {
            return DbSession.Default.Count<EnProducts>(clip);

        }


        public EnProducts GetModel(int Id)
        {
            return DbSession.Default.From<EnProducts>().Where(EnProducts._.ID == Id).ToSingle();
        }


        public SourceList<EnProducts> GetList(int ClassId)
        {
            return DbSession.Default.From<EnProducts>().Where(EnProducts._.EnProClassId == ClassId).OrderBy(EnProducts._.EnProSortOrder.Asc).ToList();
        }

        /// <summary>
        /// 添加商品，保存后 model.ID 为新记录的编号
        /// </summary>
        public int InsertMice(EnProducts model)
        {
            return Save(model);
        }

        /// <summary>
        /// 保存商品：新实体插入，已附加（Attach）的实体更新
        /// </summary>
        public int Save(EnProducts model)
        {
            return DbSession.Default.Save(model);
        }

        protected GALVATRA_ProComment bllProComment = new GALVATRA_ProComment();
        protected ProComment modelProComment = new ProComment();

        public int Delete(string Ids)
        {
            // Comments are deleted before the products, and only those with PLanguang 0. Other
            // PLanguang values for the same ids remain.
            DbSession.Default.Delete<ProComment>(ProComment._.ProId.In(StringHelper.SplitString(Ids, ",")) & ProComment._.PLanguang == 0);
            string[] id = StringHelper.SplitString(Ids, ",");

            return DbSession.Default.Delete<EnProducts>(EnProducts._.ID.In(id));
        }

        public void Delete(int ClassId)
        {
            // Each product gets its own Delete call, so a class with n products issues n pairs of
            // delete statements.
            SourceList<EnProducts> list = GetList(ClassId);
            foreach (EnProducts m in list)
            {
                Delete(m.ID.ToString());
            }
        }
    }
}
