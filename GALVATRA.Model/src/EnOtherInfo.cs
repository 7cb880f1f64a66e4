/*
 * Maps one row of the EnOtherInfo table to an object built on the MySoft.Data Entity base, with
 * fourteen fields mirroring the columns. Each property setter reports the old and new value to
 * OnPropertyValueChange before storing it. The nested class _ holds one static Field per column,
 * and every other member reaches columns through it, so each column name is written once.
 * GetTable, GetIdentityField and GetPrimaryKeyFields describe the table with ID as both identity
 * and sole key. GetFields and GetValues return matching arrays of columns and current values, and
 * SetValues fills the fields straight from a row reader.
 */
using System;
using System.Text;

using MySoft.Data;


namespace GALVATRA.Model
{
    /// <summary>
    /// EnOtherInfo:实体类(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public class EnOtherInfo : Entity
    {
        #region 变量定义

	///<summary>
	/// id
	/// 主键
	///</summary>
        protected int _ID;
	///<summary>
	/// 栏目类别
	///</summary>
        protected int? _EnOtherClassId;
	///<summary>
	/// 其他标题
	///</summary>
        protected string _EnOtherTitle;
	///<summary>
	/// 其他内容
	///</summary>
        protected string _EnOtherContent;
	///<summary>
	/// 发布时间
	///</summary>
        protected DateTime? _EnAddDate;
	///<summary>
	/// 关键字
	///</summary>
        protected string _EnOtherKey;
	///<summary>
	/// 描述
	///</summary>
        protected string _EnOtherDescp;
	///<summary>
	/// 其他模板
	///</summary>
        protected string _EnOtherTPlath;
	///<summary>
	/// 栏目路径
	///</summary>
        protected string _EnOtherClassPath;
	///<summary>
	/// 其他类型
	///</summary>
        protected int? _EnOtherType;
	///<summary>
	/// 其他大图片
	///</summary>
        protected string _EnOtherPicBUrl;
	///<summary>
	/// 其他小图
	///</summary>
        protected string _EnOtherSmallUrl;
	///<summary>
	/// 点击率
	///</summary>
        protected int? _EnHits;
	///<summary>
	/// 来源
	///</summary>
        protected string _OtherSource;
        #endregion

        #region 属性定义
        /// <summary>
        /// id
	///主键
        /// </summary>
        public int ID
        {
            get { return _ID; }
            set
            {
                // The change is reported while _ID still holds the old value, so the old and new
                // values passed here differ. Assigning first would pass the new value twice.
                OnPropertyValueChange(_.ID, _ID, value);
                this._ID = value;
            }
        }
        /// <summary>
        /// 栏目类别
        /// </summary>
        public int? EnOtherClassId
        {
            get { return _EnOtherClassId; }
            set
            {
                // Nullable columns accept null here, and null is reported and stored like any
                // other value.
                OnPropertyValueChange(_.EnOtherClassId, _EnOtherClassId, value);
                this._EnOtherClassId = value;
            }
        }
        /// <summary>
        /// 其他标题
        /// </summary>
        public string EnOtherTitle
        {
            get { return _EnOtherTitle; }
            set
            {
                OnPropertyValueChange(_.EnOtherTitle, _EnOtherTitle, value);
                this._EnOtherTitle = value;
            }
        }
        /// <summary>
        /// 其他内容
        /// </summary>
        public string EnOtherContent
        {
            get { return _EnOtherContent; }
            set
            {
                OnPropertyValueChange(_.EnOtherContent, _EnOtherContent, value);
                this._EnOtherContent = value;
            }
        }
        /// <summary>
        /// 发布时间
        /// </summary>
        public DateTime? EnAddDate
        {
            get { return _EnAddDate; }
            set
            {
                // A null publish time is a valid value and clears the field; a non-null value is
                // stored exactly as given.
                OnPropertyValueChange(_.EnAddDate, _EnAddDate, value);
                this._EnAddDate = value;
            }
        }
        /// <summary>
        /// 关键字
        /// </summary>
        public string EnOtherKey
        {
            get { return _EnOtherKey; }
            set
            {
                OnPropertyValueChange(_.EnOtherKey, _EnOtherKey, value);
                this._EnOtherKey = value;
            }
        }
        /// <summary>
        /// 描述
        /// </summary>
        public string EnOtherDescp
        {
            get { return _EnOtherDescp; }
            set
            {
                OnPropertyValueChange(_.EnOtherDescp, _EnOtherDescp, value);
                this._EnOtherDescp = value;
            }
        }
        /// <summary>
        /// 其他模板
        /// </summary>
        public string EnOtherTPlath
        {
            get { return _EnOtherTPlath; }
            set
            {
                OnPropertyValueChange(_.EnOtherTPlath, _EnOtherTPlath, value);
                this._EnOtherTPlath = value;
            }
        }
        /// <summary>
        /// 栏目路径
        /// </summary>
        public string EnOtherClassPath
        {
            get { return _EnOtherClassPath; }
            set
            {
                OnPropertyValueChange(_.EnOtherClassPath, _EnOtherClassPath, value);
                this._EnOtherClassPath = value;
            }
        }
        /// <summary>
        /// 其他类型
        /// </summary>
        public int? EnOtherType
        {
            get { return _EnOtherType; }
            set
            {
                OnPropertyValueChange(_.EnOtherType, _EnOtherType, value);
                this._EnOtherType = value;
            }
        }
        /// <summary>
        /// 其他大图片
        /// </summary>
        public string EnOtherPicBUrl
        {
            get { return _EnOtherPicBUrl; }
            set
            {
                OnPropertyValueChange(_.EnOtherPicBUrl, _EnOtherPicBUrl, value);
                this._EnOtherPicBUrl = value;
            }
        }
        /// <summary>
        /// 其他小图
        /// </summary>
        public string EnOtherSmallUrl
        {
            get { return _EnOtherSmallUrl; }
            set
            {
                OnPropertyValueChange(_.EnOtherSmallUrl, _EnOtherSmallUrl, value);
                this._EnOtherSmallUrl = value;
            }
        }
        /// <summary>
        /// 点击率
        /// </summary>
        public int? EnHits
        {
            get { return _EnHits; }
            set
            {
                // Setting the hit count replaces it; nothing here adds to it, so a caller counting
                // a view must read the value, add one and set it back.
                OnPropertyValueChange(_.EnHits, _EnHits, value);
                this._EnHits = value;
            }
        }
        /// <summary>
        /// 来源
        /// </summary>
        public string OtherSource
        {
            get { return _OtherSource; }
            set
            {
                OnPropertyValueChange(_.OtherSource, _OtherSource, value);
                this._OtherSource = value;
            }
        }
        #endregion


        #region 构造函数
        /// <summary>
        /// EnOtherInfo
        /// </summary>
        public EnOtherInfo()
        {
        }
        #endregion

        #region 获取表名及主键信息
        /// <summary>
        /// 获取表信息
        /// </summary>
        protected override Table GetTable()
        {
            // The string is the table name this entity reads and writes, so it has to match the
            // database table.
            return new Table<EnOtherInfo>("EnOtherInfo");
        }
        /// <summary>
        /// 获取自增字段
        /// </summary>
        protected override Field GetIdentityField()
        {
            // ID is named as the identity column, the same field returned below as the only
            // primary key.
            return _.ID;
        }
        /// <summary>
        /// 获取主键字段
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
            // A single-field key, so one ID value picks out one row.
            return new Field[] { _.ID };
        }
        #endregion

