/*
 * Maps the SystemData table onto a MySoft.Data Entity with an integer ID and twenty-seven string
 * columns. Many of these columns come in pairs with an En-prefixed twin, such as CallRen and
 * EnCallRen. Each property setter hands the column descriptor, old value and new value to
 * OnPropertyValueChange, then stores the value. The nested class _ holds one static descriptor per
 * column. The protected overrides use these descriptors to give the base class the table name, ID
 * as identity and sole primary key, parallel arrays of columns and values, and a row reader that
 * fills the fields. Instances compare equal only to themselves.
 */
using System;
using System.Data;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	// SystemData
    [Serializable]
	public class SystemData : Entity
	{
		#region Private Members
		/// <summary>
		/// ID is the one value-type field and reads 0 until set or loaded; the twenty-seven string
		/// fields start as null, and nothing here replaces null with an empty string.
		/// </summary>
		protected Int32 _ID;
		protected String _DomainName;
		protected String _Dir;
		protected String _WSTitle;
		protected String _CallRen;
		protected String _EnCallRen;
		protected String _EnWSTitle;
		protected String _Phone;
		protected String _EnPhone;
		protected String _CallPhone;
		protected String _EnCallPhone;
		protected String _GcName;
		protected String _EnGcName;
		protected String _GcAdd;
		protected String _GcFax;
		protected String _EnGcFax;
		protected String _LogoUrl;
		protected String _EnGcAdd;
		protected String _CopyRight;
		protected String _GcPost;
		protected String _GcEmail;
		protected String _GcKey;
		protected String _GcDescp;
		protected String _EnGcKey;
		protected String _EnGcDescp;
		protected String _GcICP;
		protected String _RegBottom;
		protected String _UnRegBottom;
		#endregion
		
		#region Public Properties

		/// <summary>
		/// ID
		/// </summary>
		public Int32 ID
		{
			get { return _ID; }
			set
			{
				// The old value is read from _ID as an argument before the assignment that
				// follows, which is why the call comes first; for example, changing ID from 0 to 1
				// passes (_.ID, 0, 1).
				OnPropertyValueChange(_.ID ,_ID, value);
				this._ID = value;
			}
		}
		
		
		/// <summary>
		/// 域名
		/// </summary>
		public String DomainName
		{
			get { return _DomainName; }
			set
			{
				// No equality check precedes the call, so assigning DomainName the value it
				// already holds still reaches OnPropertyValueChange, with old and new values
				// equal.
				OnPropertyValueChange(_.DomainName ,_DomainName, value);
				this._DomainName = value;
			}
		}
		
		
		public String Dir
		{
			get { return _Dir; }
			set
			{
				// Dir has no En-prefixed counterpart; like every string property it accepts null,
				// which is passed through unchanged.
				OnPropertyValueChange(_.Dir ,_Dir, value);
				this._Dir = value;
			}
		}
		
		
		/// <summary>
		/// 房天下的楼盘字段
		/// </summary>
		public String WSTitle
		{
			get { return _WSTitle; }
			set
			{
				OnPropertyValueChange(_.WSTitle ,_WSTitle, value);
				this._WSTitle = value;
			}
		}
		
		
		/// <summary>
		/// 访问网站的称呼
		/// </summary>
		public String CallRen
		{
			get { return _CallRen; }
			set
			{
				OnPropertyValueChange(_.CallRen ,_CallRen, value);
				this._CallRen = value;
			}
		}
		
		
		/// <summary>
		/// 访问网站的称呼(英文)
		/// </summary>
		public String EnCallRen
		{
			get { return _EnCallRen; }
			set
			{
				OnPropertyValueChange(_.EnCallRen ,_EnCallRen, value);
				this._EnCallRen = value;
			}
		}
		
		
		/// <summary>
		/// 英文楼盘
		/// </summary>
		public String EnWSTitle
		{
			get { return _EnWSTitle; }
			set
			{
				OnPropertyValueChange(_.EnWSTitle ,_EnWSTitle, value);
				this._EnWSTitle = value;
			}
		}
		
		
		/// <summary>
		/// 电话
		/// </summary>
		public String Phone
		{
			get { return _Phone; }
			set
			{
				OnPropertyValueChange(_.Phone ,_Phone, value);
				this._Phone = value;
			}
		}
		
		
		/// <summary>
		/// 网站,手机英文电话
		/// </summary>
		public String EnPhone
		{
			get { return _EnPhone; }
			set
			{
				OnPropertyValueChange(_.EnPhone ,_EnPhone, value);
				this._EnPhone = value;
			}
		}
		
		
		/// <summary>
		/// 咨询电话
		/// </summary>
		public String CallPhone
		{
			get { return _CallPhone; }
			set
			{
				OnPropertyValueChange(_.CallPhone ,_CallPhone, value);
				this._CallPhone = value;
			}
		}
		
		
		/// <summary>
		/// 咨询电话(英文)
		/// </summary>
		public String EnCallPhone
		{
			get { return _EnCallPhone; }
			set
			{
				OnPropertyValueChange(_.EnCallPhone ,_EnCallPhone, value);
				this._EnCallPhone = value;
			}
		}
		
		
		public String GcName
		{
			get { return _GcName; }
			set
			{
				// GcName and EnGcName are separate columns with separate setters; changing one
				// never touches the other.
				OnPropertyValueChange(_.GcName ,_GcName, value);
				this._GcName = value;
			}
		}
		
		
		/// <summary>
		/// 公司名称 
		/// </summary>
		public String EnGcName
		{
			get { return _EnGcName; }
			set
			{
				OnPropertyValueChange(_.EnGcName ,_EnGcName, value);
				this._EnGcName = value;
			}
		}
		
		
		public String GcAdd
		{
			get { return _GcAdd; }
			set
			{
				OnPropertyValueChange(_.GcAdd ,_GcAdd, value);
				this._GcAdd = value;
			}
		}
		
		
		public String GcFax
		{
			get { return _GcFax; }
			set
			{
				OnPropertyValueChange(_.GcFax ,_GcFax, value);
				this._GcFax = value;
			}
		}
		
		
		/// <summary>
		/// 公司传真(英文)
		/// </summary>
		public String EnGcFax
		{
			get { return _EnGcFax; }
			set
			{
				OnPropertyValueChange(_.EnGcFax ,_EnGcFax, value);
				this._EnGcFax = value;
			}
		}
		
		
		public String LogoUrl
		{
			get { return _LogoUrl; }
			set
			{
				OnPropertyValueChange(_.LogoUrl ,_LogoUrl, value);
				this._LogoUrl = value;
			}
		}
		
		
		/// <summary>
		/// 地址
		/// </summary>
		public String EnGcAdd
		{
			get { return _EnGcAdd; }
			set
			{
				OnPropertyValueChange(_.EnGcAdd ,_EnGcAdd, value);
				this._EnGcAdd = value;
			}
		}
		
		
		/// <summary>
		/// 版权声明
		/// </summary>
		public String CopyRight
		{
			get { return _CopyRight; }
			set
			{
				OnPropertyValueChange(_.CopyRight ,_CopyRight, value);
				this._CopyRight = value;
			}
		}
		
		
		/// <summary>
		/// 邮编
		/// </summary>
		public String GcPost
		{
			get { return _GcPost; }
			set
			{
				OnPropertyValueChange(_.GcPost ,_GcPost, value);
				this._GcPost = value;
			}
		}
		
		
		/// <summary>
		/// 邮箱
		/// </summary>
		public String GcEmail
		{
			get { return _GcEmail; }
			set
			{
				OnPropertyValueChange(_.GcEmail ,_GcEmail, value);
				this._GcEmail = value;
			}
		}
		
		
		/// <summary>
		/// 主要关键字
		/// </summary>
		public String GcKey
		{
			get { return _GcKey; }
			set
			{
				// The setter stores the string exactly as given; no trimming, length check or null
				// replacement happens here.
				OnPropertyValueChange(_.GcKey ,_GcKey, value);
				this._GcKey = value;
			}
		}
		
		
		/// <summary>
		/// 页面描述
		/// </summary>
		public String GcDescp
		{
			get { return _GcDescp; }
			set
			{
				OnPropertyValueChange(_.GcDescp ,_GcDescp, value);
				this._GcDescp = value;
			}
		}
		
		
		/// <summary>
		/// 主要关键字(英文)
		/// </summary>
		public String EnGcKey
		{
			get { return _EnGcKey; }
			set
			{
				OnPropertyValueChange(_.EnGcKey ,_EnGcKey, value);
				this._EnGcKey = value;
			}
		}
		
		
		/// <summary>
		/// 页面描述(英文)
		/// </summary>
		public String EnGcDescp
		{
			get { return _EnGcDescp; }
			set
			{
				OnPropertyValueChange(_.EnGcDescp ,_EnGcDescp, value);
				this._EnGcDescp = value;
			}
		}
		
		
		/// <summary>
		/// 备案号
		/// </summary>
		public String GcICP
		{
			get { return _GcICP; }
			set
			{
				OnPropertyValueChange(_.GcICP ,_GcICP, value);
				this._GcICP = value;
			}
		}
		
		
		/// <summary>
		/// 注册用户底部显示内容
		/// </summary>
		public String RegBottom
		{
			get { return _RegBottom; }
			set
			{
				OnPropertyValueChange(_.RegBottom ,_RegBottom, value);
				this._RegBottom = value;
			}
		}
		
		
		/// <summary>
		/// 非注册用户底部显示内容
		/// </summary>
		public String UnRegBottom
		{
			get { return _UnRegBottom; }
			set
			{
				// UnRegBottom and RegBottom are independent columns; nothing in this class chooses
				// between them.
				OnPropertyValueChange(_.UnRegBottom ,_UnRegBottom, value);
				this._UnRegBottom = value;
			}
		}
		
		
		#endregion
		
		#region Public Fields
		/// <summary>
		/// Each descriptor's string is the column name and matches the property name. Renaming a
		/// column means changing that string as well as the backing field, property, GetFields,
		/// GetValues and SetValues.
		/// </summary>
		public class _
		{
			/// <summary>
			/// All stands for every column of the table at once, as opposed to the single-column
			/// descriptors below.
			/// </summary>
			public static AllField All = new AllField<SystemData>();
			
			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<SystemData>("ID");
			
			/// <summary>
			/// 域名
			/// </summary>
			public static Field DomainName = new Field<SystemData>("DomainName");
			
			public static Field Dir = new Field<SystemData>("Dir");
			
			/// <summary>
			/// 房天下的楼盘字段
			/// </summary>
			public static Field WSTitle = new Field<SystemData>("WSTitle");
			
			/// <summary>
			/// 访问网站的称呼
			/// </summary>
			public static Field CallRen = new Field<SystemData>("CallRen");
			
			/// <summary>
			/// 访问网站的称呼(英文)
			/// </summary>
			public static Field EnCallRen = new Field<SystemData>("EnCallRen");
			
			/// <summary>
			/// 英文楼盘
			/// </summary>
			public static Field EnWSTitle = new Field<SystemData>("EnWSTitle");
			
			/// <summary>
			/// 电话
			/// </summary>
			public static Field Phone = new Field<SystemData>("Phone");
			
			/// <summary>
			/// 网站,手机英文电话
			/// </summary>
			public static Field EnPhone = new Field<SystemData>("EnPhone");
			
			/// <summary>
			/// 咨询电话
			/// </summary>
			public static Field CallPhone = new Field<SystemData>("CallPhone");
			
			/// <summary>
			/// 咨询电话(英文)
			/// </summary>
			public static Field EnCallPhone = new Field<SystemData>("EnCallPhone");
			
			public static Field GcName = new Field<SystemData>("GcName");
			
			/// <summary>
			/// 公司名称 
			/// </summary>
			public static Field EnGcName = new Field<SystemData>("EnGcName");
			
			public static Field GcAdd = new Field<SystemData>("GcAdd");
			
			public static Field GcFax = new Field<SystemData>("GcFax");
			
			/// <summary>
			/// 公司传真(英文)
			/// </summary>
			public static Field EnGcFax = new Field<SystemData>("EnGcFax");
			
			public static Field LogoUrl = new Field<SystemData>("LogoUrl");
			
			/// <summary>
			/// 地址
			/// </summary>
			public static Field EnGcAdd = new Field<SystemData>("EnGcAdd");
			
			/// <summary>
			/// 版权声明
			/// </summary>
			public static Field CopyRight = new Field<SystemData>("CopyRight");
			
			/// <summary>
			/// 邮编
			/// </summary>
			public static Field GcPost = new Field<SystemData>("GcPost");
			
			/// <summary>
			/// 邮箱
			/// </summary>
			public static Field GcEmail = new Field<SystemData>("GcEmail");
			
			/// <summary>
			/// 主要关键字
			/// </summary>
			public static Field GcKey = new Field<SystemData>("GcKey");
			
			/// <summary>
			/// 页面描述
			/// </summary>
			public static Field GcDescp = new Field<SystemData>("GcDescp");
			
			/// <summary>
			/// 主要关键字(英文)
			/// </summary>
			public static Field EnGcKey = new Field<SystemData>("EnGcKey");
			
			/// <summary>
			/// 页面描述(英文)
			/// </summary>
			public static Field EnGcDescp = new Field<SystemData>("EnGcDescp");
			
			/// <summary>
			/// 备案号
			/// </summary>
			public static Field GcICP = new Field<SystemData>("GcICP");
			
			/// <summary>
			/// 注册用户底部显示内容
			/// </summary>
			public static Field RegBottom = new Field<SystemData>("RegBottom");
			
			/// <summary>
			/// 非注册用户底部显示内容
			/// </summary>
			public static Field UnRegBottom = new Field<SystemData>("UnRegBottom");
			
		}
		#endregion
		
		#region Private Functions
		
        /// <summary>
        /// The string gives the table name handed to the base class; it matches the class name.
        /// </summary>
        protected override Table GetTable()
        {
            return new Table<SystemData>("SystemData");
        }
        
        /// <summary>
        /// ID is both the identity field here and the only primary-key field below, so the key is a
        /// single integer column.
        /// </summary>
        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { 
                _.ID };
        }

        /// <summary>
        /// Twenty-eight descriptors run from ID first to UnRegBottom last; each must sit at the
        /// same index as its value in GetValues.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[]{
                _.ID,
                _.DomainName,
                _.Dir,
                _.WSTitle,
                _.CallRen,
                _.EnCallRen,
                _.EnWSTitle,
                _.Phone,
                _.EnPhone,
                _.CallPhone,
                _.EnCallPhone,
                _.GcName,
                _.EnGcName,
                _.GcAdd,
                _.GcFax,
                _.EnGcFax,
                _.LogoUrl,
                _.EnGcAdd,
                _.CopyRight,
                _.GcPost,
                _.GcEmail,
                _.GcKey,
                _.GcDescp,
                _.EnGcKey,
                _.EnGcDescp,
                _.GcICP,
                _.RegBottom,
                _.UnRegBottom};
        }

        protected override object[] GetValues()
        {
            // Values come from the raw backing fields, not the properties, so building this array
            // triggers no OnPropertyValueChange calls; unset strings appear as null.
            return new object[] { 
                _ID,
                _DomainName,
                _Dir,
                _WSTitle,
                _CallRen,
                _EnCallRen,
                _EnWSTitle,
                _Phone,
                _EnPhone,
                _CallPhone,
                _EnCallPhone,
                _GcName,
                _EnGcName,
                _GcAdd,
                _GcFax,
                _EnGcFax,
                _LogoUrl,
                _EnGcAdd,
                _CopyRight,
                _GcPost,
                _GcEmail,
                _GcKey,
                _GcDescp,
                _EnGcKey,
                _EnGcDescp,
                _GcICP,
                _RegBottom,
                _UnRegBottom};
        }
        
        protected override void SetValues(IRowReader reader)
        {
            // The reader looks up each column by its descriptor; ID is read with GetInt32 and all
            // twenty-seven other columns with GetString.
            if(!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            // A NULL DomainName leaves _DomainName as it was: null on a fresh instance, or the
            // earlier value on an instance being reloaded.
            if(!reader.IsDBNull(_.DomainName))
                _DomainName = reader.GetString(_.DomainName);
            if(!reader.IsDBNull(_.Dir))
                _Dir = reader.GetString(_.Dir);
            if(!reader.IsDBNull(_.WSTitle))
                _WSTitle = reader.GetString(_.WSTitle);
            if(!reader.IsDBNull(_.CallRen))
                _CallRen = reader.GetString(_.CallRen);
            if(!reader.IsDBNull(_.EnCallRen))
                _EnCallRen = reader.GetString(_.EnCallRen);
            if(!reader.IsDBNull(_.EnWSTitle))
                _EnWSTitle = reader.GetString(_.EnWSTitle);
            if(!reader.IsDBNull(_.Phone))
                _Phone = reader.GetString(_.Phone);
            if(!reader.IsDBNull(_.EnPhone))
                _EnPhone = reader.GetString(_.EnPhone);
            if(!reader.IsDBNull(_.CallPhone))
                _CallPhone = reader.GetString(_.CallPhone);
            if(!reader.IsDBNull(_.EnCallPhone))
                _EnCallPhone = reader.GetString(_.EnCallPhone);
            if(!reader.IsDBNull(_.GcName))
                _GcName = reader.GetString(_.GcName);
            if(!reader.IsDBNull(_.EnGcName))
                _EnGcName = reader.GetString(_.EnGcName);
            if(!reader.IsDBNull(_.GcAdd))
                _GcAdd = reader.GetString(_.GcAdd);
            if(!reader.IsDBNull(_.GcFax))
                _GcFax = reader.GetString(_.GcFax);
            if(!reader.IsDBNull(_.EnGcFax))
                _EnGcFax = reader.GetString(_.EnGcFax);
            if(!reader.IsDBNull(_.LogoUrl))
                _LogoUrl = reader.GetString(_.LogoUrl);
            if(!reader.IsDBNull(_.EnGcAdd))
                _EnGcAdd = reader.GetString(_.EnGcAdd);
            if(!reader.IsDBNull(_.CopyRight))
                _CopyRight = reader.GetString(_.CopyRight);
            if(!reader.IsDBNull(_.GcPost))
                _GcPost = reader.GetString(_.GcPost);
            if(!reader.IsDBNull(_.GcEmail))
                _GcEmail = reader.GetString(_.GcEmail);
            if(!reader.IsDBNull(_.GcKey))
                _GcKey = reader.GetString(_.GcKey);
            if(!reader.IsDBNull(_.GcDescp))
                _GcDescp = reader.GetString(_.GcDescp);
            if(!reader.IsDBNull(_.EnGcKey))
                _EnGcKey = reader.GetString(_.EnGcKey);
            if(!reader.IsDBNull(_.EnGcDescp))
                _EnGcDescp = reader.GetString(_.EnGcDescp);
            if(!reader.IsDBNull(_.GcICP))
                _GcICP = reader.GetString(_.GcICP);
            if(!reader.IsDBNull(_.RegBottom))
                _RegBottom = reader.GetString(_.RegBottom);
            // Loading writes the backing fields directly, bypassing the setters, so no
            // OnPropertyValueChange calls happen while a row is read.
            if(!reader.IsDBNull(_.UnRegBottom))
                _UnRegBottom = reader.GetString(_.UnRegBottom);
            
        }
        #endregion
        #region Override Methods
        /// <summary>
        /// Hashing is left to the base class; Equals below compares references and uses no column
        /// values.
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null argument returns false before GetType is called, which would otherwise throw.
            if (obj == null)
                return false;

            // IsAssignableFrom accepts SystemData and any type derived from it; any other type
            // returns false here.
            if (!typeof(SystemData).IsAssignableFrom(obj.GetType()))
                return false;

            // Only the very same instance reaches true; a distinct SystemData with identical
            // column values falls through to false below.
            if (ReferenceEquals(this, obj))
                return true;

            return false;
        }
        #endregion
    }
}
