/*
 * Maps rows of the BrandClass table to objects of this class and back, on top of the MySoft.Data
 * Entity base. The nested _ class holds one static Field descriptor per column, and the properties
 * keep their values in protected backing fields, reporting each change to OnPropertyValueChange.
 * GetTable, GetIdentityField, GetPrimaryKeyFields, GetFields and GetValues describe the table and
 * the current values to the base class, and SetValues fills the backing fields from an IRowReader.
 * GetFields, GetValues and SetValues all walk the same eleven columns in the same order. A new
 * column therefore needs an entry in _, a backing field, a property, and an entry in each of those
 * three methods.
 */
namespace GALVATRA.Model
{
	/// <summary>
	/// BrandClass object for table BrandClass.	
	/// </summary>
    [System.Serializable]
	public class BrandClass : MySoft.Data.Entity
	{
		#region . Define the fields .

		/// <summary>
		/// Column descriptors shared by every instance. The properties, SetValues and the metadata
		/// overrides all refer to columns through these objects rather than through literal
		/// strings, so the string passed to each constructor is the only place a column name is
		/// written. Being static, they are not part of a serialized instance.
		/// </summary>
		public class _
		{

            /// <summary>
            /// All fields.
            /// </summary>
            public static MySoft.Data.AllField All = new MySoft.Data.AllField<BrandClass>();

            /// <summary>
            /// ID is returned both as the identity field and as the only primary-key field. It is
            /// the one column held in a non-nullable int.
            /// </summary>
            public static MySoft.Data.Field ID = new MySoft.Data.Field<BrandClass>("ID");

            public static MySoft.Data.Field ClassName = new MySoft.Data.Field<BrandClass>("ClassName");

            public static MySoft.Data.Field ClassParentId = new MySoft.Data.Field<BrandClass>("ClassParentId");

            public static MySoft.Data.Field ClassOrder = new MySoft.Data.Field<BrandClass>("ClassOrder");

            public static MySoft.Data.Field ClassChildCount = new MySoft.Data.Field<BrandClass>("ClassChildCount");

            public static MySoft.Data.Field ClassLeaf = new MySoft.Data.Field<BrandClass>("ClassLeaf");

            public static MySoft.Data.Field ClassKey = new MySoft.Data.Field<BrandClass>("ClassKey");

            public static MySoft.Data.Field ClassDescp = new MySoft.Data.Field<BrandClass>("ClassDescp");

            public static MySoft.Data.Field ClassTpath = new MySoft.Data.Field<BrandClass>("ClassTpath");

            public static MySoft.Data.Field ClassPath = new MySoft.Data.Field<BrandClass>("ClassPath");

            public static MySoft.Data.Field PhotoUrl = new MySoft.Data.Field<BrandClass>("PhotoUrl");
        }

		#endregion


		
		#region . Private members .

        /// <summary>
        /// SetValues writes these protected fields directly, while only the property setters go
        /// through OnPropertyValueChange. _ID is a plain int, so a new instance that was never
        /// loaded or set reports ID 0.
        /// </summary>
        protected int _ID;

        protected string _ClassName;

        /// <summary>
        /// Nullable int fields start as null. SetValues assigns them only when the column holds a
        /// value, so a database null read into a fresh instance stays null instead of turning into
        /// 0.
        /// </summary>
        protected int? _ClassParentId;

        protected int? _ClassOrder;

        protected int? _ClassChildCount;

        protected int? _ClassLeaf;

        protected string _ClassKey;

        protected string _ClassDescp;

        protected string _ClassTpath;

        protected string _ClassPath;

        protected string _PhotoUrl;
        #endregion

		#region . Public properties .
        
        /// <summary>
        /// Every setter in this class follows the same two steps: it reports the change while the
        /// old value is still in the backing field, then it stores the new value.
        /// </summary>
        public int ID
        {
            get
            { return _ID; }
            set
            {
                // Must come before the assignment, because once _ID is overwritten the old value
                // can no longer be passed. There is no equality check here, so assigning the
                // current value still makes the call.
                OnPropertyValueChange(_.ID, _ID, value);
                _ID = value;
            }
        }
        
        public string ClassName
        {
            get
            { return _ClassName; }
            set
            {
                OnPropertyValueChange(_.ClassName, _ClassName, value);
                _ClassName = value;
            }
        }
        
        public int? ClassParentId
        {
            get
            { return _ClassParentId; }
            set
            {
                OnPropertyValueChange(_.ClassParentId, _ClassParentId, value);
                _ClassParentId = value;
            }
        }
        
        public int? ClassOrder
        {
            get
            { return _ClassOrder; }
            set
            {
                OnPropertyValueChange(_.ClassOrder, _ClassOrder, value);
                _ClassOrder = value;
            }
        }
        
        public int? ClassChildCount
        {
            get
            { return _ClassChildCount; }
            set
            {
                OnPropertyValueChange(_.ClassChildCount, _ClassChildCount, value);
                _ClassChildCount = value;
            }
        }
        
        public int? ClassLeaf
        {
            get
            { return _ClassLeaf; }
            set
            {
                OnPropertyValueChange(_.ClassLeaf, _ClassLeaf, value);
                _ClassLeaf = value;
            }
        }
        
        public string ClassKey
        {
            get
            { return _ClassKey; }
            set
            {
                OnPropertyValueChange(_.ClassKey, _ClassKey, value);
                _ClassKey = value;
            }
        }
        
