/*
 * Maps a row of the FlashPic table, an ID plus three text columns, to an entity in the same way as
 * EnVideos. Properties report changes to OnPropertyValueChange, the overrides expose table, key,
 * columns and values to MySoft.Data, and SetValues fills the fields from a row reader.
 */
using System;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// 实体类 FlashPic。(属性说明自动提取数据库字段的描述信息)
    /// </summary>
    [Serializable]
    public partial class FlashPic : Entity
    {
	    #region Model
		/// <summary>
		/// _ID is a non-nullable int and stays 0 until it is set or loaded from a non-NULL column.
		/// </summary>
		protected int _ID;
		protected string _PicUrl;
		protected string _PicHref;
		protected string _PicTitle;
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			set{ OnPropertyValueChange(_.ID, _ID, value);_ID=value;}
			get{return _ID;}
		}
		/// <summary>
		/// 图片地址
		/// </summary>
		public string PicUrl
		{
			set{ OnPropertyValueChange(_.PicUrl, _PicUrl, value);_PicUrl=value;}
			get{return _PicUrl;}
		}
		/// <summary>
		/// 点击图片对应的链接地址
		/// </summary>
		public string PicHref
		{
			set{ OnPropertyValueChange(_.PicHref, _PicHref, value);_PicHref=value;}
			get{return _PicHref;}
		}
		/// <summary>
		/// 图片的描述文字
		/// </summary>
		public string PicTitle
		{
			set{ OnPropertyValueChange(_.PicTitle, _PicTitle, value);_PicTitle=value;}
			get{return _PicTitle;}
		}
		#endregion

		#region Method
		protected override Table GetTable()
        {
            return new Table<FlashPic>("FlashPic");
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
        /// GetFields and GetValues must keep the same order; here index 0 is ID and index 3 is
        /// PicTitle in both arrays.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[] {
				        _.ID,
		_.PicUrl,
		_.PicHref,
		_.PicTitle};
        }

        protected override object[] GetValues()
        {
            return new object[] {
				    _ID,
		_PicUrl,
		_PicHref,
		_PicTitle};

        }

        /// <summary>
        /// Loading writes fields directly and skips OnPropertyValueChange; a NULL PicUrl, PicHref
        /// or PicTitle leaves the field unchanged, which is null on a new instance.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
		    if(!reader.IsDBNull(_.ID))
                    _ID = reader.GetInt32(_.ID);
		    if(!reader.IsDBNull(_.PicUrl))
                    _PicUrl = reader.GetString(_.PicUrl);
		    if(!reader.IsDBNull(_.PicHref))
                    _PicHref = reader.GetString(_.PicHref);
		    if(!reader.IsDBNull(_.PicTitle))
                    _PicTitle = reader.GetString(_.PicTitle);
        }
        #endregion

        #region IEquatable<FlashPic> Members
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true only when this == obj, so two FlashPic objects with the same ID and column
        /// values are not equal; null and objects not assignable to FlashPic return false first.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (typeof(FlashPic).IsAssignableFrom(obj.GetType()) == false) return false;
            if (this == obj) return true;
            
            return false;
        }
        #endregion
	}

	#region Models
	public partial class FlashPic
	{
		/// <summary>
		/// _
		/// </summary>
		public partial class _
		{
            
			/// <summary>
			/// 全部字段
			/// </summary>
			public static AllField All = new AllField<FlashPic>();

			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<FlashPic>("ID");
            
			/// <summary>
			/// 图片地址
			/// </summary>
			public static Field PicUrl = new Field<FlashPic>("PicUrl");
            
			/// <summary>
			/// 点击图片对应的链接地址
			/// </summary>
			public static Field PicHref = new Field<FlashPic>("PicHref");
            
			/// <summary>
			/// 图片的描述文字
			/// </summary>
			public static Field PicTitle = new Field<FlashPic>("PicTitle");
		}
		#endregion
	}
}
