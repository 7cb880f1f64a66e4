/*
 * Maps rows of the EnOtherClass table to objects of this class for the MySoft.Data Entity base,
 * using the same layout as BrandClass: ten columns, with PhotoUrl absent and every other name
 * prefixed with En. Static descriptors in _ name the columns, and the properties store values in
 * protected fields, calling OnPropertyValueChange with the old and new value before each
 * assignment. The metadata overrides expose the table, the key and the current values, and
 * SetValues loads a row from an IRowReader. GetFields, GetValues and SetValues list the columns in
 * one shared order, and that order has to be kept in all three when a column is added.
 */
namespace GALVATRA.Model
{
	/// <summary>
	/// EnOtherClass object for table EnOtherClass.	
	/// </summary>
    [System.Serializable]
	public class EnOtherClass : MySoft.Data.Entity
	{
		#region . Define the fields .

		/// <summary>
		/// One Field per column, static and shared by all instances, so no instance state lives
		/// here. The descriptors are used both as the first argument to OnPropertyValueChange and
		/// as the column key handed to the reader in SetValues.
		/// </summary>
		public class _
		{

            /// <summary>
            /// All fields.
            /// </summary>
            public static MySoft.Data.AllField All = new MySoft.Data.AllField<EnOtherClass>();

            /// <summary>
            /// ID is the only non-nullable column and serves as both the identity field and the
            /// sole primary key.
            /// </summary>
            public static MySoft.Data.Field ID = new MySoft.Data.Field<EnOtherClass>("ID");

            public static MySoft.Data.Field EnClassName = new MySoft.Data.Field<EnOtherClass>("EnClassName");

            public static MySoft.Data.Field EnClassParentId = new MySoft.Data.Field<EnOtherClass>("EnClassParentId");

            public static MySoft.Data.Field EnClassOrder = new MySoft.Data.Field<EnOtherClass>("EnClassOrder");

            public static MySoft.Data.Field EnClassChildCount = new MySoft.Data.Field<EnOtherClass>("EnClassChildCount");

            public static MySoft.Data.Field EnClassLeaf = new MySoft.Data.Field<EnOtherClass>("EnClassLeaf");

            public static MySoft.Data.Field EnClassKey = new MySoft.Data.Field<EnOtherClass>("EnClassKey");

            public static MySoft.Data.Field EnClassDescp = new MySoft.Data.Field<EnOtherClass>("EnClassDescp");

            public static MySoft.Data.Field EnClassTpath = new MySoft.Data.Field<EnOtherClass>("EnClassTpath");

            public static MySoft.Data.Field EnClassPath = new MySoft.Data.Field<EnOtherClass>("EnClassPath");
        }

		#endregion


		
		#region . Private members .

        /// <summary>
        /// Backing fields are written directly by SetValues, which skips change reporting. A new
        /// instance starts with ID 0 and every other field null.
        /// </summary>
        protected int _ID;

        protected string _EnClassName;

        /// <summary>
        /// The nullable ints keep a missing database value as null. SetValues never assigns them
        /// when the column is null, so they are never silently set to 0.
        /// </summary>
        protected int? _EnClassParentId;

        protected int? _EnClassOrder;

        protected int? _EnClassChildCount;

        protected int? _EnClassLeaf;

        protected string _EnClassKey;

        protected string _EnClassDescp;

        protected string _EnClassTpath;

        protected string _EnClassPath;
        #endregion

		#region . Public properties .
        
