/*
 * Each test gets a database file built by a shell script and then uses it only through the entity
 * classes and DbSession.Default. The constructor builds the folder and the database and points
 * DataDirectory at it before the test body runs, and Dispose removes it all. The tests cover
 * inserts with identities, partial updates of attached entities, updates by field arithmetic,
 * building WHERE conditions, ordering and paging, and deletes. Each one asserts on returned row
 * counts or on values read back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.CompilerServices;
using GALVATRA.Model;
using MySoft.Data;
using Xunit;

namespace PRINOFEN.Tests
{
    /// <summary>
    /// The MySoft.Data stand-in through the entities and DbSession.Default, as the business
    /// classes use them. Each test gets a new database made by App_Data/createdb.sh in a folder of
    /// its own; the connection string "default" (App.config) finds it through |DataDirectory|.
    /// </summary>
    public class OrmTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no hyphens, so the folder name is a plain unique
        /// token under the temp path.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "orm-" + Guid.NewGuid().ToString("N"));

        public OrmTests()
        {
            Directory.CreateDirectory(dir);
            CreateDb(Path.Combine(dir, "ybbqycms.mdb"));
            // This is set only after the database file exists. The ORM resolves |DataDirectory| on
            // later calls, so every DbSession use in the test finds this folder's file.
            AppDomain.CurrentDomain.SetData("DataDirectory", dir);
        }

        public void Dispose()
        {
            // Recursive delete removes the database file together with its folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// CallerFilePath fills in this source file's path at compile time. The script is therefore
        /// found relative to the source tree, not the build output.
        /// </summary>
        private static void CreateDb(string file, [CallerFilePath] string here = "")
        {
            string script = Path.Combine(Path.GetDirectoryName(here), "../../PRINOFEN/src/App_Data/createdb.sh");
            // Both paths are quoted so that spaces survive. With UseShellExecute false, sh is
            // started directly.
            using (Process p = Process.Start(new ProcessStartInfo("sh", "\"" + script + "\" \"" + file + "\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
                // A non-zero exit fails the test in its constructor, before any ORM call.
                Assert.Equal(0, p.ExitCode);
            }
        }

        private static NewClass AddClass(string name, int order)
        {
            NewClass c = new NewClass();
            c.ClassName = name;
            c.ClassOrder = order;
            // For example, "alpha" becomes ",alpha,". The leading comma is what lets the
            // Contains(",gam") condition match only at the start of a name.
            c.ClassPath = "," + name + ",";
            DbSession.Default.Save(c);
            return c;
        }

        [Fact]
        public void SavesANewEntityAndReadsItBackWithItsIdentity()
        {
            News news = new News();
            news.Title = "Opening";
            news.ClassId = 3;
            news.AddDate = new DateTime(2010, 5, 6, 7, 8, 9);
            // On insert, Save returns the affected row count, 1 here, and fills in news.ID.
            Assert.Equal(1, DbSession.Default.Save(news));
            News second = new News();
            second.Title = "Second";
            DbSession.Default.Save<News>(second);

            // Two inserts in a row get consecutive identities.
            Assert.Equal(news.ID + 1, second.ID);
            News read = DbSession.Default.From<News>().Where(News._.ID == news.ID).ToSingle();
            Assert.Equal("Opening", read.Title);
            Assert.Equal(3, read.ClassId);
            Assert.Equal(new DateTime(2010, 5, 6, 7, 8, 9), read.AddDate);
            // IsRec was never assigned, so it reads back as null.
            Assert.Null(read.IsRec);
            // No row with ID 99 exists, so ToSingle returns null rather than throwing.
            Assert.Null(DbSession.Default.From<News>().Where(News._.ID == 99).ToSingle());
        }

        [Fact]
        public void SaveOfAnAttachedEntityUpdatesOnlyTheFieldsSet()
        {
            Admin admin = new Admin();
            admin.UserName = "editor";
            admin.PassWord = "old";
            admin.IsLock = 1;
            DbSession.Default.Save(admin);

            Admin edit = new Admin();
            edit.PassWord = "new";
            // The entity is marked as existing, so Save becomes an UPDATE keyed by ID. Only the
            // fields assigned on this object are written, which is why UserName and IsLock keep
            // their stored values.
            edit.Attach();
            edit.ID = admin.ID;
            Assert.Equal(1, DbSession.Default.Save<Admin>(edit));
            Admin untouched = new Admin();
            untouched.Attach();
            untouched.ID = admin.ID;
            // An attached entity with nothing but ID assigned changes no row, so Save returns 0.
            Assert.Equal(0, DbSession.Default.Save(untouched));

            Admin read = DbSession.Default.From<Admin>().Where(Admin._.ID == admin.ID).ToSingle();
            Assert.Equal("new", read.PassWord);
            Assert.Equal("editor", read.UserName);
            Assert.Equal(1, read.IsLock);
        }

        [Fact]
        public void UpdatesWithFieldArithmetic()
        {
            AddClass("a", 1);
            AddClass("b", 2);
            AddClass("c", 3);
            // Orders start at 1, 2 and 3. Only b and c match >= 2, so 2 rows change and become 3
            // and 4. The next update moves a from 1 to 0, giving a max of 4 and a min of 0.
            Assert.Equal(2, DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, NewClass._.ClassOrder + 1, NewClass._.ClassOrder >= 2));
            DbSession.Default.Update<NewClass>(NewClass._.ClassOrder, NewClass._.ClassOrder - 1, NewClass._.ClassName == "a");
            Assert.Equal(4, DbSession.Default.Max<NewClass, int>(NewClass._.ClassOrder, WhereClip.All));
            Assert.Equal(0, DbSession.Default.Min<NewClass, int>(NewClass._.ClassOrder, WhereClip.All));
        }

        [Fact]
        public void WhereCombinesContainsInAndRawConditions()
        {
            NewClass a = AddClass("alpha", 1);
            NewClass b = AddClass("beta", 2);
            NewClass c = AddClass("gamma", 3);

            // Contains is a substring match: "ta" finds beta and "ph" finds alpha. The | operator
            // joins them with OR, giving 2.
            Assert.Equal(2, DbSession.Default.Count<NewClass>(NewClass._.ClassName.Contains("ta") | NewClass._.ClassName.Contains("ph")));
            // All && X filters like X alone. Only ",gamma," contains ",gam".
            Assert.Equal(1, DbSession.Default.Count<NewClass>(WhereClip.All && NewClass._.ClassPath.Contains(",gam")));
            Assert.Equal(2, DbSession.Default.Count<NewClass>(NewClass._.ID.In(new string[] { a.ID.ToString(), c.ID.ToString() })));
            // In also takes one comma-joined string of IDs.
            Assert.Equal(2, DbSession.Default.Count<NewClass>(NewClass._.ID.In(b.ID + "," + c.ID)));
            // ClassOrder > 1 leaves beta and gamma. Bracket keeps the OR inside parentheses, so
            // the bracketed test drops beta and only gamma remains.
            WhereClip where = WhereClip.All;
            where &= NewClass._.ClassOrder > 1;
            where &= WhereClip.Bracket(NewClass._.ClassName == "alpha" || NewClass._.ClassName != "beta");
            Assert.Equal("gamma", DbSession.Default.From<NewClass>().Where(where).ToSingle().ClassName);
            // OR with All matches every row, so all 3 are counted.
            Assert.Equal(3, DbSession.Default.Count<NewClass>(NewClass._.ClassName.Contains("a") || WhereClip.All));
            Assert.Equal(0, DbSession.Default.Count<NewClass>(NewClass._.ClassParentId != null));

            Jobs open = new Jobs();
            open.JobPosition = "open";
            open.AddDate = DateTime.Now.AddDays(-2);
            open.JobExpirationDate = 10;
            DbSession.Default.Save(open);
            Jobs closed = new Jobs();
            closed.JobPosition = "closed";
            closed.AddDate = DateTime.Now.AddDays(-20);
            closed.JobExpirationDate = 10;
            DbSession.Default.Save(closed);
            // The raw SQL text is passed through unchanged. The open job is 2 days old (2 < 10)
            // and the closed one 20 (not < 10), so only "open" matches.
            WhereClip current = WhereClip.All && new WhereClip("DateDiff(\"d\",AddDate,Now())<JobExpirationDate");
            Assert.Equal("open", DbSession.Default.From<Jobs>().Where(current).ToSingle().JobPosition);
            Assert.Equal(1, DbSession.Default.Count<Jobs>(current));
        }

        [Fact]
        public void OrdersAndPages()
        {
            // i % 2 gives orders 1, 0, 1, 0, 1 for c1 to c5.
            for (int i = 1; i <= 5; i++)
                AddClass("c" + i, i % 2);

            // By ID descending the rows are c5, c4, c3, c2, c1. The second page of two is c3, c2.
            SourceList<NewClass> page2 = DbSession.Default.From<NewClass>().OrderBy(new OrderByClip("Id desc")).Where(NewClass._.ID > 0).ToListPage(2, 2).DataSource as SourceList<NewClass>;
            Assert.Equal(new[] { "c3", "c2" }, page2.ConvertAll(x => x.ClassName).ToArray());
            // Pages of 2 over 5 rows leave a single row, c1, on page 3.
            Assert.Single(DbSession.Default.From<NewClass>().OrderBy(NewClass._.ID.Asc).ToListPage(2, 3));
            // Order 0 comes first (c4, c2 by ID descending), then order 1 (c5, c3, c1).
            SourceList<NewClass> sorted = DbSession.Default.From<NewClass>().OrderBy(NewClass._.ClassOrder.Asc && NewClass._.ID.Desc).ToList();
            Assert.Equal(new[] { "c4", "c2", "c5", "c3", "c1" }, sorted.ConvertAll(x => x.ClassName).ToArray());
            // OrderByClip.Default adds no sort, so ID descending decides and GetTop(2) takes c5,
            // c4.
            Assert.Equal(new[] { "c5", "c4" }, DbSession.Default.From<NewClass>().OrderBy(OrderByClip.Default & NewClass._.ID.Desc).GetTop(2).ToList().ConvertAll(x => x.ClassName).ToArray());
        }

        [Fact]
        public void DeletesTheRowsTheConditionMatches()
        {
            NewClass a = AddClass("a", 1);
            NewClass b = AddClass("b", 1);
            AddClass("c", 2);
            // In C#, == binds tighter than &, so this reads as In(a, b) & (ClassOrder == 1). Both
            // a and b match, so 2 rows are deleted.
            Assert.Equal(2, DbSession.Default.Delete<NewClass>(NewClass._.ID.In(new string[] { a.ID.ToString(), b.ID.ToString() }) & NewClass._.ClassOrder == 1));
            Assert.Equal(0, DbSession.Default.Count<NewClass>(NewClass._.ClassOrder == 1));
            // WhereClip.All matches the one remaining row, c.
            Assert.Equal(1, DbSession.Default.Delete<NewClass>(WhereClip.All));
        }
    }
}
