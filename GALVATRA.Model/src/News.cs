/*
 * Maps one row of the News table onto a serializable entity object with 26 columns, built on the
 * MySoft.Data Entity base class. The nested _ class holds one static Field descriptor per column,
 * and the properties, GetFields and SetValues all refer to columns through those shared
 * descriptors. Each property setter passes the field, the current value and the incoming value to
 * OnPropertyValueChange before it overwrites the backing field. The overrides give the base class
 * the table name, the ID key, an ordered column list and a value array in the same order. Rows are
 * loaded through SetValues, which copies only non-NULL columns, and Equals accepts only the very
 * same instance.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{ 
	/// <summary>
	/// This object represents the properties and methods of a News.
	/// </summary>
    [Serializable]
    public class News : Entity
	{
    	
		      /// <summary>
		      /// Column catalogue for News. Each Field&lt;News&gt; names a column by the exact
		      /// string passed in, and the same static instance is reused by the setters, GetFields
		      /// and SetValues, so a column's name is spelled in one place only.
		      /// </summary>
		      public class _
            {    
                /// <summary>
                /// All is built from AllField&lt;News&gt; rather than Field and is not in the
                /// GetFields list, so none of the per-column code below reads or writes it.
                /// </summary>
                public static AllField All=new AllField<News>();
                        
                /// <summary>
                /// ID
                /// </summary>
		        public static Field ID = new Field<News>("ID");
                    
                /// <summary>
                /// 标题
                /// </summary>
		        public static Field Title = new Field<News>("Title");
                    
                /// <summary>
                /// 发稿
                /// </summary>
		        public static Field Plusher = new Field<News>("Plusher");
                    
                /// <summary>
                /// 发稿日期
                /// </summary>
		        public static Field AddDate = new Field<News>("AddDate");
                    
                /// <summary>
                /// 新闻来源
                /// </summary>
		        public static Field NewSource = new Field<News>("NewSource");
                    
                /// <summary>
                /// 关键字
                /// </summary>
		        public static Field NewKey = new Field<News>("NewKey");
                    
                /// <summary>
                /// 新闻摘要
                /// </summary>
		        public static Field NewDesp = new Field<News>("NewDesp");
                    
                /// <summary>
                /// 新闻状态
                /// </summary>
		        public static Field NewReContent = new Field<News>("NewReContent");
                    
                /// <summary>
                /// 新闻内容
                /// </summary>
		        public static Field NewContent = new Field<News>("NewContent");
                    
                /// <summary>
                /// 新闻类型
                /// </summary>
		        public static Field ClassId = new Field<News>("ClassId");
                    
                /// <summary>
                /// 新闻类型路由
                /// </summary>
		        public static Field ClassPath = new Field<News>("ClassPath");
                    
                /// <summary>
                /// 评论数
                /// </summary>
		        public static Field CommCount = new Field<News>("CommCount");
                    
                /// <summary>
                /// 缩略图
                /// </summary>
		        public static Field NewTpath = new Field<News>("NewTpath");
                    
                /// <summary>
                /// 是否首推   
                /// </summary>
		        public static Field IsFirst = new Field<News>("IsFirst");
                    
                /// <summary>
                /// 是否热点
                /// </summary>
		        public static Field IsHot = new Field<News>("IsHot");
                    
                /// <summary>
                /// 是否推荐
                /// </summary>
		        public static Field IsRec = new Field<News>("IsRec");
                    
                /// <summary>
                /// 是否加粗
                /// </summary>
		        public static Field IsShowFont = new Field<News>("IsShowFont");
                    
                /// <summary>
                /// 顶置
                /// </summary>
		        public static Field IsTop = new Field<News>("IsTop");
                    
                /// <summary>
                /// 是否图片[幻灯片]
                /// </summary>
		        public static Field IsPic = new Field<News>("IsPic");
                    
                /// <summary>
                /// 用户组ID
                /// </summary>
		        public static Field RoleId = new Field<News>("RoleId");
                    
                /// <summary>
                /// 相关新闻
                /// </summary>
		        public static Field AndNews = new Field<News>("AndNews");
                    
                /// <summary>
                /// 相关产品
                /// </summary>
		        public static Field AndPros = new Field<News>("AndPros");
                    
                /// <summary>
                /// 排序数量
                /// </summary>
		        public static Field SortNum = new Field<News>("SortNum");
                    
                /// <summary>
                /// 幻灯图示
                /// </summary>
		        public static Field NewPic = new Field<News>("NewPic");
                    
                /// <summary>
                /// 点击量
                /// </summary>
		        public static Field NewRcount = new Field<News>("NewRcount");
                    
                /// <summary>
                /// 图片路由
                /// </summary>
		        public static Field NewIndexPic = new Field<News>("NewIndexPic");
			}
			
	    
		#region 变量
        /// <summary>
        /// ID
        /// </summary> 		
		protected int _ID;
        /// <summary>
        /// 标题
        /// </summary> 		
		protected string _Title;
        /// <summary>
        /// 发稿
        /// </summary> 		
		protected string _Plusher;
        /// <summary>
        /// 发稿日期
        /// </summary> 		
		protected DateTime? _AddDate;
        /// <summary>
        /// 新闻来源
        /// </summary> 		
		protected string _NewSource;
        /// <summary>
        /// 关键字
        /// </summary> 		
		protected string _NewKey;
        /// <summary>
        /// 新闻摘要
        /// </summary> 		
		protected string _NewDesp;
        /// <summary>
        /// 新闻状态
        /// </summary> 		
		protected string _NewReContent;
        /// <summary>
        /// 新闻内容
        /// </summary> 		
		protected string _NewContent;
        /// <summary>
        /// 新闻类型
        /// </summary> 		
		protected int? _ClassId;
        /// <summary>
        /// 新闻类型路由
        /// </summary> 		
		protected string _ClassPath;
        /// <summary>
        /// 评论数
        /// </summary> 		
		protected int? _CommCount;
        /// <summary>
        /// 缩略图
        /// </summary> 		
		protected string _NewTpath;
        /// <summary>
        /// 是否首推   
        /// </summary> 		
		protected int? _IsFirst;
        /// <summary>
        /// 是否热点
        /// </summary> 		
		protected int? _IsHot;
        /// <summary>
        /// 是否推荐
        /// </summary> 		
		protected int? _IsRec;
        /// <summary>
        /// 是否加粗
        /// </summary> 		
		protected int? _IsShowFont;
        /// <summary>
        /// 顶置
        /// </summary> 		
		protected int? _IsTop;
        /// <summary>
        /// 是否图片[幻灯片]
        /// </summary> 		
		protected int? _IsPic;
        /// <summary>
        /// 用户组ID
        /// </summary> 		
		protected string _RoleId;
        /// <summary>
        /// 相关新闻
        /// </summary> 		
		protected string _AndNews;
        /// <summary>
        /// 相关产品
        /// </summary> 		
		protected string _AndPros;
        /// <summary>
        /// 排序数量
        /// </summary> 		
		protected int? _SortNum;
        /// <summary>
        /// 幻灯图示
        /// </summary> 		
		protected string _NewPic;
        /// <summary>
        /// 点击量
        /// </summary> 		
		protected int? _NewRcount;
        /// <summary>
        /// 图片路由
        /// </summary> 		
		protected string _NewIndexPic;

		#endregion
		
		#region 属性
        /// <summary>
        /// ID
        /// </summary>
        public int ID
        {
            // Getters return the backing field as is. On a newly constructed, unloaded News, ID
            // reads 0 because _ID is a plain int, while every int?, DateTime? and string field
            // reads null.
            get { return _ID; }
			set
			{
                // The change hook runs before the assignment, so it receives the still-current _ID
                // as the old value; putting the assignment first would hand the new value in both
                // slots. No equality test is made here, so the hook is called even when the same
                // value is set again.
                OnPropertyValueChange(_.ID, _ID, value); 
				_ID = value;
			}
        }
                
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return _Title; }
			set
			{
                OnPropertyValueChange(_.Title, _Title, value); 
				_Title = value;
			}
        }
                
        /// <summary>
        /// 发稿
        /// </summary>
        public string Plusher
        {
            get { return _Plusher; }
			set
			{
                OnPropertyValueChange(_.Plusher, _Plusher, value); 
				_Plusher = value;
			}
        }
                
        /// <summary>
        /// 发稿日期
        /// </summary>
        public DateTime? AddDate
        {
            get { return _AddDate; }
			set
			{
                // AddDate is nullable, so null is a legal value and goes to the hook unchanged. A
                // row whose AddDate column is NULL leaves this field null on a new instance.
                OnPropertyValueChange(_.AddDate, _AddDate, value); 
				_AddDate = value;
			}
        }
                
        /// <summary>
        /// 新闻来源
        /// </summary>
        public string NewSource
        {
            get { return _NewSource; }
			set
			{
                OnPropertyValueChange(_.NewSource, _NewSource, value); 
				_NewSource = value;
			}
        }
                
        /// <summary>
        /// 关键字
        /// </summary>
        public string NewKey
        {
            get { return _NewKey; }
			set
			{
                OnPropertyValueChange(_.NewKey, _NewKey, value); 
				_NewKey = value;
			}
        }
                
        /// <summary>
        /// 新闻摘要
        /// </summary>
        public string NewDesp
        {
            get { return _NewDesp; }
			set
			{
                OnPropertyValueChange(_.NewDesp, _NewDesp, value); 
				_NewDesp = value;
			}
        }
                
        /// <summary>
        /// 新闻状态
        /// </summary>
        public string NewReContent
        {
            get { return _NewReContent; }
			set
			{
                OnPropertyValueChange(_.NewReContent, _NewReContent, value); 
				_NewReContent = value;
			}
        }
                
        /// <summary>
        /// 新闻内容
        /// </summary>
        public string NewContent
        {
            get { return _NewContent; }
			set
			{
                OnPropertyValueChange(_.NewContent, _NewContent, value); 
				_NewContent = value;
			}
        }
                
        /// <summary>
        /// 新闻类型
        /// </summary>
        public int? ClassId
        {
            get { return _ClassId; }
			set
			{
                // No link is kept between ClassId and ClassPath: setting one does not touch the
                // other, so callers that change a news item's class set both themselves.
                OnPropertyValueChange(_.ClassId, _ClassId, value); 
				_ClassId = value;
			}
        }
                
        /// <summary>
        /// 新闻类型路由
        /// </summary>
        public string ClassPath
        {
            get { return _ClassPath; }
			set
			{
                OnPropertyValueChange(_.ClassPath, _ClassPath, value); 
				_ClassPath = value;
			}
        }
                
        /// <summary>
        /// 评论数
        /// </summary>
        public int? CommCount
        {
            get { return _CommCount; }
			set
			{
                // No range check is made: any int, negative included, is stored as given. A count
                // update is a read of the property followed by a set, with nothing here guarding
                // against two such updates overlapping.
                OnPropertyValueChange(_.CommCount, _CommCount, value); 
				_CommCount = value;
			}
        }
                
        /// <summary>
        /// 缩略图
        /// </summary>
        public string NewTpath
        {
            get { return _NewTpath; }
			set
			{
                OnPropertyValueChange(_.NewTpath, _NewTpath, value); 
				_NewTpath = value;
			}
        }
                
        /// <summary>
        /// 是否首推   
        /// </summary>
        public int? IsFirst
        {
            get { return _IsFirst; }
			set
			{
                // The Is* flags are int? rather than bool, so this setter and the five like it
                // accept any integer, not only 0 and 1, and null stays distinct from 0.
                OnPropertyValueChange(_.IsFirst, _IsFirst, value); 
				_IsFirst = value;
			}
        }
                
        /// <summary>
        /// 是否热点
        /// </summary>
        public int? IsHot
        {
            get { return _IsHot; }
			set
			{
                OnPropertyValueChange(_.IsHot, _IsHot, value); 
				_IsHot = value;
			}
        }
                
        /// <summary>
        /// 是否推荐
        /// </summary>
        public int? IsRec
        {
            get { return _IsRec; }
			set
			{
                OnPropertyValueChange(_.IsRec, _IsRec, value); 
				_IsRec = value;
			}
        }
                
        /// <summary>
        /// 是否加粗
        /// </summary>
        public int? IsShowFont
        {
            get { return _IsShowFont; }
			set
			{
                OnPropertyValueChange(_.IsShowFont, _IsShowFont, value); 
				_IsShowFont = value;
			}
        }
                
        /// <summary>
        /// 顶置
        /// </summary>
        public int? IsTop
        {
            get { return _IsTop; }
			set
			{
                OnPropertyValueChange(_.IsTop, _IsTop, value); 
				_IsTop = value;
			}
        }
                
        /// <summary>
        /// 是否图片[幻灯片]
        /// </summary>
        public int? IsPic
        {
            get { return _IsPic; }
			set
			{
                OnPropertyValueChange(_.IsPic, _IsPic, value); 
				_IsPic = value;
			}
        }
                
        /// <summary>
        /// 用户组ID
        /// </summary>
        public string RoleId
        {
            get { return _RoleId; }
			set
			{
                // RoleId on News is a string, while RoleId on Users is an int?, so matching the
                // two takes a conversion in the calling code.
                OnPropertyValueChange(_.RoleId, _RoleId, value); 
				_RoleId = value;
			}
        }
                
        /// <summary>
        /// 相关新闻
        /// </summary>
        public string AndNews
        {
            get { return _AndNews; }
			set
			{
                OnPropertyValueChange(_.AndNews, _AndNews, value); 
				_AndNews = value;
			}
        }
                
        /// <summary>
        /// 相关产品
        /// </summary>
        public string AndPros
        {
            get { return _AndPros; }
			set
			{
                OnPropertyValueChange(_.AndPros, _AndPros, value); 
				_AndPros = value;
			}
        }
                
        /// <summary>
        /// 排序数量
        /// </summary>
        public int? SortNum
        {
            get { return _SortNum; }
			set
			{
                // SortNum takes any int or null; nothing here keeps values unique or contiguous
                // across rows.
                OnPropertyValueChange(_.SortNum, _SortNum, value); 
				_SortNum = value;
			}
        }
                
        /// <summary>
        /// 幻灯图示
        /// </summary>
        public string NewPic
        {
            get { return _NewPic; }
			set
			{
                OnPropertyValueChange(_.NewPic, _NewPic, value); 
				_NewPic = value;
			}
        }
                
        /// <summary>
        /// 点击量
        /// </summary>
        public int? NewRcount
        {
            get { return _NewRcount; }
			set
			{
                // Like CommCount, NewRcount is a nullable int with no bound. A null count stays
                // null until a caller sets a number.
                OnPropertyValueChange(_.NewRcount, _NewRcount, value); 
				_NewRcount = value;
			}
        }
                
        /// <summary>
        /// 图片路由
        /// </summary>
        public string NewIndexPic
        {
            get { return _NewIndexPic; }
			set
			{
                // Last property. Like every setter above, it reports the change before storing, so
                // the hook always sees the value being replaced.
                OnPropertyValueChange(_.NewIndexPic, _NewIndexPic, value); 
				_NewIndexPic = value;
			}
        }
        #endregion

        /// <summary>
        /// Gives the base class the table this entity maps to. A new Table&lt;News&gt; named "News"
        /// is created on every call.
        /// </summary>
        protected override Table GetTable()
		{
            return new Table<News>("News");
        }

		/// <summary>
		/// ID is reported as the identity field here and as the only primary-key column in the next
		/// method. Both point at the same _.ID descriptor.
		/// </summary>
		protected override Field GetIdentityField()
		{
			return _.ID;    
		}
        /// <summary>
        /// A new one-element array is built on each call, so no key list is shared between callers.
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }
        
        protected override Field[] GetFields()
		{
			// The column order here pairs with GetValues entry for entry: both arrays hold 26
			// items, with ID at index 0, AddDate at 3 and NewIndexPic at 25. A new column needs a
			// descriptor in _, a backing field, a property, an entry at the same index in this
			// array and in GetValues, and a read in SetValues.
			return new Field[]{
				_.ID,
				_.Title,
				_.Plusher,
				_.AddDate,
				_.NewSource,
				_.NewKey,
				_.NewDesp,
				_.NewReContent,
				_.NewContent,
				_.ClassId,
				_.ClassPath,
				_.CommCount,
				_.NewTpath,
				_.IsFirst,
				_.IsHot,
				_.IsRec,
				_.IsShowFont,
				_.IsTop,
				_.IsPic,
				_.RoleId,
				_.AndNews,
				_.AndPros,
				_.SortNum,
				_.NewPic,
				_.NewRcount,
				_.NewIndexPic};
		}

		protected override object[] GetValues()
        {
			// Value types are boxed as the array is built. A null int? or DateTime? boxes to a
			// null reference, so a News with no AddDate yields null at index 3, while _ID always
			// boxes to an int, giving 0 on an unsaved instance.
			return new object[]{
				_ID,
				_Title,
				_Plusher,
				_AddDate,
				_NewSource,
				_NewKey,
				_NewDesp,
				_NewReContent,
				_NewContent,
				_ClassId,
				_ClassPath,
				_CommCount,
				_NewTpath,
				_IsFirst,
				_IsHot,
				_IsRec,
				_IsShowFont,
				_IsTop,
				_IsPic,
				_RoleId,
				_AndNews,
				_AndPros,
				_SortNum,
				_NewPic,
				_NewRcount,
				_NewIndexPic};
        }
		
		/// <summary>
		/// Writes the backing fields straight from the reader and bypasses the property setters, so
		/// OnPropertyValueChange is not called during a load. A DBNull column is skipped and leaves
		/// its field as it was: null or 0 on a new instance, or the earlier value if the same
		/// object is filled again.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{ 
			// GetInt32 is used for ID and for every int? column, so those columns have to hold
			// values that read as 32-bit integers.
			if (!reader.IsDBNull(_.ID))
            {
                _ID = reader.GetInt32(_.ID);
            }
			
			if (!reader.IsDBNull(_.Title))
            {
                _Title = reader.GetString(_.Title);
            }
			
			if (!reader.IsDBNull(_.Plusher))
            {
                _Plusher = reader.GetString(_.Plusher);
            }
			
			if (!reader.IsDBNull(_.AddDate))
            {
                // The DateTime from GetDateTime is converted implicitly to DateTime? on
                // assignment. A NULL AddDate never reaches this line.
                _AddDate = reader.GetDateTime(_.AddDate);
            }
			
			if (!reader.IsDBNull(_.NewSource))
            {
                _NewSource = reader.GetString(_.NewSource);
            }
			
			if (!reader.IsDBNull(_.NewKey))
            {
                _NewKey = reader.GetString(_.NewKey);
            }
			
			if (!reader.IsDBNull(_.NewDesp))
            {
                _NewDesp = reader.GetString(_.NewDesp);
            }
			
			if (!reader.IsDBNull(_.NewReContent))
            {
                _NewReContent = reader.GetString(_.NewReContent);
            }
			
			if (!reader.IsDBNull(_.NewContent))
            {
                _NewContent = reader.GetString(_.NewContent);
            }
			
			// ClassId is read into an int?. A NULL ClassId column skips this block, so the field
			// keeps null on a new instance and does not become 0.
			if (!reader.IsDBNull(_.ClassId))
            {
                _ClassId = reader.GetInt32(_.ClassId);
            }
			
			if (!reader.IsDBNull(_.ClassPath))
            {
                _ClassPath = reader.GetString(_.ClassPath);
            }
			
			if (!reader.IsDBNull(_.CommCount))
            {
                _CommCount = reader.GetInt32(_.CommCount);
            }
			
			if (!reader.IsDBNull(_.NewTpath))
            {
                _NewTpath = reader.GetString(_.NewTpath);
            }
			
			// The flag columns are read as integers, so a nonzero value such as 2 arrives as 2 and
			// is not reduced to 1.
			if (!reader.IsDBNull(_.IsFirst))
            {
                _IsFirst = reader.GetInt32(_.IsFirst);
            }
			
			if (!reader.IsDBNull(_.IsHot))
            {
                _IsHot = reader.GetInt32(_.IsHot);
            }
			
			if (!reader.IsDBNull(_.IsRec))
            {
                _IsRec = reader.GetInt32(_.IsRec);
            }
			
			if (!reader.IsDBNull(_.IsShowFont))
            {
                _IsShowFont = reader.GetInt32(_.IsShowFont);
            }
			
			if (!reader.IsDBNull(_.IsTop))
            {
                _IsTop = reader.GetInt32(_.IsTop);
            }
			
			if (!reader.IsDBNull(_.IsPic))
            {
                _IsPic = reader.GetInt32(_.IsPic);
            }
			
			if (!reader.IsDBNull(_.RoleId))
            {
                _RoleId = reader.GetString(_.RoleId);
            }
			
			if (!reader.IsDBNull(_.AndNews))
            {
                _AndNews = reader.GetString(_.AndNews);
            }
			
			if (!reader.IsDBNull(_.AndPros))
            {
                _AndPros = reader.GetString(_.AndPros);
            }
			
			if (!reader.IsDBNull(_.SortNum))
            {
                _SortNum = reader.GetInt32(_.SortNum);
            }
			
			if (!reader.IsDBNull(_.NewPic))
            {
                _NewPic = reader.GetString(_.NewPic);
            }
			
			if (!reader.IsDBNull(_.NewRcount))
            {
                _NewRcount = reader.GetInt32(_.NewRcount);
            }
			
			// The last column read. Every column in GetFields has a matching block above, read in
			// the same order.
			if (!reader.IsDBNull(_.NewIndexPic))
            {
                _NewIndexPic = reader.GetString(_.NewIndexPic);
            }

        }
        #region 对象相等
        /// <summary>
        /// The hash code comes from the base class; no column value is mixed in here.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
        /// <summary>
        /// Returns true only for the same instance. Null and objects that are not News (or a
        /// subclass) are rejected first, and then the test is this == obj, which for operands typed
        /// News and object is a reference check under the built-in operator. So two objects loaded
        /// separately for the same ID compare unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;

            // 判断对象类型
            if (!typeof(News).IsAssignableFrom(obj.GetType())) return false;

            if (this == obj) return true;

            // Any other News, even one whose every field holds the same value, ends here as not
            // equal.
            return false;


        }
        #endregion
		
	}
}