        #region CURD操作

        protected override Field[] GetFields()
        {
            // The order here matches GetValues position by position. A new column must go into
            // both arrays at the same index, or values pair with the wrong columns.
            return new Field[] { _.ID,_.EnOtherClassId,_.EnOtherTitle,_.EnOtherContent,_.EnAddDate,_.EnOtherKey,_.EnOtherDescp,_.EnOtherTPlath,_.EnOtherClassPath,_.EnOtherType,_.EnOtherPicBUrl,_.EnOtherSmallUrl,_.EnHits,_.OtherSource };
        }

        protected override object[] GetValues()
        {
            // Reads the backing fields, not the properties, so no change notification fires. Index
            // i matches field i of GetFields; for example, index 12 is _EnHits for _.EnHits and
            // index 13 is _OtherSource.
            return new object[] { _ID, _EnOtherClassId, _EnOtherTitle, _EnOtherContent, _EnAddDate, _EnOtherKey, _EnOtherDescp, _EnOtherTPlath, _EnOtherClassPath, _EnOtherType, _EnOtherPicBUrl, _EnOtherSmallUrl, _EnHits, _OtherSource };
        }
        /// <summary>
        /// Writes the backing fields directly, so OnPropertyValueChange is not called while
        /// loading. A NULL column leaves its field untouched: on a new instance _EnHits stays null
        /// and _ID stays 0, but on an instance loaded before, the earlier value remains.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            //用于不读取属性定义而赋值（如查询时）

