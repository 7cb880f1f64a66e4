/*
 * Reads, deletes and toggles the lock on Users rows through the default database session with no
 * caching, listing them newest first by ID.
 */
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Common;
using GALVATRA.Pager;

namespace PRINOFEN.Web
{
    public class GALVATRA_Users
    {
        public SourceList<Users> GetAllList()
        {
            return DbSession.Default.From<Users>().OrderBy(Users._.ID.Desc).ToList();
        }

        public SourceList<Users> GetList(int RoleId)
        {
            return DbSession.Default.From<Users>().OrderBy(Users._.ID.Desc).Where(Users._.RoleId == RoleId).ToList();
        }

        public Users GetModel(int Id)
        {
            return DbSession.Default.From<Users>().Where(Users._.ID == Id).ToSingle();
        }


        public int Delete(string Ids)
        {
            // The comma-separated ids become the IN set for the delete.
            string[] id = StringHelper.SplitString(Ids, ",");

            return DbSession.Default.Delete<Users>(Users._.ID.In(id));
        }

        public int Update(Users user)
        {
            // The new lock value comes from the object passed in: LockUser 1 writes 0, and any
            // other value writes 1. The current database value is not read, and a null user
            // returns 0 without touching the database.
            if (user != null)
            {
                if (user.LockUser == 1)
                {
                    return DbSession.Default.Update<Users>(Users._.LockUser, 0, Users._.ID == user.ID);
                }
                else
                {
                    return DbSession.Default.Update<Users>(Users._.LockUser, 1, Users._.ID == user.ID);
                }
            }
            else
                return 0;

        }
  }
}
