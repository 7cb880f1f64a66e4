/*
 * Maps a row of the Flashs table to an entity keyed by ID: a title, a description, a picture
 * string, a nullable width and height, and an add date. Setters pass each change to
 * OnPropertyValueChange before storing the value. The overrides tell MySoft.Data the table name,
 * that ID is the identity and sole primary key, and the column and value lists in matching order;
 * SetValues reads a row into the fields.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// 实体类 Flashs。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class Flashs : Entity
    {
	    #region Model
		protected int _ID;
		protected string _Title;
		protected string _Descp;
		/// <summary>
		/// _Pics is a single string column; nothing in this class splits or parses it.
		/// </summary>
		protected string _Pics;
		/// <summary>
		/// Width and Height are int?, so a NULL in the row stays distinct from 0.
		/// </summary>
		protected int? _Width;
		protected int? _Height;
		protected DateTime? _AddDate;
		/// <summary>
		/// ID is a non-nullable int; until it is set, or a row with a non-NULL ID is loaded, it
		/// reads 0.
		/// </summary>
		public int ID
		{
			set{ OnPropertyValueChange(_.ID, _ID, value);_ID=value;}
			get{return _ID;}
		}
		/// <summary>
		/// 标题
		/// </summary>
		public string Title
		{
			set{ OnPropertyValueChange(_.Title, _Title, value);_Title=value;}
			get{return _Title;}
		}
		/// <summary>
		/// 描述
		/// </summary>
		public string Descp
		{
			set{ OnPropertyValueChange(_.Descp, _Descp, value);_Descp=value;}
			get{return _Descp;}
		}
		/// <summary>
		/// 图片
		/// </summary>
		public string Pics
		{
			set{ OnPropertyValueChange(_.Pics, _Pics, value);_Pics=value;}
			get{return _Pics;}
		}
		/// <summary>
		/// 宽
		/// </summary>
		public int? Width
		{
			set{ OnPropertyValueChange(_.Width, _Width, value);_Width=value;}
			get{return _Width;}
		}
		/// <summary>
		/// 高
		/// </summary>
		public int? Height
		{
			set{ OnPropertyValueChange(_.Height, _Height, value);_Height=value;}
			get{return _Height;}
		}
		/// <summary>
		/// 添加日期
		/// </summary>
		public DateTime? AddDate
		{
			set{ OnPropertyValueChange(_.AddDate, _AddDate, value);_AddDate=value;}
			get{return _AddDate;}
		}
		#endregion

		#region Method
		protected override Table GetTable()
        {
            return new Table<Flashs>("Flashs");
        }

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
        /// Lists seven columns in the same order as GetValues; for example, index 4 is Width and
        /// index 5 is Height in both arrays. A new column has to be added at matching positions
        /// here, and also in SetValues and in _.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] {
				        _.ID,
		_.Title,
		_.Descp,
		_.Pics,
		_.Width,
		_.Height,
		_.AddDate};
        }

        protected override object[] GetValues()
        {
            return new object[] {
				    _ID,
		_Title,
		_Descp,
		_Pics,
		_Width,
		_Height,
		_AddDate};

        }

        /// <summary>
        /// Fields are written directly, bypassing OnPropertyValueChange. A NULL column is skipped,
        /// so Width or Height keep their previous value, which is null on a fresh instance.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
		    if(!reader.IsDBNull(_.ID))
                    _ID = reader.GetInt32(_.ID);
		    if(!reader.IsDBNull(_.Title))
                    _Title = reader.GetString(_.Title);
		    if(!reader.IsDBNull(_.Descp))
                    _Descp = reader.GetString(_.Descp);
		    if(!reader.IsDBNull(_.Pics))
                    _Pics = reader.GetString(_.Pics);
		    if(!reader.IsDBNull(_.Width))
                    _Width = reader.GetInt32(_.Width);
		    if(!reader.IsDBNull(_.Height))
                    _Height = reader.GetInt32(_.Height);
		    if(!reader.IsDBNull(_.AddDate))
                    _AddDate = reader.GetDateTime(_.AddDate);
        }
        #endregion

        #region IEquatable<Flashs> Members
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equality is identity only: the method returns true just when this == obj, after
        /// returning false for null and for objects not assignable to Flashs.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (typeof(Flashs).IsAssignableFrom(obj.GetType()) == false) return false;
            if (this == obj) return true;
            
            return false;
        }
        #endregion
	}

	#region Models
	public partial class Flashs
	{
		/// <summary>
		/// _
		/// </summary>
		public partial class _
		{
            
			/// <summary>
			/// 全部字段
			/// </summary>
			public static AllField All = new AllField<Flashs>();

			/// <summary>
			/// Column descriptor for ID, used by GetIdentityField, GetPrimaryKeyFields, GetFields
			/// and SetValues, and by the ID setter when reporting a change.
			/// </summary>
			public static Field ID = new Field<Flashs>("ID");
            
			/// <summary>
			/// 标题
			/// </summary>
			public static Field Title = new Field<Flashs>("Title");
            
			/// <summary>
			/// 描述
			/// </summary>
			public static Field Descp = new Field<Flashs>("Descp");
            
			/// <summary>
			/// 图片
			/// </summary>
			public static Field Pics = new Field<Flashs>("Pics");
            
			/// <summary>
			/// 宽
			/// </summary>
			public static Field Width = new Field<Flashs>("Width");
            
			/// <summary>
			/// 高
			/// </summary>
			public static Field Height = new Field<Flashs>("Height");
            
			/// <summary>
			/// 添加日期
			/// </summary>
			public static Field AddDate = new Field<Flashs>("AddDate");
		}
		#endregion
	}
}