            //利用变量赋值而不用属性，可以加快速度？提升性能？
            //如果不判断是否为空，若为空值，转换时将引发一次异常，同样会延误性能

            if (!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);

            // Integer columns are read with GetInt32, so each must hold a value readable as a
            // 32-bit int.
            if (!reader.IsDBNull(_.EnOtherClassId))
                _EnOtherClassId = reader.GetInt32(_.EnOtherClassId);

            if (!reader.IsDBNull(_.EnOtherTitle))
                _EnOtherTitle = reader.GetString(_.EnOtherTitle);

            if (!reader.IsDBNull(_.EnOtherContent))
                _EnOtherContent = reader.GetString(_.EnOtherContent);

            // Only a non-NULL column reaches GetDateTime, and its result is stored in the nullable
            // field.
            if (!reader.IsDBNull(_.EnAddDate))
                _EnAddDate = reader.GetDateTime(_.EnAddDate);

            if (!reader.IsDBNull(_.EnOtherKey))
                _EnOtherKey = reader.GetString(_.EnOtherKey);

            if (!reader.IsDBNull(_.EnOtherDescp))
                _EnOtherDescp = reader.GetString(_.EnOtherDescp);

            if (!reader.IsDBNull(_.EnOtherTPlath))
                _EnOtherTPlath = reader.GetString(_.EnOtherTPlath);

            if (!reader.IsDBNull(_.EnOtherClassPath))
                _EnOtherClassPath = reader.GetString(_.EnOtherClassPath);

            if (!reader.IsDBNull(_.EnOtherType))
                _EnOtherType = reader.GetInt32(_.EnOtherType);

            if (!reader.IsDBNull(_.EnOtherPicBUrl))
                _EnOtherPicBUrl = reader.GetString(_.EnOtherPicBUrl);

            if (!reader.IsDBNull(_.EnOtherSmallUrl))
                _EnOtherSmallUrl = reader.GetString(_.EnOtherSmallUrl);

            if (!reader.IsDBNull(_.EnHits))
                _EnHits = reader.GetInt32(_.EnHits);

            // Checked like the others; no field is reset before these checks, so a NULL source
            // keeps whatever _OtherSource held.
            if (!reader.IsDBNull(_.OtherSource))
                _OtherSource = reader.GetString(_.OtherSource);

        }
        #endregion

        #region 辅助
        public override int GetHashCode()
        {
            // Uses the base hash, while Equals below answers true only for the very same instance.
            return base.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            // Subtypes of EnOtherInfo also pass this check, not just the exact type.
            if (!(typeof(EnOtherInfo)).IsAssignableFrom (obj.GetType ()))
                return false;
            // With obj typed as object, == compares references, so two instances with identical
            // column values are still unequal.
            if (this == obj)
                return true;
            // Reached for a different instance of a compatible type, whatever its field values.
            return false;
        }

        #endregion

        #region 字段信息
        /// <summary>
        /// 字段信息
        /// </summary>
        public class _
        {
            /// <summary>
            /// 全部字段
            /// </summary>
            public static AllField All = new AllField<EnOtherInfo>();
	/// <summary>
	/// The string is the column name used by every member above through this field, so renaming a
	/// column means changing only this string.
	/// </summary>
	public static Field ID = new Field<EnOtherInfo>("ID");
	public static Field EnOtherClassId = new Field<EnOtherInfo>("EnOtherClassId");
	public static Field EnOtherTitle = new Field<EnOtherInfo>("EnOtherTitle");
	public static Field EnOtherContent = new Field<EnOtherInfo>("EnOtherContent");
	public static Field EnAddDate = new Field<EnOtherInfo>("EnAddDate");
	public static Field EnOtherKey = new Field<EnOtherInfo>("EnOtherKey");
	public static Field EnOtherDescp = new Field<EnOtherInfo>("EnOtherDescp");
	public static Field EnOtherTPlath = new Field<EnOtherInfo>("EnOtherTPlath");
	public static Field EnOtherClassPath = new Field<EnOtherInfo>("EnOtherClassPath");
	public static Field EnOtherType = new Field<EnOtherInfo>("EnOtherType");
	public static Field EnOtherPicBUrl = new Field<EnOtherInfo>("EnOtherPicBUrl");
	public static Field EnOtherSmallUrl = new Field<EnOtherInfo>("EnOtherSmallUrl");
	public static Field EnHits = new Field<EnOtherInfo>("EnHits");
	public static Field OtherSource = new Field<EnOtherInfo>("OtherSource");
        }
        #endregion
    }
}
