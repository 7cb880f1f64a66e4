/*
 * Maps one row of the EnVideos table to an object for the MySoft.Data entity layer. Each column
 * has a protected backing field and a property whose setter passes the column descriptor, the old
 * value and the new value to OnPropertyValueChange before storing. Each column also has a static
 * Field descriptor in the nested class _ that names it. The overridden methods give the library
 * the table, the ID column as identity and only primary key, and the column list with the current
 * values in matching order; SetValues fills the fields from a row reader. Every column other than
 * ID and the strings uses a nullable type.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// 实体类 EnVideos。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class EnVideos : Entity
    {
	    #region Model
		/// <summary>
		/// _ID is a plain int, so an entity built without a row, or loaded from a row whose ID is
		/// NULL, holds 0 here.
		/// </summary>
		protected int _ID;
		protected string _VTemplate;
		protected string _VName;
		protected int? _VClassID;
		protected string _PhotoUrl;
		protected string _PhotoSmallUrl;
		protected string _Filesize;
		protected string _VideoPlayUrl;
		protected DateTime? _AddDate;
		protected string _VKey;
		protected string _VDescp;
		protected string _VContent;
		protected int? _Hits;
		protected string _VClasspath;
		protected string _VotherPlayUrl;
		protected string _PlayTime;
		protected int? _IsIndex;
		/// <summary>
		/// 类别ID
		/// </summary>
		public int ID
		{
			// The old value is handed over before the assignment because afterwards it would be
			// lost; every setter below follows the same order.
			set{ OnPropertyValueChange(_.ID, _ID, value);_ID=value;}
			get{return _ID;}
		}
		/// <summary>
		/// 模板名称
		/// </summary>
		public string VTemplate
		{
			set{ OnPropertyValueChange(_.VTemplate, _VTemplate, value);_VTemplate=value;}
			get{return _VTemplate;}
		}
		/// <summary>
		/// 栏目名称
		/// </summary>
		public string VName
		{
			set{ OnPropertyValueChange(_.VName, _VName, value);_VName=value;}
			get{return _VName;}
		}
		/// <summary>
		/// 栏目分类
		/// </summary>
		public int? VClassID
		{
			set{ OnPropertyValueChange(_.VClassID, _VClassID, value);_VClassID=value;}
			get{return _VClassID;}
		}
		/// <summary>
		/// 栏目图片
		/// </summary>
		public string PhotoUrl
		{
			set{ OnPropertyValueChange(_.PhotoUrl, _PhotoUrl, value);_PhotoUrl=value;}
			get{return _PhotoUrl;}
		}
		/// <summary>
		/// 缩略图
		/// </summary>
		public string PhotoSmallUrl
		{
			set{ OnPropertyValueChange(_.PhotoSmallUrl, _PhotoSmallUrl, value);_PhotoSmallUrl=value;}
			get{return _PhotoSmallUrl;}
		}
		/// <summary>
		/// 文件大小
		/// </summary>
		public string Filesize
		{
			// Stored as text, so no unit or numeric format is enforced here.
			set{ OnPropertyValueChange(_.Filesize, _Filesize, value);_Filesize=value;}
			get{return _Filesize;}
		}
		/// <summary>
		/// 视频播放地址1
		/// </summary>
		public string VideoPlayUrl
		{
			set{ OnPropertyValueChange(_.VideoPlayUrl, _VideoPlayUrl, value);_VideoPlayUrl=value;}
			get{return _VideoPlayUrl;}
		}
		/// <summary>
		/// 添加时间
		/// </summary>
		public DateTime? AddDate
		{
			set{ OnPropertyValueChange(_.AddDate, _AddDate, value);_AddDate=value;}
			get{return _AddDate;}
		}
		/// <summary>
		/// 关键字
		/// </summary>
		public string VKey
		{
			set{ OnPropertyValueChange(_.VKey, _VKey, value);_VKey=value;}
			get{return _VKey;}
		}
		/// <summary>
		/// SEO简介
		/// </summary>
		public string VDescp
		{
			set{ OnPropertyValueChange(_.VDescp, _VDescp, value);_VDescp=value;}
			get{return _VDescp;}
		}
		/// <summary>
		/// 内容介绍
		/// </summary>
		public string VContent
		{
			set{ OnPropertyValueChange(_.VContent, _VContent, value);_VContent=value;}
			get{return _VContent;}
		}
		/// <summary>
		/// 点击
		/// </summary>
		public int? Hits
		{
			set{ OnPropertyValueChange(_.Hits, _Hits, value);_Hits=value;}
			get{return _Hits;}
		}
		/// <summary>
		/// 所属栏目
		/// </summary>
		public string VClasspath
		{
			set{ OnPropertyValueChange(_.VClasspath, _VClasspath, value);_VClasspath=value;}
			get{return _VClasspath;}
		}
		/// <summary>
		/// 视频播放地址2
		/// </summary>
		public string VotherPlayUrl
		{
			set{ OnPropertyValueChange(_.VotherPlayUrl, _VotherPlayUrl, value);_VotherPlayUrl=value;}
			get{return _VotherPlayUrl;}
		}
		/// <summary>
		/// 时间长度HH:mm:ss
		/// </summary>
		public string PlayTime
		{
			// Stored as text; nothing in this class checks that the value follows HH:mm:ss, so any
			// string is accepted.
			set{ OnPropertyValueChange(_.PlayTime, _PlayTime, value);_PlayTime=value;}
			get{return _PlayTime;}
		}
		/// <summary>
		/// 首页
		/// </summary>
		public int? IsIndex
		{
			set{ OnPropertyValueChange(_.IsIndex, _IsIndex, value);_IsIndex=value;}
			get{return _IsIndex;}
		}
		#endregion

		#region Method
		/// <summary>
		/// The generic argument ties the table to this entity type, while the string is the table
		/// name itself; it is not derived from the class name, so renaming the class leaves it
		/// unchanged.
		/// </summary>
		protected override Table GetTable()
        {
            return new Table<EnVideos>("EnVideos");
        }

		/// <summary>
		/// ID is both the identity field and, in GetPrimaryKeyFields, the only key column, so rows
		/// are told apart by ID alone.
		/// </summary>
		protected override Field GetIdentityField()
        {
            return _.ID;
        }

		protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] {
				_.ID};
        }

        /// <summary>
        /// Columns are listed in the same order as the values in GetValues, so position i means the
        /// same column in both; for example, position 12 is Hits in each array. A new column has to
        /// go in at the same place in both arrays, and also needs a field, a property, a SetValues
        /// branch and a descriptor in _.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] {
				        _.ID,
		_.VTemplate,
		_.VName,
		_.VClassID,
		_.PhotoUrl,
		_.PhotoSmallUrl,
		_.Filesize,
		_.VideoPlayUrl,
		_.AddDate,
		_.VKey,
		_.VDescp,
		_.VContent,
		_.Hits,
		_.VClasspath,
		_.VotherPlayUrl,
		_.PlayTime,
		_.IsIndex};
        }

        /// <summary>
        /// Returns the backing fields rather than the properties, so unset strings and nullable
        /// columns give null, while ID always gives a boxed int.
        /// </summary>
        protected override object[] GetValues()
        {
            return new object[] {
				    _ID,
		_VTemplate,
		_VName,
		_VClassID,
		_PhotoUrl,
		_PhotoSmallUrl,
		_Filesize,
		_VideoPlayUrl,
		_AddDate,
		_VKey,
		_VDescp,
		_VContent,
		_Hits,
		_VClasspath,
		_VotherPlayUrl,
		_PlayTime,
		_IsIndex};

        }

        /// <summary>
        /// Writes the backing fields directly, so loading a row does not go through the setters or
        /// OnPropertyValueChange. A NULL column is skipped and leaves the field as it was: on a
        /// fresh instance, a NULL Hits keeps _Hits null and a NULL ID keeps _ID at 0. On a reused
        /// instance, the previous value survives.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
		    if(!reader.IsDBNull(_.ID))
                    _ID = reader.GetInt32(_.ID);
		    if(!reader.IsDBNull(_.VTemplate))
                    _VTemplate = reader.GetString(_.VTemplate);
		    if(!reader.IsDBNull(_.VName))
                    _VName = reader.GetString(_.VName);
		    // GetInt32 returns int, which converts implicitly to the int? field; the same holds
		    // for Hits, IsIndex and the DateTime? AddDate.
		    if(!reader.IsDBNull(_.VClassID))
                    _VClassID = reader.GetInt32(_.VClassID);
		    if(!reader.IsDBNull(_.PhotoUrl))
                    _PhotoUrl = reader.GetString(_.PhotoUrl);
		    if(!reader.IsDBNull(_.PhotoSmallUrl))
                    _PhotoSmallUrl = reader.GetString(_.PhotoSmallUrl);
		    if(!reader.IsDBNull(_.Filesize))
                    _Filesize = reader.GetString(_.Filesize);
		    if(!reader.IsDBNull(_.VideoPlayUrl))
                    _VideoPlayUrl = reader.GetString(_.VideoPlayUrl);
		    if(!reader.IsDBNull(_.AddDate))
                    _AddDate = reader.GetDateTime(_.AddDate);
		    if(!reader.IsDBNull(_.VKey))
                    _VKey = reader.GetString(_.VKey);
		    if(!reader.IsDBNull(_.VDescp))
                    _VDescp = reader.GetString(_.VDescp);
		    if(!reader.IsDBNull(_.VContent))
                    _VContent = reader.GetString(_.VContent);
		    if(!reader.IsDBNull(_.Hits))
                    _Hits = reader.GetInt32(_.Hits);
		    if(!reader.IsDBNull(_.VClasspath))
                    _VClasspath = reader.GetString(_.VClasspath);
		    if(!reader.IsDBNull(_.VotherPlayUrl))
                    _VotherPlayUrl = reader.GetString(_.VotherPlayUrl);
		    if(!reader.IsDBNull(_.PlayTime))
                    _PlayTime = reader.GetString(_.PlayTime);
		    if(!reader.IsDBNull(_.IsIndex))
                    _IsIndex = reader.GetInt32(_.IsIndex);
        }
        #endregion

        #region IEquatable<EnVideos> Members
        /// <summary>
        /// Delegates to the base class; Equals below likewise does not look at any column value.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Column values are never compared: the method returns true only when this == obj. Null,
        /// or an object not assignable to EnVideos, returns false before that check, so two objects
        /// loaded from the same row are not equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (typeof(EnVideos).IsAssignableFrom(obj.GetType()) == false) return false;
            if (this == obj) return true;
            
            return false;
        }
        #endregion
	}

	#region Models
	public partial class EnVideos
	{
		/// <summary>
		/// _
		/// </summary>
		public partial class _
		{
            
			/// <summary>
			/// 全部字段
			/// </summary>
			public static AllField All = new AllField<EnVideos>();

			/// <summary>
			/// 类别ID
			/// </summary>
			public static Field ID = new Field<EnVideos>("ID");
            
			/// <summary>
			/// 模板名称
			/// </summary>
			public static Field VTemplate = new Field<EnVideos>("VTemplate");
            
			/// <summary>
			/// 栏目名称
			/// </summary>
			public static Field VName = new Field<EnVideos>("VName");
            
			/// <summary>
			/// 栏目分类
			/// </summary>
			public static Field VClassID = new Field<EnVideos>("VClassID");
            
			/// <summary>
			/// 栏目图片
			/// </summary>
			public static Field PhotoUrl = new Field<EnVideos>("PhotoUrl");
            
			/// <summary>
			/// 缩略图
			/// </summary>
			public static Field PhotoSmallUrl = new Field<EnVideos>("PhotoSmallUrl");
            
			/// <summary>
			/// 文件大小
			/// </summary>
			public static Field Filesize = new Field<EnVideos>("Filesize");
            
			/// <summary>
			/// 视频播放地址1
			/// </summary>
			public static Field VideoPlayUrl = new Field<EnVideos>("VideoPlayUrl");
            
			/// <summary>
			/// 添加时间
			/// </summary>
			public static Field AddDate = new Field<EnVideos>("AddDate");
            
			/// <summary>
			/// 关键字
			/// </summary>
			public static Field VKey = new Field<EnVideos>("VKey");
            
			/// <summary>
			/// SEO简介
			/// </summary>
			public static Field VDescp = new Field<EnVideos>("VDescp");
            
			/// <summary>
			/// 内容介绍
			/// </summary>
			public static Field VContent = new Field<EnVideos>("VContent");
            
			/// <summary>
			/// 点击
			/// </summary>
			public static Field Hits = new Field<EnVideos>("Hits");
            
			/// <summary>
			/// 所属栏目
			/// </summary>
			public static Field VClasspath = new Field<EnVideos>("VClasspath");
            
			/// <summary>
			/// 视频播放地址2
			/// </summary>
			public static Field VotherPlayUrl = new Field<EnVideos>("VotherPlayUrl");
            
			/// <summary>
			/// 时间长度HH:mm:ss
			/// </summary>
			public static Field PlayTime = new Field<EnVideos>("PlayTime");
            
			/// <summary>
			/// 首页
			/// </summary>
			public static Field IsIndex = new Field<EnVideos>("IsIndex");
		}
		#endregion
	}
}
