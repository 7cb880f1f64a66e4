/*
 * Maps one row of the ProComment table onto a MySoft.Data Entity. The row has an integer ID, six
 * string columns, the nullable integers ProId and PLanguang, and a nullable PAddDate. Setters pass
 * each change to the base class before storing it, and the nested class _ names the columns. The
 * protected overrides give the base class the table name, ID as identity and sole key, the column
 * list with matching values, and a reader that fills the fields from a row. Equality is by
 * instance only.
 */
using System;
using System.Data;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	// ProComment
    [Serializable]
	public class ProComment : Entity
	{
		#region Private Members
		/// <summary>
		/// ID alone is non-nullable and reads 0 on a new instance; every other backing field starts
		/// as null.
		/// </summary>
		protected Int32 _ID;
		protected String _PTitle;
		protected String _PContent;
		protected String _PUserName;
		protected String _PUsserIp;
		protected String _PReContent;
		protected Int32? _ProId;
		protected Int32? _PLanguang;
		protected DateTime? _PAddDate;
		protected String _PEmail;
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
				// Arguments are evaluated before the assignment below, so the base class receives
				// the outgoing value; for example, changing ID from 0 to 5 passes (_.ID, 0, 5).
				OnPropertyValueChange(_.ID ,_ID, value);
				this._ID = value;
			}
		}
		
		
		/// <summary>
		/// PTitle
		/// </summary>
		public String PTitle
		{
			get { return _PTitle; }
			set
			{
				OnPropertyValueChange(_.PTitle ,_PTitle, value);
				this._PTitle = value;
			}
		}
		
		
		/// <summary>
		/// PContent
		/// </summary>
		public String PContent
		{
			get { return _PContent; }
			set
			{
				OnPropertyValueChange(_.PContent ,_PContent, value);
				this._PContent = value;
			}
		}
		
		
		/// <summary>
		/// PUserName
		/// </summary>
		public String PUserName
		{
			get { return _PUserName; }
			set
			{
				OnPropertyValueChange(_.PUserName ,_PUserName, value);
				this._PUserName = value;
			}
		}
		
		
		/// <summary>
		/// PUsserIp
		/// </summary>
		public String PUsserIp
		{
			get { return _PUsserIp; }
			set
			{
				OnPropertyValueChange(_.PUsserIp ,_PUsserIp, value);
				this._PUsserIp = value;
			}
		}
		
		
		/// <summary>
		/// PReContent
		/// </summary>
		public String PReContent
		{
			get { return _PReContent; }
			set
			{
				OnPropertyValueChange(_.PReContent ,_PReContent, value);
				this._PReContent = value;
			}
		}
		
		
		/// <summary>
		/// ProId
		/// </summary>
		public Int32? ProId
		{
			get { return _ProId; }
			set
			{
				// ProId is Int32?, so assigning null is passed on to OnPropertyValueChange like
				// any other value and then stored.
				OnPropertyValueChange(_.ProId ,_ProId, value);
				this._ProId = value;
			}
		}
		
		
		/// <summary>
		/// PLanguang
		/// </summary>
		public Int32? PLanguang
		{
			get { return _PLanguang; }
			set
			{
				OnPropertyValueChange(_.PLanguang ,_PLanguang, value);
				this._PLanguang = value;
			}
		}
		
		
		/// <summary>
		/// PAddDate
		/// </summary>
		public DateTime? PAddDate
		{
			get { return _PAddDate; }
			set
			{
				OnPropertyValueChange(_.PAddDate ,_PAddDate, value);
				this._PAddDate = value;
			}
		}
		
		
		/// <summary>
		/// PEmail
		/// </summary>
		public String PEmail
		{
			get { return _PEmail; }
			set
			{
				OnPropertyValueChange(_.PEmail ,_PEmail, value);
				this._PEmail = value;
			}
		}
		
		
		#endregion
		
		#region Public Fields
		public class _
		{
			/// <summary>
			/// Holds one static descriptor per column plus All, shared by every ProComment and used
			/// by the setters, SetValues and GetFields.
			/// </summary>
			public static AllField All = new AllField<ProComment>();
			
			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<ProComment>("ID");
			
			/// <summary>
			/// PTitle
			/// </summary>
			public static Field PTitle = new Field<ProComment>("PTitle");
			
			/// <summary>
			/// PContent
			/// </summary>
			public static Field PContent = new Field<ProComment>("PContent");
			
			/// <summary>
			/// PUserName
			/// </summary>
			public static Field PUserName = new Field<ProComment>("PUserName");
			
			/// <summary>
			/// PUsserIp
			/// </summary>
			public static Field PUsserIp = new Field<ProComment>("PUsserIp");
			
			/// <summary>
			/// PReContent
			/// </summary>
			public static Field PReContent = new Field<ProComment>("PReContent");
			
			/// <summary>
			/// ProId
			/// </summary>
			public static Field ProId = new Field<ProComment>("ProId");
			
			/// <summary>
			/// PLanguang
			/// </summary>
			public static Field PLanguang = new Field<ProComment>("PLanguang");
			
			/// <summary>
			/// PAddDate
			/// </summary>
			public static Field PAddDate = new Field<ProComment>("PAddDate");
			
			/// <summary>
			/// PEmail
			/// </summary>
			public static Field PEmail = new Field<ProComment>("PEmail");
			
		}
		#endregion
		
		#region Private Functions
		
        protected override Table GetTable()
        {
            return new Table<ProComment>("ProComment");
        }
        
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
        /// Ten fields; each index must hold the column whose value sits at the same index in
        /// GetValues, so adding a column means adding it to both arrays in the same place.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[]{
                _.ID,
                _.PTitle,
                _.PContent,
                _.PUserName,
                _.PUsserIp,
                _.PReContent,
                _.ProId,
                _.PLanguang,
                _.PAddDate,
                _.PEmail};
        }

        protected override object[] GetValues()
        {
            // Nullable values are boxed as they are, so an unset ProId, PLanguang or PAddDate
            // appears in this array as null.
            return new object[] { 
                _ID,
                _PTitle,
                _PContent,
                _PUserName,
                _PUsserIp,
                _PReContent,
                _ProId,
                _PLanguang,
                _PAddDate,
                _PEmail};
        }
        
        protected override void SetValues(IRowReader reader)
        {
            // Each column is tested for NULL before its typed read, so GetInt32, GetString and
            // GetDateTime are only asked for non-NULL values. Skipped columns keep their current
            // field value rather than being reset.
            if(!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if(!reader.IsDBNull(_.PTitle))
                _PTitle = reader.GetString(_.PTitle);
            if(!reader.IsDBNull(_.PContent))
                _PContent = reader.GetString(_.PContent);
            if(!reader.IsDBNull(_.PUserName))
                _PUserName = reader.GetString(_.PUserName);
            if(!reader.IsDBNull(_.PUsserIp))
                _PUsserIp = reader.GetString(_.PUsserIp);
            if(!reader.IsDBNull(_.PReContent))
                _PReContent = reader.GetString(_.PReContent);
            if(!reader.IsDBNull(_.ProId))
                _ProId = reader.GetInt32(_.ProId);
            if(!reader.IsDBNull(_.PLanguang))
                _PLanguang = reader.GetInt32(_.PLanguang);
            // PAddDate is read as a DateTime and stored into the nullable field, so a non-NULL
            // date in the row always yields a value here.
            if(!reader.IsDBNull(_.PAddDate))
                _PAddDate = reader.GetDateTime(_.PAddDate);
            if(!reader.IsDBNull(_.PEmail))
                _PEmail = reader.GetString(_.PEmail);
            
        }
        #endregion
        #region Override Methods
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Two ProComment objects loaded from the same row are still unequal: only the same
        /// reference returns true, and null or an object that is not a ProComment returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!typeof(ProComment).IsAssignableFrom(obj.GetType()))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            return false;
        }
        #endregion
    }
}