        public string ClassDescp
        {
            get
            { return _ClassDescp; }
            set
            {
                OnPropertyValueChange(_.ClassDescp, _ClassDescp, value);
                _ClassDescp = value;
            }
        }
        
        public string ClassTpath
        {
            get
            { return _ClassTpath; }
            set
            {
                OnPropertyValueChange(_.ClassTpath, _ClassTpath, value);
                _ClassTpath = value;
            }
        }
        
        public string ClassPath
        {
            get
            { return _ClassPath; }
            set
            {
                OnPropertyValueChange(_.ClassPath, _ClassPath, value);
                _ClassPath = value;
            }
        }
        
        public string PhotoUrl
        {
            get
            { return _PhotoUrl; }
            set
            {
                OnPropertyValueChange(_.PhotoUrl, _PhotoUrl, value);
                _PhotoUrl = value;
            }
        }
		#endregion 		


        
        /// <summary>
        /// Gets the table info.
        /// </summary>
        protected override MySoft.Data.Table GetTable()
        {
            // Builds a new Table descriptor on each call; the string names the table, as in the
            // class summary.
            return new MySoft.Data.Table<BrandClass>("BrandClass");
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
            // A one-element array, so rows are told apart by ID alone. A fresh array is built on
            // every call, so a caller that edits it does not affect later calls.
            return new MySoft.Data.Field[]{_.ID};
        }

        /// <summary>
        /// Gets the fields array.
        /// </summary>
        protected override MySoft.Data.Field[] GetFields()
        {
            // Lists all eleven descriptors in the same order that GetValues lists the backing
            // fields, so entry i of this array and entry i of that one refer to the same column.
            return new MySoft.Data.Field[] {
                            _.ID,
                            _.ClassName,
                            _.ClassParentId,
                            _.ClassOrder,
                            _.ClassChildCount,
                            _.ClassLeaf,
                            _.ClassKey,
                            _.ClassDescp,
                            _.ClassTpath,
                            _.ClassPath,
                            _.PhotoUrl                };
        }

        /// <summary>
        /// Gets the values array.
        /// </summary>
        protected override object[] GetValues()
        {
            // Takes a snapshot of the current backing values in GetFields order. Int fields are
            // boxed, and an int? holding null boxes to a null reference, so an unset ClassOrder
            // shows up as null in its slot rather than 0. Writing into the returned array does not
            // change the entity.
            return new object[] {
                            _ID,
                            _ClassName,
                            _ClassParentId,
                            _ClassOrder,
                            _ClassChildCount,
                            _ClassLeaf,
                            _ClassKey,
                            _ClassDescp,
                            _ClassTpath,
                            _ClassPath,
                            _PhotoUrl                };
        }

        /// <summary>
        /// Sets the values from reader.
        /// </summary>
        /// <param name="reader">The reader.</param>
        protected override void SetValues(MySoft.Data.IRowReader reader)
        {
            // Each column is tested with IsDBNull before it is read, and a null column leaves its
            // backing field untouched. For example, a row whose ClassParentId is null, loaded into
            // a new instance, leaves ClassParentId null. These lines assign the backing fields,
            // not the properties, so OnPropertyValueChange is not called while a row is loaded.
            if (!reader.IsDBNull(_.ID)) _ID = reader.GetInt32(_.ID);
            if (!reader.IsDBNull(_.ClassName)) _ClassName = reader.GetString(_.ClassName);
            // The int from GetInt32 converts implicitly to int?, so a stored 3 becomes 3 and is
            // never null.
            if (!reader.IsDBNull(_.ClassParentId)) _ClassParentId = reader.GetInt32(_.ClassParentId);
            if (!reader.IsDBNull(_.ClassOrder)) _ClassOrder = reader.GetInt32(_.ClassOrder);
            if (!reader.IsDBNull(_.ClassChildCount)) _ClassChildCount = reader.GetInt32(_.ClassChildCount);
            if (!reader.IsDBNull(_.ClassLeaf)) _ClassLeaf = reader.GetInt32(_.ClassLeaf);
            if (!reader.IsDBNull(_.ClassKey)) _ClassKey = reader.GetString(_.ClassKey);
            if (!reader.IsDBNull(_.ClassDescp)) _ClassDescp = reader.GetString(_.ClassDescp);
            if (!reader.IsDBNull(_.ClassTpath)) _ClassTpath = reader.GetString(_.ClassTpath);
            if (!reader.IsDBNull(_.ClassPath)) _ClassPath = reader.GetString(_.ClassPath);
            if (!reader.IsDBNull(_.PhotoUrl)) _PhotoUrl = reader.GetString(_.PhotoUrl);
        }
        /// <summary>
        /// Gets the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // Overridden together with Equals and simply returns whatever the base class computes.
            return base.GetHashCode();
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to the current System.Object.
        /// </summary>
        /// <param name="obj">The System.Object to compare with the current System.Object.</param>
        public override bool Equals(object obj)
        {
            // Returns false for null and for any object whose type is neither BrandClass nor
            // derived from it. Anything else is equal only when it is this very instance, so two
            // BrandClass objects with the same ID compare unequal.
            if (obj == null) return false;
            else if (!typeof(BrandClass).IsAssignableFrom(obj.GetType())) return false;
            else if (!((object)this == obj)) return false;
            else return true;
        }
	}
}
