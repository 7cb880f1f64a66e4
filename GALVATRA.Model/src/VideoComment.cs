/*
 * Maps rows of the VideoComment table to objects of this class for the MySoft.Data Entity base.
 * Ten columns are declared in _ as static descriptors, stored in protected backing fields, and set
 * through properties that pass the old and new value to OnPropertyValueChange before assigning.
 * The metadata overrides give the table, the key (ID), and parallel field and value arrays in one
 * shared order. SetValues fills the fields from an IRowReader, reading strings, ints and a date
 * and skipping null columns. Unlike the other entities here, it has a nullable DateTime column,
 * VAddDate.
 */
namespace GALVATRA.Model
{
	/// <summary>
	/// VideoComment object for table VideoComment.	
	/// </summary>
    [System.Serializable]
	public class VideoComment : MySoft.Data.Entity
	{
		#region . Define the fields .

		/// <summary>
		/// Shared static descriptors, one per column, used by the setters, the metadata overrides
		/// and SetValues instead of literal column names.
		/// </summary>
		public class _
		{

            /// <summary>
            /// All fields.
            /// </summary>
            public static MySoft.Data.AllField All = new MySoft.Data.AllField<VideoComment>();

            /// <summary>
            /// ID is the identity and only primary-key column. VID further down is a separate
            /// nullable column and takes no part in the key.
            /// </summary>
            public static MySoft.Data.Field ID = new MySoft.Data.Field<VideoComment>("ID");

            public static MySoft.Data.Field VTittle = new MySoft.Data.Field<VideoComment>("VTittle");

            public static MySoft.Data.Field VContent = new MySoft.Data.Field<VideoComment>("VContent");

            public static MySoft.Data.Field VLanguage = new MySoft.Data.Field<VideoComment>("VLanguage");

            public static MySoft.Data.Field VEmail = new MySoft.Data.Field<VideoComment>("VEmail");

            public static MySoft.Data.Field VUserName = new MySoft.Data.Field<VideoComment>("VUserName");

            public static MySoft.Data.Field VUserIp = new MySoft.Data.Field<VideoComment>("VUserIp");

            public static MySoft.Data.Field VReContent = new MySoft.Data.Field<VideoComment>("VReContent");

            public static MySoft.Data.Field VID = new MySoft.Data.Field<VideoComment>("VID");

            public static MySoft.Data.Field VAddDate = new MySoft.Data.Field<VideoComment>("VAddDate");
        }

		#endregion


		
		#region . Private members .

        /// <summary>
        /// A plain int that starts at 0 until it is set or loaded. SetValues assigns it directly,
        /// without change reporting.
        /// </summary>
        protected int _ID;

        protected string _VTittle;

        protected string _VContent;

        protected int? _VLanguage;

        protected string _VEmail;

        protected string _VUserName;

        protected string _VUserIp;

        protected string _VReContent;

        /// <summary>
        /// VID is an int?, so unlike ID it can hold null when the column has no value.
        /// </summary>
        protected int? _VID;

        /// <summary>
        /// A DateTime? so that a missing date stays null rather than becoming DateTime.MinValue.
        /// </summary>
        protected System.DateTime? _VAddDate;
        #endregion

		#region . Public properties .
        