        /// <summary>
        /// Each setter below reports the change first and assigns second.
        /// </summary>
        public int ID
        {
            get
            { return _ID; }
            set
            {
                // The old value is read from _ID before the next line replaces it; swapping the
                // two lines would pass the new value twice.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        
        public string EnClassName
        {
            get
            { return _EnClassName; }
            set
            {
                OnPropertyValueChange(_.EnClassName, _EnClassName, value);
                _EnClassName = value;
            }
        }
        
        public int? EnClassParentId
        {
            get
            { return _EnClassParentId; }
            set
            {
                OnPropertyValueChange(_.EnClassParentId, _EnClassParentId, value);
                _EnClassParentId = value;
            }
        }
        
        public int? EnClassOrder
        {
            get
            { return _EnClassOrder; }
            set
            {
                OnPropertyValueChange(_.EnClassOrder, _EnClassOrder, value);
                _EnClassOrder = value;
            }
        }
        
        public int? EnClassChildCount
        {
            get
            { return _EnClassChildCount; }
            set
            {
                OnPropertyValueChange(_.EnClassChildCount, _EnClassChildCount, value);
                _EnClassChildCount = value;
            }
        }
        
        public int? EnClassLeaf
        {
            get
            { return _EnClassLeaf; }
            set
            {
                OnPropertyValueChange(_.EnClassLeaf, _EnClassLeaf, value);
                _EnClassLeaf = value;
            }
        }
        
        public string EnClassKey
        {
            get
            { return _EnClassKey; }
            set
            {
                OnPropertyValueChange(_.EnClassKey, _EnClassKey, value);
                _EnClassKey = value;
            }
        }
        
        public string EnClassDescp
        {
            get
            { return _EnClassDescp; }
            set
            {
                OnPropertyValueChange(_.EnClassDescp, _EnClassDescp, value);
                _EnClassDescp = value;
            }
        }
        
        public string EnClassTpath
        {
            get
            { return _EnClassTpath; }
            set
            {
                OnPropertyValueChange(_.EnClassTpath, _EnClassTpath, value);
                _EnClassTpath = value;
            }
        }
        
        public string EnClassPath
        {
            get
            { return _EnClassPath; }
            set
            {
                OnPropertyValueChange(_.EnClassPath, _EnClassPath, value);
                _EnClassPath = value;
            }
        }
		#endregion 		


        
        /// <summary>
        /// Gets the table info.
        /// </summary>
        protected override MySoft.Data.Table GetTable()
        {
            // A new Table descriptor named after the table is created on every call.
            return new MySoft.Data.Table<EnOtherClass>("EnOtherClass");
        }

        /// <summary>
        /// Gets the identity field.
        /// </summary>
        protected override MySoft.Data.Field GetIdentityField()
        {
            // Same static descriptor as the single key in GetPrimaryKeyFields.
            return _.ID;
        }

        /// <summary>
        /// Gets the primary keys.
        /// </summary>
        protected override MySoft.Data.Field[] GetPrimaryKeyFields()
        {
            // The key is ID alone, and a new array is returned on every call.
            return new MySoft.Data.Field[]{_.ID};
        }

        /// <summary>
        /// Gets the fields array.
        /// </summary>
        protected override MySoft.Data.Field[] GetFields()
        {
            // Ten descriptors, position for position the same as the ten values in GetValues.
            // Reordering one list without the other would pair a column with the wrong value.
            return new MySoft.Data.Field[] {
                            _.ID,
                            _.EnClassName,
                            _.EnClassParentId,
                            _.EnClassOrder,
                            _.EnClassChildCount,
                            _.EnClassLeaf,
                            _.EnClassKey,
                            _.EnClassDescp,
                            _.EnClassTpath,
                            _.EnClassPath                };
        }

        /// <summary>
        /// Gets the values array.
        /// </summary>
        protected override object[] GetValues()
        {
            // Values are boxed into a new array. A null int? becomes a null entry, so an unset
            // EnClassLeaf appears as null in its slot rather than 0.
            return new object[] {
                            _ID,
                            _EnClassName,
                            _EnClassParentId,
                            _EnClassOrder,
                            _EnClassChildCount,
                            _EnClassLeaf,
                            _EnClassKey,
                            _EnClassDescp,
                            _EnClassTpath,
                            _EnClassPath                };
        }

        /// <summary>
        /// Sets the values from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void SetValues(MySoft.Data.IRowReader reader)
        {
            // Columns are read only after IsDBNull reports a value. A null column leaves the
            // existing field as it was, so loading a row with a null EnClassParentId into a new
            // instance keeps it null. OnPropertyValueChange is not called here, because the
            // backing fields are assigned directly.
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.EnClassName)) _EnClassName = reader.GetString(_.EnClassName);
            // GetInt32 gives an int, which is stored in the int? field by implicit conversion.
            if (!reader.IsDBNull(_.EnClassParentId)) _EnClassParentId = reader.GetInt32(_.EnClassParentId);
            if (!reader.IsDBNull(_.EnClassOrder)) _EnClassOrder = reader.GetInt32(_.EnClassOrder);
            if (!reader.IsDBNull(_.EnClassChildCount)) _EnClassChildCount = reader.GetInt32(_.EnClassChildCount);
            if (!reader.IsDBNull(_.EnClassLeaf)) _EnClassLeaf = reader.GetInt32(_.EnClassLeaf);
            if (!reader.IsDBNull(_.EnClassKey)) _EnClassKey = reader.GetString(_.EnClassKey);
            if (!reader.IsDBNull(_.EnClassDescp)) _EnClassDescp = reader.GetString(_.EnClassDescp);
            if (!reader.IsDBNull(_.EnClassTpath)) _EnClassTpath = reader.GetString(_.EnClassTpath);
            if (!reader.IsDBNull(_.EnClassPath)) _EnClassPath = reader.GetString(_.EnClassPath);
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Paired with the Equals override and returns the base class result.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(object obj)
        {
            // Null gives false, and so does an object not assignable to EnOtherClass. Anything
            // else is equal only when it is this exact instance, so separate objects holding
            // identical values are never equal.
            if (obj == null) return false;
            else if (!typeof(EnOtherClass).IsAssignableFrom(obj.GetType())) return false;
            else if (!((object)this == obj)) return false;
            else return true;
        }
	}
}
