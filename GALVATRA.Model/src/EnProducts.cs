/*
 * Maps one row of the EnProducts table onto a MySoft.Data Entity, with one backing field and one
 * property for each of its 36 columns. Every property setter passes the old and new value to
 * OnPropertyValueChange before storing, while SetValues fills the backing fields straight from a
 * row reader without going through the setters. The overrides in the Table Method region give the
 * base class the table name, the ID column as identity and primary key, and two parallel arrays of
 * column descriptors and current values. The nested class _ holds one static Field per column, and
 * every member here that names a column uses those shared descriptors.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	/// <summary>
	/// EnProducts:实体类(属性说明自动提取数据库字段的描述信息)
	/// </summary>
	[Serializable]
	public class EnProducts : Entity
	{
		#region Model
		/// <summary>
		/// Backing fields hold the column values; ID and EnProClassId are plain int and start at 0,
		/// while the other numeric and date fields are nullable and start as null, as do all the
		/// strings.
		/// </summary>
		protected int _ID;
		protected string _EnProLongName;
		protected string _EnProShortName;
		protected int? _EnProGuChun;
		protected int? _EnProIsUp;
		protected int? _EnProIsRec;
		protected int? _EnProIsHot;
		protected int? _EnProIsSpec;
		protected int? _EnProIsNew;
		protected int? _EnProSortOrder;
		protected int? _EnProLookCount;
		protected string _EnProContent;
		protected string _EnProJianJie;
		protected int _EnProClassId;
		protected string _EnProKey;
		protected string _EnProDescp;
		protected int? _EnProJF;
		protected string _EnProRole;
		protected decimal? _EnProPrice;
		protected decimal? _EnProPPice;
		protected string _EnProBigPic;
		protected string _EnProTemPath;
		protected int? _EnProFlashId;
		protected int? _EnProVideoId;
		protected string _EnProNews;
		protected DateTime? _EnProAddDate;
		protected string _EnProNum;
		protected string _EnProClassPath;
		protected string _EnProAttName;
		protected string _EnProAttValue;
		protected string _EnProSmallPic;
		protected string _EnProZoomSPic;
		protected string _EnProIds;
		protected string _EnProIndexPic;
		protected string _EnProFeatures;
		protected string _EnProTechnical;
		/// <summary>
		/// ID is also returned as the identity and primary key field below, yet its setter goes
		/// through the same change notification as every other column.
		/// </summary>
		public int ID
		{
			set
			{
				// The notification comes before the assignment so the field still holds the old
				// value when it is passed; for example, with _ID at 5 and value 7 the call
				// receives 5 and 7, whereas swapping the two lines would pass 7 and 7.
				OnPropertyValueChange(_.ID, _ID, value);
                this._ID = value;
			}
			get{return _ID;}
		}
		/// <summary>
		/// String properties stay null until set or loaded, and SetValues leaves them null when
		/// their column is DB null.
		/// </summary>
		public string EnProLongName
		{
			set
			{
				OnPropertyValueChange(_.EnProLongName, _EnProLongName, value);
                this._EnProLongName = value;
			}
			get{return _EnProLongName;}
		}
		public string EnProShortName
		{
			set
			{
				OnPropertyValueChange(_.EnProShortName, _EnProShortName, value);
                this._EnProShortName = value;
			}
			get{return _EnProShortName;}
		}
		/// <summary>
		/// Nullable int columns let a row with no value stay null rather than becoming 0.
		/// </summary>
		public int? EnProGuChun
		{
			set
			{
				OnPropertyValueChange(_.EnProGuChun, _EnProGuChun, value);
                this._EnProGuChun = value;
			}
			get{return _EnProGuChun;}
		}
		public int? EnProIsUp
		{
			set
			{
				OnPropertyValueChange(_.EnProIsUp, _EnProIsUp, value);
                this._EnProIsUp = value;
			}
			get{return _EnProIsUp;}
		}
		public int? EnProIsRec
		{
			set
			{
				OnPropertyValueChange(_.EnProIsRec, _EnProIsRec, value);
                this._EnProIsRec = value;
			}
			get{return _EnProIsRec;}
		}
		public int? EnProIsHot
		{
			set
			{
				OnPropertyValueChange(_.EnProIsHot, _EnProIsHot, value);
                this._EnProIsHot = value;
			}
			get{return _EnProIsHot;}
		}
		public int? EnProIsSpec
		{
			set
			{
				OnPropertyValueChange(_.EnProIsSpec, _EnProIsSpec, value);
                this._EnProIsSpec = value;
			}
			get{return _EnProIsSpec;}
		}
		public int? EnProIsNew
		{
			set
			{
				OnPropertyValueChange(_.EnProIsNew, _EnProIsNew, value);
                this._EnProIsNew = value;
			}
			get{return _EnProIsNew;}
		}
		public int? EnProSortOrder
		{
			set
			{
				OnPropertyValueChange(_.EnProSortOrder, _EnProSortOrder, value);
                this._EnProSortOrder = value;
			}
			get{return _EnProSortOrder;}
		}
		public int? EnProLookCount
		{
			set
			{
				OnPropertyValueChange(_.EnProLookCount, _EnProLookCount, value);
                this._EnProLookCount = value;
			}
			get{return _EnProLookCount;}
		}
		public string EnProContent
		{
			set
			{
				OnPropertyValueChange(_.EnProContent, _EnProContent, value);
                this._EnProContent = value;
			}
			get{return _EnProContent;}
		}
		public string EnProJianJie
		{
			set
			{
				OnPropertyValueChange(_.EnProJianJie, _EnProJianJie, value);
                this._EnProJianJie = value;
			}
			get{return _EnProJianJie;}
		}
		/// <summary>
		/// EnProClassId is a plain int, unlike the nullable flag and count columns, so it can never
		/// be null and reads 0 until a value is set or loaded.
		/// </summary>
		public int EnProClassId
		{
			set
			{
				OnPropertyValueChange(_.EnProClassId, _EnProClassId, value);
                this._EnProClassId = value;
			}
			get{return _EnProClassId;}
		}
		public string EnProKey
		{
			set
			{
				OnPropertyValueChange(_.EnProKey, _EnProKey, value);
                this._EnProKey = value;
			}
			get{return _EnProKey;}
		}
		public string EnProDescp
		{
			set
			{
				OnPropertyValueChange(_.EnProDescp, _EnProDescp, value);
                this._EnProDescp = value;
			}
			get{return _EnProDescp;}
		}
		public int? EnProJF
		{
			set
			{
				OnPropertyValueChange(_.EnProJF, _EnProJF, value);
                this._EnProJF = value;
			}
			get{return _EnProJF;}
		}
		public string EnProRole
		{
			set
			{
				OnPropertyValueChange(_.EnProRole, _EnProRole, value);
                this._EnProRole = value;
			}
			get{return _EnProRole;}
		}
		/// <summary>
		/// The two price properties are decimal? and are read with GetDecimal in SetValues, so
		/// changing either type here means changing that reader call too.
		/// </summary>
		public decimal? EnProPrice
		{
			set
			{
				OnPropertyValueChange(_.EnProPrice, _EnProPrice, value);
                this._EnProPrice = value;
			}
			get{return _EnProPrice;}
		}
		public decimal? EnProPPice
		{
			set
			{
				OnPropertyValueChange(_.EnProPPice, _EnProPPice, value);
                this._EnProPPice = value;
			}
			get{return _EnProPPice;}
		}
		public string EnProBigPic
		{
			set
			{
				OnPropertyValueChange(_.EnProBigPic, _EnProBigPic, value);
                this._EnProBigPic = value;
			}
			get{return _EnProBigPic;}
		}
		public string EnProTemPath
		{
			set
			{
				OnPropertyValueChange(_.EnProTemPath, _EnProTemPath, value);
                this._EnProTemPath = value;
			}
			get{return _EnProTemPath;}
		}
		public int? EnProFlashId
		{
			set
			{
				OnPropertyValueChange(_.EnProFlashId, _EnProFlashId, value);
                this._EnProFlashId = value;
			}
			get{return _EnProFlashId;}
		}
		public int? EnProVideoId
		{
			set
			{
				OnPropertyValueChange(_.EnProVideoId, _EnProVideoId, value);
                this._EnProVideoId = value;
			}
			get{return _EnProVideoId;}
		}
		public string EnProNews
		{
			set
			{
				OnPropertyValueChange(_.EnProNews, _EnProNews, value);
                this._EnProNews = value;
			}
			get{return _EnProNews;}
		}
		/// <summary>
		/// EnProAddDate is DateTime? and stays null unless it is set or loaded from a non-null
		/// column.
		/// </summary>
		public DateTime? EnProAddDate
		{
			set
			{
				OnPropertyValueChange(_.EnProAddDate, _EnProAddDate, value);
                this._EnProAddDate = value;
			}
			get{return _EnProAddDate;}
		}
		public string EnProNum
		{
			set
			{
				OnPropertyValueChange(_.EnProNum, _EnProNum, value);
                this._EnProNum = value;
			}
			get{return _EnProNum;}
		}
		public string EnProClassPath
		{
			set
			{
				OnPropertyValueChange(_.EnProClassPath, _EnProClassPath, value);
                this._EnProClassPath = value;
			}
			get{return _EnProClassPath;}
		}
		public string EnProAttName
		{
			set
			{
				OnPropertyValueChange(_.EnProAttName, _EnProAttName, value);
                this._EnProAttName = value;
			}
			get{return _EnProAttName;}
		}
		public string EnProAttValue
		{
			set
			{
				OnPropertyValueChange(_.EnProAttValue, _EnProAttValue, value);
                this._EnProAttValue = value;
			}
			get{return _EnProAttValue;}
		}
		public string EnProSmallPic
		{
			set
			{
				OnPropertyValueChange(_.EnProSmallPic, _EnProSmallPic, value);
                this._EnProSmallPic = value;
			}
			get{return _EnProSmallPic;}
		}
		public string EnProZoomSPic
		{
			set
			{
				OnPropertyValueChange(_.EnProZoomSPic, _EnProZoomSPic, value);
                this._EnProZoomSPic = value;
			}
			get{return _EnProZoomSPic;}
		}
		/// <summary>
		/// EnProIds is kept as one string and read with GetString; nothing in this class splits or
		/// parses it.
		/// </summary>
		public string EnProIds
		{
			set
			{
				OnPropertyValueChange(_.EnProIds, _EnProIds, value);
                this._EnProIds = value;
			}
			get{return _EnProIds;}
		}
		public string EnProIndexPic
		{
			set
			{
				OnPropertyValueChange(_.EnProIndexPic, _EnProIndexPic, value);
                this._EnProIndexPic = value;
			}
			get{return _EnProIndexPic;}
		}
		/// <summary>
		/// 产品特点
		/// </summary>
		public string EnProFeatures
		{
			set
			{
				OnPropertyValueChange(_.EnProFeatures, _EnProFeatures, value);
                this._EnProFeatures = value;
			}
			get{return _EnProFeatures;}
		}
		/// <summary>
		/// 工艺技术
		/// </summary>
		public string EnProTechnical
		{
			set
			{
				OnPropertyValueChange(_.EnProTechnical, _EnProTechnical, value);
                this._EnProTechnical = value;
			}
			get{return _EnProTechnical;}
		}
		#endregion

        #region Table Method
        /// <summary>
        /// A new Table object is built on every call from the string "EnProducts", and that string,
        /// not the class name, is the table name handed to the base class.
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<EnProducts>("EnProducts");
        }

        /// <summary>
        /// This and GetPrimaryKeyFields return the same _.ID descriptor, so the identity column and
        /// the single-column key are one and the same.
        /// </summary>
        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        /// <summary>
        /// A new one-element array is built on every call, so a caller that changes the returned
        /// array does not affect later calls.
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { _.ID };
        }

        /// <summary>
        /// The 36 descriptors are listed in the same order as the values in GetValues, so position
        /// i in one array and position i in the other describe the same column; a column that is
        /// added, removed or moved must be changed in both lists at the same index.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] {
				_.ID,
				_.EnProLongName,
				_.EnProShortName,
				_.EnProGuChun,
				_.EnProIsUp,
				_.EnProIsRec,
				_.EnProIsHot,
				_.EnProIsSpec,
				_.EnProIsNew,
				_.EnProSortOrder,
				_.EnProLookCount,
				_.EnProContent,
				_.EnProJianJie,
				_.EnProClassId,
				_.EnProKey,
				_.EnProDescp,
				_.EnProJF,
				_.EnProRole,
				_.EnProPrice,
				_.EnProPPice,
				_.EnProBigPic,
				_.EnProTemPath,
				_.EnProFlashId,
				_.EnProVideoId,
				_.EnProNews,
				_.EnProAddDate,
				_.EnProNum,
				_.EnProClassPath,
				_.EnProAttName,
				_.EnProAttValue,
				_.EnProSmallPic,
				_.EnProZoomSPic,
				_.EnProIds,
				_.EnProIndexPic,
				_.EnProFeatures,
				_.EnProTechnical};
        }

        /// <summary>
        /// Returns the backing fields rather than the properties, so reading the values raises no
        /// change notification. For a new entity with only EnProLongName set, index 0 holds 0,
        /// index 1 holds the name and index 2 holds null, since an unset int? boxes to null.
        /// </summary>
        protected override object[] GetValues()
        {
            return new object[] {
				_ID,
				_EnProLongName,
				_EnProShortName,
				_EnProGuChun,
				_EnProIsUp,
				_EnProIsRec,
				_EnProIsHot,
				_EnProIsSpec,
				_EnProIsNew,
				_EnProSortOrder,
				_EnProLookCount,
				_EnProContent,
				_EnProJianJie,
				_EnProClassId,
				_EnProKey,
				_EnProDescp,
				_EnProJF,
				_EnProRole,
				_EnProPrice,
				_EnProPPice,
				_EnProBigPic,
				_EnProTemPath,
				_EnProFlashId,
				_EnProVideoId,
				_EnProNews,
				_EnProAddDate,
				_EnProNum,
				_EnProClassPath,
				_EnProAttName,
				_EnProAttValue,
				_EnProSmallPic,
				_EnProZoomSPic,
				_EnProIds,
				_EnProIndexPic,
				_EnProFeatures,
				_EnProTechnical};
        }

        /// <summary>
        /// Copies each non-null column of the current row into its backing field without calling
        /// the setters, so loading a row raises no OnPropertyValueChange calls. A DB null column is
        /// skipped and the field keeps what it held before: null for a nullable or string field, 0
        /// for ID or EnProClassId on a fresh instance, or an earlier value if the same instance is
        /// loaded twice.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
			// Every column is guarded the same way, and the typed getter matches the field type:
			// GetInt32 for int and int?, GetString for string, GetDecimal for the two prices and
			// GetDateTime for the date.
			if(!reader.IsDBNull(_.ID)) 
				_ID=reader.GetInt32(_.ID);
			if(!reader.IsDBNull(_.EnProLongName)) 
				_EnProLongName=reader.GetString(_.EnProLongName);
			if(!reader.IsDBNull(_.EnProShortName)) 
				_EnProShortName=reader.GetString(_.EnProShortName);
			if(!reader.IsDBNull(_.EnProGuChun)) 
				_EnProGuChun=reader.GetInt32(_.EnProGuChun);
			if(!reader.IsDBNull(_.EnProIsUp)) 
				_EnProIsUp=reader.GetInt32(_.EnProIsUp);
			if(!reader.IsDBNull(_.EnProIsRec)) 
				_EnProIsRec=reader.GetInt32(_.EnProIsRec);
			if(!reader.IsDBNull(_.EnProIsHot)) 
				_EnProIsHot=reader.GetInt32(_.EnProIsHot);
			if(!reader.IsDBNull(_.EnProIsSpec)) 
				_EnProIsSpec=reader.GetInt32(_.EnProIsSpec);
			if(!reader.IsDBNull(_.EnProIsNew)) 
				_EnProIsNew=reader.GetInt32(_.EnProIsNew);
			if(!reader.IsDBNull(_.EnProSortOrder)) 
				_EnProSortOrder=reader.GetInt32(_.EnProSortOrder);
			if(!reader.IsDBNull(_.EnProLookCount)) 
				_EnProLookCount=reader.GetInt32(_.EnProLookCount);
			if(!reader.IsDBNull(_.EnProContent)) 
				_EnProContent=reader.GetString(_.EnProContent);
			if(!reader.IsDBNull(_.EnProJianJie)) 
				_EnProJianJie=reader.GetString(_.EnProJianJie);
			// A null EnProClassId column leaves the plain int unchanged, so on a new instance a
			// missing class id shows up as 0 rather than as null.
			if(!reader.IsDBNull(_.EnProClassId)) 
				_EnProClassId=reader.GetInt32(_.EnProClassId);
			if(!reader.IsDBNull(_.EnProKey)) 
				_EnProKey=reader.GetString(_.EnProKey);
			if(!reader.IsDBNull(_.EnProDescp)) 
				_EnProDescp=reader.GetString(_.EnProDescp);
			if(!reader.IsDBNull(_.EnProJF)) 
				_EnProJF=reader.GetInt32(_.EnProJF);
			if(!reader.IsDBNull(_.EnProRole)) 
				_EnProRole=reader.GetString(_.EnProRole);
			if(!reader.IsDBNull(_.EnProPrice)) 
				_EnProPrice=reader.GetDecimal(_.EnProPrice);
			if(!reader.IsDBNull(_.EnProPPice)) 
				_EnProPPice=reader.GetDecimal(_.EnProPPice);
			if(!reader.IsDBNull(_.EnProBigPic)) 
				_EnProBigPic=reader.GetString(_.EnProBigPic);
			if(!reader.IsDBNull(_.EnProTemPath)) 
				_EnProTemPath=reader.GetString(_.EnProTemPath);
			if(!reader.IsDBNull(_.EnProFlashId)) 
				_EnProFlashId=reader.GetInt32(_.EnProFlashId);
			if(!reader.IsDBNull(_.EnProVideoId)) 
				_EnProVideoId=reader.GetInt32(_.EnProVideoId);
			if(!reader.IsDBNull(_.EnProNews)) 
				_EnProNews=reader.GetString(_.EnProNews);
			if(!reader.IsDBNull(_.EnProAddDate)) 
				_EnProAddDate=reader.GetDateTime(_.EnProAddDate);
			if(!reader.IsDBNull(_.EnProNum)) 
				_EnProNum=reader.GetString(_.EnProNum);
			if(!reader.IsDBNull(_.EnProClassPath)) 
				_EnProClassPath=reader.GetString(_.EnProClassPath);
			if(!reader.IsDBNull(_.EnProAttName)) 
				_EnProAttName=reader.GetString(_.EnProAttName);
			if(!reader.IsDBNull(_.EnProAttValue)) 
				_EnProAttValue=reader.GetString(_.EnProAttValue);
			if(!reader.IsDBNull(_.EnProSmallPic)) 
				_EnProSmallPic=reader.GetString(_.EnProSmallPic);
			if(!reader.IsDBNull(_.EnProZoomSPic)) 
				_EnProZoomSPic=reader.GetString(_.EnProZoomSPic);
			if(!reader.IsDBNull(_.EnProIds)) 
				_EnProIds=reader.GetString(_.EnProIds);
			if(!reader.IsDBNull(_.EnProIndexPic)) 
				_EnProIndexPic=reader.GetString(_.EnProIndexPic);
			if(!reader.IsDBNull(_.EnProFeatures)) 
				_EnProFeatures=reader.GetString(_.EnProFeatures);
			if(!reader.IsDBNull(_.EnProTechnical)) 
				_EnProTechnical=reader.GetString(_.EnProTechnical);
        }


        /// <summary>
        /// Delegates to the base class unchanged; nothing in this class feeds column values into
        /// it.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two separate EnProducts objects holding the same ID and the same column values still
        /// compare unequal here; only the very same instance is equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Null and objects that are neither EnProducts nor a subclass of it are rejected
            // before the comparison with this.
            if (obj == null) return false;
            if (!typeof(EnProducts).IsAssignableFrom(obj.GetType())) return false;

            // Once the type check passes, only this comparison decides the result, and any other
            // EnProducts instance falls through to false.
            if (this == obj) return true;
            return false;
        }
        #endregion

        #region _Field 字段名
		/// <summary>
		/// Each static Field is created once with a column name string and shared by all instances;
		/// the property setters, GetFields and SetValues all use these objects, so the string in
		/// each constructor is what names the column.
		/// </summary>
		public class _
		{
            /// <summary>
            /// The class has a public parameterless constructor, but every member is static, so an
            /// instance carries no data.
            /// </summary>
            public _() { }
	
			/// <summary>
			/// All is an AllField built for this entity type and kept beside the per-column
			/// descriptors.
			/// </summary>
			public static AllField All = new AllField<EnProducts>();
			
			/// <summary>
			/// The same ID descriptor is returned by GetIdentityField and GetPrimaryKeyFields and
			/// used for the ID column in the setter, GetFields and SetValues.
			/// </summary>
			public static Field ID = new Field<EnProducts>("ID");         
			public static Field EnProLongName = new Field<EnProducts>("EnProLongName");         
			public static Field EnProShortName = new Field<EnProducts>("EnProShortName");         
			public static Field EnProGuChun = new Field<EnProducts>("EnProGuChun");         
			public static Field EnProIsUp = new Field<EnProducts>("EnProIsUp");         
			public static Field EnProIsRec = new Field<EnProducts>("EnProIsRec");         
			public static Field EnProIsHot = new Field<EnProducts>("EnProIsHot");         
			public static Field EnProIsSpec = new Field<EnProducts>("EnProIsSpec");         
			public static Field EnProIsNew = new Field<EnProducts>("EnProIsNew");         
			public static Field EnProSortOrder = new Field<EnProducts>("EnProSortOrder");         
			public static Field EnProLookCount = new Field<EnProducts>("EnProLookCount");         
			public static Field EnProContent = new Field<EnProducts>("EnProContent");         
			public static Field EnProJianJie = new Field<EnProducts>("EnProJianJie");         
			public static Field EnProClassId = new Field<EnProducts>("EnProClassId");         
			public static Field EnProKey = new Field<EnProducts>("EnProKey");         
			public static Field EnProDescp = new Field<EnProducts>("EnProDescp");         
			public static Field EnProJF = new Field<EnProducts>("EnProJF");         
			public static Field EnProRole = new Field<EnProducts>("EnProRole");         
			public static Field EnProPrice = new Field<EnProducts>("EnProPrice");         
			public static Field EnProPPice = new Field<EnProducts>("EnProPPice");         
			public static Field EnProBigPic = new Field<EnProducts>("EnProBigPic");         
			public static Field EnProTemPath = new Field<EnProducts>("EnProTemPath");         
			public static Field EnProFlashId = new Field<EnProducts>("EnProFlashId");         
			public static Field EnProVideoId = new Field<EnProducts>("EnProVideoId");         
			public static Field EnProNews = new Field<EnProducts>("EnProNews");         
			public static Field EnProAddDate = new Field<EnProducts>("EnProAddDate");         
			public static Field EnProNum = new Field<EnProducts>("EnProNum");         
			public static Field EnProClassPath = new Field<EnProducts>("EnProClassPath");         
			public static Field EnProAttName = new Field<EnProducts>("EnProAttName");         
			public static Field EnProAttValue = new Field<EnProducts>("EnProAttValue");         
			public static Field EnProSmallPic = new Field<EnProducts>("EnProSmallPic");         
			public static Field EnProZoomSPic = new Field<EnProducts>("EnProZoomSPic");         
			public static Field EnProIds = new Field<EnProducts>("EnProIds");         
			/// <summary>
			/// Each column appears in five places: a field here, a property whose setter passes it,
			/// an entry in GetFields, a value in GetValues at the same index, and a guarded read in
			/// SetValues.
			/// </summary>
			public static Field EnProIndexPic = new Field<EnProducts>("EnProIndexPic");         
        	/// <summary>
			/// 产品特点
			/// </summary>
			public static Field EnProFeatures = new Field<EnProducts>("EnProFeatures");         
        	/// <summary>
			/// 工艺技术
			/// </summary>
			public static Field EnProTechnical = new Field<EnProducts>("EnProTechnical");         
        }
        #endregion
	}
}