        /// <summary>
        /// Each setter reports the change with the current value and then overwrites it.
        /// </summary>
        public int ID
        {
            get
            { return _ID; }
            set
            {
                // Must run before _ID is replaced; afterwards the old value is gone.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        
        public string VTittle
        {
            get
            { return _VTittle; }
            set
            {
                OnPropertyValueChange(_.VTittle, _VTittle, value);
                _VTittle = value;
            }
        }
        
        public string VContent
        {
            get
            { return _VContent; }
            set
            {
                OnPropertyValueChange(_.VContent, _VContent, value);
                _VContent = value;
            }
        }
        
        public int? VLanguage
        {
            get
            { return _VLanguage; }
            set
            {
                OnPropertyValueChange(_.VLanguage, _VLanguage, value);
                _VLanguage = value;
            }
        }
        
        public string VEmail
        {
            get
            { return _VEmail; }
            set
            {
                OnPropertyValueChange(_.VEmail, _VEmail, value);
                _VEmail = value;
            }
        }
        
        public string VUserName
        {
            get
            { return _VUserName; }
            set
            {
                OnPropertyValueChange(_.VUserName, _VUserName, value);
                _VUserName = value;
            }
        }
        
        public string VUserIp
        {
            get
            { return _VUserIp; }
            set
            {
                OnPropertyValueChange(_.VUserIp, _VUserIp, value);
                _VUserIp = value;
            }
        }
        
        public string VReContent
        {
            get
            { return _VReContent; }
            set
            {
                OnPropertyValueChange(_.VReContent, _VReContent, value);
                _VReContent = value;
            }
        }
        
        public int? VID
        {
            get
            { return _VID; }
            set
            {
                OnPropertyValueChange(_.VID, _VID, value);
                _VID = value;
            }
        }
        
        public System.DateTime? VAddDate
        {
            get
            { return _VAddDate; }
            set
            {
                OnPropertyValueChange(_.VAddDate, _VAddDate, value);
                _VAddDate = value;
            }
        }
		#endregion 		


        
        /// <summary>
        /// Gets the table info.
        /// </summary>
        protected override MySoft.Data.Table GetTable()
        {
            // A new Table descriptor named for the table is created on every call.
            return new MySoft.Data.Table<VideoComment>("VideoComment");
        }

        /// <summary>
        /// Gets the identity field.
        /// </summary>
        protected override MySoft.Data.Field GetIdentityField()
        {
            // Returns the same static descriptor that GetPrimaryKeyFields puts in its array, so
            // the identity column and the key column are the same column.
            return _.ID;
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        protected override MySoft.Data.Field[] GetPrimaryKeyFields()
        {
            // The key is ID alone, and the array is rebuilt on every call.
            return new MySoft.Data.Field[]{_.ID};
        }

        /// <summary>
        /// Gets the fields array.
        /// </summary>
        protected override MySoft.Data.Field[] GetFields()
        {
            // Ten descriptors in the same order as the values in GetValues; entry i of each
            // belongs to the same column.
            return new MySoft.Data.Field[] {
                            _.ID,
                            _.VTittle,
                            _.VContent,
                            _.VLanguage,
                            _.VEmail,
                            _.VUserName,
                            _.VUserIp,
                            _.VReContent,
                            _.VID,
                            _.VAddDate                };
        }

        /// <summary>
        /// Gets the values array.
        /// </summary>
        protected override object[] GetValues()
        {
            // Boxes the current values in GetFields order. A null VID or VAddDate gives a null
            // entry, while a set VAddDate gives a boxed DateTime.
            return new object[] {
                            _ID,
                            _VTittle,
                            _VContent,
                            _VLanguage,
                            _VEmail,
                            _VUserName,
                            _VUserIp,
                            _VReContent,
                            _VID,
                            _VAddDate                };
        }

        /// <summary>
        /// Sets the values from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void SetValues(MySoft.Data.IRowReader reader)
        {
            // Reads each column only after IsDBNull says it has a value. A null column leaves its
            // field as it was: a null VReContent loaded into a new instance stays null. Backing
            // fields are assigned directly, so loading does not call OnPropertyValueChange.
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.VTittle)) _VTittle = reader.GetString(_.VTittle);
            if (!reader.IsDBNull(_.VContent)) _VContent = reader.GetString(_.VContent);
            if (!reader.IsDBNull(_.VLanguage)) _VLanguage = reader.GetInt32(_.VLanguage);
            if (!reader.IsDBNull(_.VEmail)) _VEmail = reader.GetString(_.VEmail);
            if (!reader.IsDBNull(_.VUserName)) _VUserName = reader.GetString(_.VUserName);
            if (!reader.IsDBNull(_.VUserIp)) _VUserIp = reader.GetString(_.VUserIp);
            if (!reader.IsDBNull(_.VReContent)) _VReContent = reader.GetString(_.VReContent);
            if (!reader.IsDBNull(_.VID)) _VID = reader.GetInt32(_.VID);
            // GetDateTime returns a DateTime that is stored into the DateTime? field by implicit
            // conversion.
            if (!reader.IsDBNull(_.VAddDate)) _VAddDate = reader.GetDateTime(_.VAddDate);
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the base class hash, overridden alongside Equals.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(object obj)
        {
            // Null gives false, and so does any object whose type is neither VideoComment nor
            // derived from it. Otherwise the result is true only for this exact instance, so two
            // comments with the same ID compare unequal.
            if (obj == null) return false;
            else if (!typeof(VideoComment).IsAssignableFrom(obj.GetType())) return false;
            else if (!((object)this == obj)) return false;
            else return true;
        }
	}
}
