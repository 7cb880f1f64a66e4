/*
 * Maps one row of the EnNews table, a news item with 26 columns, onto an object by overriding the
 * hooks of the Entity base class. The nested _ class holds one static Field per column, and
 * EnNewsFields derives from it, so the same static descriptors can also be reached under that
 * second name. Property setters hand the field, the old value and the new value to the inherited
 * OnPropertyValueChange and then store the value, while SetValues fills the backing fields
 * straight from a row without that call. GetFields and GetValues list the columns in the same
 * order, and ID is the identity field and the sole primary key.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// GALVATRA.Model
    /// </summary>
    [Serializable]
	public class EnNews : Entity
	{
        #region Protected members

		/// <summary>
		/// There is one backing field per column; every nullable or string field starts as null and
		/// _ID starts at 0, and that is what stays in place when a loaded row has the column NULL.
		/// </summary>
		protected int _ID;
		protected string _EnTitle;
		protected string _EnPlusher;
		protected DateTime? _EnAddDate;
		protected string _EnNewSource;
		protected string _EnNewKey;
		protected string _EnNewDesp;
		protected string _EnNewReContent;
		protected string _EnNewContent;
		protected int? _EnClassId;
		protected string _EnClassPath;
		protected int? _EnCommCount;
		protected string _EnNewTpath;
		/// <summary>
		/// The six EnIs flags are nullable ints rather than bools, and the setters accept any int?
		/// without a range check, so a flag can hold 0, 1, any other integer, or null.
		/// </summary>
		protected int? _EnIsFirst;
		protected int? _EnIsHot;
		protected int? _EnIsRec;
		protected int? _EnIsShowFont;
		protected int? _EnIsTop;
		protected int? _EnIsPic;
		/// <summary>
		/// _EnRoleId is a string, unlike the integer _EnClassId, and SetValues reads it with
		/// GetString.
		/// </summary>
		protected string _EnRoleId;
		protected string _EnAddNews;
		protected string _EnAddPros;
		protected int? _EnSortNum;
		protected string _EnNewPic;
		protected int? _EnNewRcount;
		protected string _EnNewIndexPic;

        #endregion

        #region Public members

        /// <summary>同 _ 的字段（模板标签代码用此名）</summary>
        public class EnNewsFields : _ { }

        #region _
        /// <summary>
        /// Each Field is built once at type initialization and shared by the matching setter,
        /// GetFields and SetValues; because EnNewsFields inherits these statics,
        /// EnNewsFields.EnTitle and _.EnTitle are the same object.
        /// </summary>
        public class _
        {
            // Static : All return field
            public static AllField All = new AllField<EnNews>();
            // Static : Normal return field

		    public static Field  ID= new Field<EnNews>("ID");

		    /// <summary>
		    /// The string passed to each descriptor is the same text as the property it serves,
		    /// including the columns that carry no summary.
		    /// </summary>
		    public static Field  EnTitle= new Field<EnNews>("EnTitle");

		    public static Field  EnPlusher= new Field<EnNews>("EnPlusher");

		    public static Field  EnAddDate= new Field<EnNews>("EnAddDate");

		    public static Field  EnNewSource= new Field<EnNews>("EnNewSource");

		    public static Field  EnNewKey= new Field<EnNews>("EnNewKey");

		    public static Field  EnNewDesp= new Field<EnNews>("EnNewDesp");

		    public static Field  EnNewReContent= new Field<EnNews>("EnNewReContent");

		    public static Field  EnNewContent= new Field<EnNews>("EnNewContent");

		    public static Field  EnClassId= new Field<EnNews>("EnClassId");

		    public static Field  EnClassPath= new Field<EnNews>("EnClassPath");

		    public static Field  EnCommCount= new Field<EnNews>("EnCommCount");

		    /// <summary>
		    /// 新闻图片
		    /// </summary>
		    public static Field  EnNewTpath= new Field<EnNews>("EnNewTpath");

		    /// <summary>
		    /// 头条0,1
		    /// </summary>
		    public static Field  EnIsFirst= new Field<EnNews>("EnIsFirst");

		    /// <summary>
		    /// 热门 0,1
		    /// </summary>
		    public static Field  EnIsHot= new Field<EnNews>("EnIsHot");

		    /// <summary>
		    /// 推荐 0，1
		    /// </summary>
		    public static Field  EnIsRec= new Field<EnNews>("EnIsRec");

		    /// <summary>
		    /// 加粗 0,1
		    /// </summary>
		    public static Field  EnIsShowFont= new Field<EnNews>("EnIsShowFont");

		    /// <summary>
		    /// 置顶 0，1
		    /// </summary>
		    public static Field  EnIsTop= new Field<EnNews>("EnIsTop");

		    /// <summary>
		    /// 图片 0,1
		    /// </summary>
		    public static Field  EnIsPic= new Field<EnNews>("EnIsPic");

		    public static Field  EnRoleId= new Field<EnNews>("EnRoleId");

		    public static Field  EnAddNews= new Field<EnNews>("EnAddNews");

		    public static Field  EnAddPros= new Field<EnNews>("EnAddPros");

		    public static Field  EnSortNum= new Field<EnNews>("EnSortNum");

		    public static Field  EnNewPic= new Field<EnNews>("EnNewPic");

		    public static Field  EnNewRcount= new Field<EnNews>("EnNewRcount");

		    public static Field  EnNewIndexPic= new Field<EnNews>("EnNewIndexPic");
        }
        #endregion
        #region Model

        public int ID
        {
            set
            {
                // The handler receives _ID before it is overwritten, so the old value is still
                // there at that point; there is no equality test, so assigning the current value
                // still makes the call.
                OnPropertyValueChange(_.ID, _ID, value);
                this._ID = value;
            }
            get
            {
                return _ID;
            }
        }

        public string EnTitle
        {
            set
            {
                OnPropertyValueChange(_.EnTitle, _EnTitle, value);
                this._EnTitle = value;
            }
            get
            {
                return _EnTitle;
            }
        }

        public string EnPlusher
        {
            set
            {
                OnPropertyValueChange(_.EnPlusher, _EnPlusher, value);
                this._EnPlusher = value;
            }
            get
            {
                return _EnPlusher;
            }
        }

        public DateTime? EnAddDate
        {
            set
            {
                // EnAddDate is nullable: assigning null passes null as the new value, and
                // SetValues only sets it when the column holds a date.
                OnPropertyValueChange(_.EnAddDate, _EnAddDate, value);
                this._EnAddDate = value;
            }
            get
            {
                return _EnAddDate;
            }
        }

        public string EnNewSource
        {
            set
            {
                OnPropertyValueChange(_.EnNewSource, _EnNewSource, value);
                this._EnNewSource = value;
            }
            get
            {
                return _EnNewSource;
            }
        }

        public string EnNewKey
        {
            set
            {
                OnPropertyValueChange(_.EnNewKey, _EnNewKey, value);
                this._EnNewKey = value;
            }
            get
            {
                return _EnNewKey;
            }
        }

        public string EnNewDesp
        {
            set
            {
                OnPropertyValueChange(_.EnNewDesp, _EnNewDesp, value);
                this._EnNewDesp = value;
            }
            get
            {
                return _EnNewDesp;
            }
        }

        public string EnNewReContent
        {
            set
            {
                OnPropertyValueChange(_.EnNewReContent, _EnNewReContent, value);
                this._EnNewReContent = value;
            }
            get
            {
                return _EnNewReContent;
            }
        }

        public string EnNewContent
        {
            set
            {
                OnPropertyValueChange(_.EnNewContent, _EnNewContent, value);
                this._EnNewContent = value;
            }
            get
            {
                return _EnNewContent;
            }
        }

        public int? EnClassId
        {
            set
            {
                // EnClassId is an int? and EnClassPath is a string; the two are set independently,
                // and nothing here ties one to the other.
                OnPropertyValueChange(_.EnClassId, _EnClassId, value);
                this._EnClassId = value;
            }
            get
            {
                return _EnClassId;
            }
        }

        public string EnClassPath
        {
            set
            {
                OnPropertyValueChange(_.EnClassPath, _EnClassPath, value);
                this._EnClassPath = value;
            }
            get
            {
                return _EnClassPath;
            }
        }

        public int? EnCommCount
        {
            set
            {
                OnPropertyValueChange(_.EnCommCount, _EnCommCount, value);
                this._EnCommCount = value;
            }
            get
            {
                return _EnCommCount;
            }
        }

		/// <summary>
		/// 新闻图片
		/// </summary>
        public string EnNewTpath
        {
            set
            {
                OnPropertyValueChange(_.EnNewTpath, _EnNewTpath, value);
                this._EnNewTpath = value;
            }
            get
            {
                return _EnNewTpath;
            }
        }

		/// <summary>
		/// 头条0,1
		/// </summary>
        public int? EnIsFirst
        {
            set
            {
                // For example, setting EnIsFirst to 1 passes the EnIsFirst descriptor, the
                // previous value (null on a new instance) and 1 to OnPropertyValueChange, then
                // stores 1; null is accepted the same way.
                OnPropertyValueChange(_.EnIsFirst, _EnIsFirst, value);
                this._EnIsFirst = value;
            }
            get
            {
                return _EnIsFirst;
            }
        }

		/// <summary>
		/// 热门 0,1
		/// </summary>
        public int? EnIsHot
        {
            set
            {
                OnPropertyValueChange(_.EnIsHot, _EnIsHot, value);
                this._EnIsHot = value;
            }
            get
            {
                return _EnIsHot;
            }
        }

		/// <summary>
		/// 推荐 0，1
		/// </summary>
        public int? EnIsRec
        {
            set
            {
                OnPropertyValueChange(_.EnIsRec, _EnIsRec, value);
                this._EnIsRec = value;
            }
            get
            {
                return _EnIsRec;
            }
        }

		/// <summary>
		/// 加粗 0,1
		/// </summary>
        public int? EnIsShowFont
        {
            set
            {
                OnPropertyValueChange(_.EnIsShowFont, _EnIsShowFont, value);
                this._EnIsShowFont = value;
            }
            get
            {
                return _EnIsShowFont;
            }
        }

		/// <summary>
		/// 置顶 0，1
		/// </summary>
        public int? EnIsTop
        {
            set
            {
                OnPropertyValueChange(_.EnIsTop, _EnIsTop, value);
                this._EnIsTop = value;
            }
            get
            {
                return _EnIsTop;
            }
        }

		/// <summary>
		/// 图片 0,1
		/// </summary>
        public int? EnIsPic
        {
            set
            {
                OnPropertyValueChange(_.EnIsPic, _EnIsPic, value);
                this._EnIsPic = value;
            }
            get
            {
                return _EnIsPic;
            }
        }

        public string EnRoleId
        {
            set
            {
                OnPropertyValueChange(_.EnRoleId, _EnRoleId, value);
                this._EnRoleId = value;
            }
            get
            {
                return _EnRoleId;
            }
        }

        public string EnAddNews
        {
            set
            {
                OnPropertyValueChange(_.EnAddNews, _EnAddNews, value);
                this._EnAddNews = value;
            }
            get
            {
                return _EnAddNews;
            }
        }

        public string EnAddPros
        {
            set
            {
                OnPropertyValueChange(_.EnAddPros, _EnAddPros, value);
                this._EnAddPros = value;
            }
            get
            {
                return _EnAddPros;
            }
        }

        public int? EnSortNum
        {
            set
            {
                // EnSortNum is an int? with no range check, so negative numbers and null are
                // stored as given.
                OnPropertyValueChange(_.EnSortNum, _EnSortNum, value);
                this._EnSortNum = value;
            }
            get
            {
                return _EnSortNum;
            }
        }

        public string EnNewPic
        {
            set
            {
                OnPropertyValueChange(_.EnNewPic, _EnNewPic, value);
                this._EnNewPic = value;
            }
            get
            {
                return _EnNewPic;
            }
        }

        public int? EnNewRcount
        {
            set
            {
                // EnNewRcount follows the same setter order: the old value is reported first, then
                // the field is overwritten.
                OnPropertyValueChange(_.EnNewRcount, _EnNewRcount, value);
                this._EnNewRcount = value;
            }
            get
            {
                return _EnNewRcount;
            }
        }

        public string EnNewIndexPic
        {
            set
            {
                OnPropertyValueChange(_.EnNewIndexPic, _EnNewIndexPic, value);
                this._EnNewIndexPic = value;
            }
            get
            {
                return _EnNewIndexPic;
            }
        }

        #endregion
        #endregion

        #region Private methods

        protected override Table GetTable()
        {
            // The table name is a literal kept apart from the class name, so renaming the class
            // leaves it unchanged.
            return new Table<EnNews>("EnNews");
        }

        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            // ID is the only key field, so this array has one element, the same descriptor
            // GetIdentityField returns.
            return new Field[] {
				_.ID
            };
        }

        protected override Field[] GetFields()
        {
            // Position 0 is ID and position 25 is EnNewIndexPic here and in GetValues; a column
            // added to one array needs the same index in the other.
            return new Field[] {
				_.ID,
				_.EnTitle,
				_.EnPlusher,
				_.EnAddDate,
				_.EnNewSource,
				_.EnNewKey,
				_.EnNewDesp,
				_.EnNewReContent,
				_.EnNewContent,
				_.EnClassId,
				_.EnClassPath,
				_.EnCommCount,
				_.EnNewTpath,
				_.EnIsFirst,
				_.EnIsHot,
				_.EnIsRec,
				_.EnIsShowFont,
				_.EnIsTop,
				_.EnIsPic,
				_.EnRoleId,
				_.EnAddNews,
				_.EnAddPros,
				_.EnSortNum,
				_.EnNewPic,
				_.EnNewRcount,
				_.EnNewIndexPic
            };
        }

        protected override object[] GetValues()
        {
            // The raw backing fields are boxed here, so an unset nullable field becomes null: on a
            // new instance, index 22 holds null for EnSortNum, the same index EnSortNum has in
            // GetFields.
            return new object[] {
				this._ID,
				this._EnTitle,
				this._EnPlusher,
				this._EnAddDate,
				this._EnNewSource,
				this._EnNewKey,
				this._EnNewDesp,
				this._EnNewReContent,
				this._EnNewContent,
				this._EnClassId,
				this._EnClassPath,
				this._EnCommCount,
				this._EnNewTpath,
				this._EnIsFirst,
				this._EnIsHot,
				this._EnIsRec,
				this._EnIsShowFont,
				this._EnIsTop,
				this._EnIsPic,
				this._EnRoleId,
				this._EnAddNews,
				this._EnAddPros,
				this._EnSortNum,
				this._EnNewPic,
				this._EnNewRcount,
				this._EnNewIndexPic
            };
        }

        protected override void SetValues(IRowReader reader)
        {
            // Each column is checked for NULL before its typed getter runs; a NULL leaves the
            // field as it was, so an instance loaded twice keeps its earlier value for that
            // column, while a new one keeps null or 0.
            if (!reader.IsDBNull(_.ID)) 
			{
				_ID = reader.GetInt32(_.ID);
			}
            if (!reader.IsDBNull(_.EnTitle)) 
			{
				_EnTitle = reader.GetString(_.EnTitle);
			}
            if (!reader.IsDBNull(_.EnPlusher)) 
			{
				_EnPlusher = reader.GetString(_.EnPlusher);
			}
            if (!reader.IsDBNull(_.EnAddDate)) 
			{
				// EnAddDate is the only column read with GetDateTime; every other column uses
				// GetInt32 or GetString according to its field type.
				_EnAddDate = reader.GetDateTime(_.EnAddDate);
			}
            if (!reader.IsDBNull(_.EnNewSource)) 
			{
				_EnNewSource = reader.GetString(_.EnNewSource);
			}
            if (!reader.IsDBNull(_.EnNewKey)) 
			{
				_EnNewKey = reader.GetString(_.EnNewKey);
			}
            if (!reader.IsDBNull(_.EnNewDesp)) 
			{
				_EnNewDesp = reader.GetString(_.EnNewDesp);
			}
            if (!reader.IsDBNull(_.EnNewReContent)) 
			{
				_EnNewReContent = reader.GetString(_.EnNewReContent);
			}
            if (!reader.IsDBNull(_.EnNewContent)) 
			{
				_EnNewContent = reader.GetString(_.EnNewContent);
			}
            if (!reader.IsDBNull(_.EnClassId)) 
			{
				_EnClassId = reader.GetInt32(_.EnClassId);
			}
            if (!reader.IsDBNull(_.EnClassPath)) 
			{
				_EnClassPath = reader.GetString(_.EnClassPath);
			}
            if (!reader.IsDBNull(_.EnCommCount)) 
			{
				_EnCommCount = reader.GetInt32(_.EnCommCount);
			}
            if (!reader.IsDBNull(_.EnNewTpath)) 
			{
				_EnNewTpath = reader.GetString(_.EnNewTpath);
			}
            if (!reader.IsDBNull(_.EnIsFirst)) 
			{
				// The flag columns are read with GetInt32 into int? fields, so a stored 1 becomes
				// 1, and a NULL leaves the flag null on a new instance.
				_EnIsFirst = reader.GetInt32(_.EnIsFirst);
			}
            if (!reader.IsDBNull(_.EnIsHot)) 
			{
				_EnIsHot = reader.GetInt32(_.EnIsHot);
			}
            if (!reader.IsDBNull(_.EnIsRec)) 
			{
				_EnIsRec = reader.GetInt32(_.EnIsRec);
			}
            if (!reader.IsDBNull(_.EnIsShowFont)) 
			{
				_EnIsShowFont = reader.GetInt32(_.EnIsShowFont);
			}
            if (!reader.IsDBNull(_.EnIsTop)) 
			{
				_EnIsTop = reader.GetInt32(_.EnIsTop);
			}
            if (!reader.IsDBNull(_.EnIsPic)) 
			{
				_EnIsPic = reader.GetInt32(_.EnIsPic);
			}
            if (!reader.IsDBNull(_.EnRoleId)) 
			{
				// EnRoleId, EnAddNews and EnAddPros are all read as strings, in the same order
				// they hold in GetFields.
				_EnRoleId = reader.GetString(_.EnRoleId);
			}
            if (!reader.IsDBNull(_.EnAddNews)) 
			{
				_EnAddNews = reader.GetString(_.EnAddNews);
			}
            if (!reader.IsDBNull(_.EnAddPros)) 
			{
				_EnAddPros = reader.GetString(_.EnAddPros);
			}
            if (!reader.IsDBNull(_.EnSortNum)) 
			{
				_EnSortNum = reader.GetInt32(_.EnSortNum);
			}
            if (!reader.IsDBNull(_.EnNewPic)) 
			{
				_EnNewPic = reader.GetString(_.EnNewPic);
			}
            if (!reader.IsDBNull(_.EnNewRcount)) 
			{
				_EnNewRcount = reader.GetInt32(_.EnNewRcount);
			}
            if (!reader.IsDBNull(_.EnNewIndexPic)) 
			{
				_EnNewIndexPic = reader.GetString(_.EnNewIndexPic);
			}
        }

        /// <summary>
        /// Get the hash code
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the base class and takes none of the column values into account.
            return base.GetHashCode();
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality comes down to reference identity: null or a non-EnNews object gives false,
            // the same instance gives true, and any other EnNews gives false, even one with the
            // same ID.
            if (obj == null) return false;
            if (!typeof(EnNews).IsAssignableFrom(obj.GetType())) return false;
            if (object.ReferenceEquals(this, obj)) return true;

            return false;
        }


        #endregion
    }
}
