/*
 * Maps rows of the MenuClass table to objects of this class for the MySoft.Data Entity base. Eight
 * columns are declared once as static Field descriptors in _, held in protected backing fields,
 * and exposed through properties that call OnPropertyValueChange before storing a value. GetFields
 * and GetValues return parallel arrays in one column order, and SetValues reads the same columns
 * from an IRowReader, skipping nulls. ID is the identity and sole primary key, and Equals is true
 * only for the same instance.
 */
namespace GALVATRA.Model
{
	/// <summary>
	/// MenuClass object for table MenuClass.	
	/// </summary>
    [System.Serializable]
	public class MenuClass : MySoft.Data.Entity
	{
		#region . Define the fields .

		/// <summary>
		/// Static column descriptors shared across instances and used by the setters, the metadata
		/// overrides and SetValues.
		/// </summary>
		public class _
		{

            /// <summary>
            /// All fields.
            /// </summary>
            public static MySoft.Data.AllField All = new MySoft.Data.AllField<MenuClass>();

            /// <summary>
            /// ID is the identity and key column and the only non-nullable one.
            /// </summary>
            public static MySoft.Data.Field ID = new MySoft.Data.Field<MenuClass>("ID");

            public static MySoft.Data.Field Title = new MySoft.Data.Field<MenuClass>("Title");

            public static MySoft.Data.Field Url = new MySoft.Data.Field<MenuClass>("Url");

            public static MySoft.Data.Field MState = new MySoft.Data.Field<MenuClass>("MState");

            public static MySoft.Data.Field Mtype = new MySoft.Data.Field<MenuClass>("Mtype");

            public static MySoft.Data.Field Mlanguage = new MySoft.Data.Field<MenuClass>("Mlanguage");

            public static MySoft.Data.Field MSort = new MySoft.Data.Field<MenuClass>("MSort");

            public static MySoft.Data.Field HtmlUrl = new MySoft.Data.Field<MenuClass>("HtmlUrl");
        }

		#endregion


		
		#region . Private members .

        /// <summary>
        /// Assigned directly by SetValues and through OnPropertyValueChange by the setter. A new
        /// instance holds 0 here.
        /// </summary>
        protected int _ID;

        protected string _Title;

        protected string _Url;

        /// <summary>
        /// MState, Mtype, Mlanguage and MSort are int? fields, so a null column stays null after
        /// loading instead of becoming 0.
        /// </summary>
        protected int? _MState;

        protected int? _Mtype;

        protected int? _Mlanguage;

        protected int? _MSort;

        protected string _HtmlUrl;
        #endregion

		#region . Public properties .
        
        /// <summary>
        /// The setters report first and assign second, as in the other entities here.
        /// </summary>
        public int ID
        {
            get
            { return _ID; }
            set
            {
                // Passes _ID while it still holds the old value, which is why this call precedes
                // the assignment.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        
        public string Title
        {
            get
            { return _Title; }
            set
            {
                OnPropertyValueChange(_.Title, _Title, value);
                _Title = value;
            }
        }
        
        public string Url
        {
            get
            { return _Url; }
            set
            {
                OnPropertyValueChange(_.Url, _Url, value);
                _Url = value;
            }
        }
        
        public int? MState
        {
            get
            { return _MState; }
            set
            {
                OnPropertyValueChange(_.MState, _MState, value);
                _MState = value;
            }
        }
        
        public int? Mtype
        {
            get
            { return _Mtype; }
            set
            {
                OnPropertyValueChange(_.Mtype, _Mtype, value);
                _Mtype = value;
            }
        }
        
        public int? Mlanguage
        {
            get
            { return _Mlanguage; }
            set
            {
                OnPropertyValueChange(_.Mlanguage, _Mlanguage, value);
                _Mlanguage = value;
            }
        }
        
        public int? MSort
        {
            get
            { return _MSort; }
            set
            {
                OnPropertyValueChange(_.MSort, _MSort, value);
                _MSort = value;
            }
        }
        
        public string HtmlUrl
        {
            get
            { return _HtmlUrl; }
            set
            {
                OnPropertyValueChange(_.HtmlUrl, _HtmlUrl, value);
                _HtmlUrl = value;
            }
        }
		#endregion 		


        
        /// <summary>
        /// Gets the table info.
        /// </summary>
        protected override MySoft.Data.Table GetTable()
        {
            // Creates a new Table descriptor for the table on each call.
            return new MySoft.Data.Table<MenuClass>("MenuClass");
        }

        /// <summary>
        /// Gets the identity field.
        /// </summary>
        protected override MySoft.Data.Field GetIdentityField()
        {
            return _.ID;
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        protected override MySoft.Data.Field[] GetPrimaryKeyFields()
        {
            // A one-element key array containing only ID; it is rebuilt on every call.
            return new MySoft.Data.Field[]{_.ID};
        }

        /// <summary>
        /// Gets the fields array.
        /// </summary>
        protected override MySoft.Data.Field[] GetFields()
        {
            // Eight descriptors whose order matches GetValues entry for entry.
            return new MySoft.Data.Field[] {
                            _.ID,
                            _.Title,
                            _.Url,
                            _.MState,
                            _.Mtype,
                            _.Mlanguage,
                            _.MSort,
                            _.HtmlUrl                };
        }

        /// <summary>
        /// Gets the values array.
        /// </summary>
        protected override object[] GetValues()
        {
            // A boxed snapshot in GetFields order. Null int? fields give null entries, and editing
            // the array leaves the entity unchanged.
            return new object[] {
                            _ID,
                            _Title,
                            _Url,
                            _MState,
                            _Mtype,
                            _Mlanguage,
                            _MSort,
                            _HtmlUrl                };
        }

        /// <summary>
        /// Sets the values from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void SetValues(MySoft.Data.IRowReader reader)
        {
            // Every column is checked with IsDBNull first. A null column leaves its field as it
            // was: for example, a null Url loaded into a new instance stays null. Assigning the
            // backing fields here means OnPropertyValueChange is not called while loading.
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.Title)) _Title = reader.GetString(_.Title);
            if (!reader.IsDBNull(_.Url)) _Url = reader.GetString(_.Url);
            // The int read from the row is stored into the int? field by implicit conversion.
            if (!reader.IsDBNull(_.MState)) _MState = reader.GetInt32(_.MState);
            if (!reader.IsDBNull(_.Mtype)) _Mtype = reader.GetInt32(_.Mtype);
            if (!reader.IsDBNull(_.Mlanguage)) _Mlanguage = reader.GetInt32(_.Mlanguage);
            if (!reader.IsDBNull(_.MSort)) _MSort = reader.GetInt32(_.MSort);
            if (!reader.IsDBNull(_.HtmlUrl)) _HtmlUrl = reader.GetString(_.HtmlUrl);
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Returns the base class hash, paired with the Equals override.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(object obj)
        {
            // False for null and for types not assignable to MenuClass. Otherwise true only for
            // this same instance, so two menu objects with equal IDs are unequal.
            if (obj == null) return false;
            else if (!typeof(MenuClass).IsAssignableFrom(obj.GetType())) return false;
            else if (!((object)this == obj)) return false;
            else return true;
        }
	}
}
