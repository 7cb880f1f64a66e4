/*
 * Maps one row of the EnNewClass table onto an object through the MySoft.Data Entity base class.
 * The nested _ class defines a static Field for each of the ten columns, and the setters,
 * GetFields and SetValues all refer to those descriptors. SetValues fills the backing fields from
 * a row reader and skips NULL columns. GetFields and GetValues return the column list and the
 * current values in the same order for writes. ID is both the identity field and the only primary
 * key. ParentID is a read-only alias of EnClassParentId and is not part of the column list.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class EnNewClass : Entity
	{
		#region Private Fields

		protected int _ID;
		protected string _EnClassName;
		protected int? _EnClassParentId;
		protected int? _EnClassOrder;
		protected int? _EnClassChildCount;
		protected int? _EnClassLeaf;
		protected string _EnClassKey;
		protected string _EnClassDescp;
		protected string _EnClassTpath;
		protected string _EnClassPath;

		#endregion

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			// Each setter passes the column, the current field value and the incoming value to
			// OnPropertyValueChange, and assigns only afterwards. The call therefore still sees
			// the value being replaced.
			set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; }
		}

		public string EnClassName
		{
			get { return _EnClassName; }
			set { OnPropertyValueChange(_.EnClassName, _EnClassName, value); _EnClassName = value; }
		}

		/// <summary>父栏目ID，即 EnClassParentId</summary>
		public int? ParentID { get { return EnClassParentId; } }

		/// <summary>
		/// ParentID reads this property and has no setter, so a parent change has to be made here
		/// to reach OnPropertyValueChange. ParentID is absent from GetFields and is not a separate
		/// column.
		/// </summary>
		public int? EnClassParentId
		{
			get { return _EnClassParentId; }
			set { OnPropertyValueChange(_.EnClassParentId, _EnClassParentId, value); _EnClassParentId = value; }
		}

		public int? EnClassOrder
		{
			get { return _EnClassOrder; }
			set { OnPropertyValueChange(_.EnClassOrder, _EnClassOrder, value); _EnClassOrder = value; }
		}

		public int? EnClassChildCount
		{
			get { return _EnClassChildCount; }
			set { OnPropertyValueChange(_.EnClassChildCount, _EnClassChildCount, value); _EnClassChildCount = value; }
		}

		public int? EnClassLeaf
		{
			get { return _EnClassLeaf; }
			set { OnPropertyValueChange(_.EnClassLeaf, _EnClassLeaf, value); _EnClassLeaf = value; }
		}

		public string EnClassKey
		{
			get { return _EnClassKey; }
			set { OnPropertyValueChange(_.EnClassKey, _EnClassKey, value); _EnClassKey = value; }
		}

		public string EnClassDescp
		{
			get { return _EnClassDescp; }
			set { OnPropertyValueChange(_.EnClassDescp, _EnClassDescp, value); _EnClassDescp = value; }
		}

		public string EnClassTpath
		{
			get { return _EnClassTpath; }
			set { OnPropertyValueChange(_.EnClassTpath, _EnClassTpath, value); _EnClassTpath = value; }
		}

		public string EnClassPath
		{
			get { return _EnClassPath; }
			set { OnPropertyValueChange(_.EnClassPath, _EnClassPath, value); _EnClassPath = value; }
		}

		#endregion
		#region Common Methods

		protected override Table GetTable()
		{
			return new Table<EnNewClass>("EnNewClass");
		}

		protected override Field GetIdentityField()
		{
			return _.ID;
		}

		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[] { _.ID };
		}

		protected override Field[] GetFields()
		{
			return new Field[] {
				_.ID,
				_.EnClassName,
				_.EnClassParentId,
				_.EnClassOrder,
				_.EnClassChildCount,
				_.EnClassLeaf,
				_.EnClassKey,
				_.EnClassDescp,
				_.EnClassTpath,
				_.EnClassPath
			};
		}

		/// <summary>
		/// Matches GetFields position for position. Adding a column means inserting its descriptor
		/// and its field at the same index in both arrays and adding a read for it in SetValues.
		/// </summary>
		protected override object[] GetValues()
		{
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
				_EnClassPath
			};
		}

		/// <summary>
		/// A NULL in any column leaves the matching field untouched. For example, a row with NULL
		/// EnClassParentId loaded into a new object keeps ParentID null, and a NULL ID keeps _ID at
		/// 0.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.EnClassName))
				_EnClassName = reader.GetString(_.EnClassName);
			if (!reader.IsDBNull(_.EnClassParentId))
				_EnClassParentId = reader.GetInt32(_.EnClassParentId);
			if (!reader.IsDBNull(_.EnClassOrder))
				_EnClassOrder = reader.GetInt32(_.EnClassOrder);
			if (!reader.IsDBNull(_.EnClassChildCount))
				_EnClassChildCount = reader.GetInt32(_.EnClassChildCount);
			if (!reader.IsDBNull(_.EnClassLeaf))
				_EnClassLeaf = reader.GetInt32(_.EnClassLeaf);
			if (!reader.IsDBNull(_.EnClassKey))
				_EnClassKey = reader.GetString(_.EnClassKey);
			if (!reader.IsDBNull(_.EnClassDescp))
				_EnClassDescp = reader.GetString(_.EnClassDescp);
			if (!reader.IsDBNull(_.EnClassTpath))
				_EnClassTpath = reader.GetString(_.EnClassTpath);
			if (!reader.IsDBNull(_.EnClassPath))
				_EnClassPath = reader.GetString(_.EnClassPath);
		}

		#endregion

        #region Class  All Fields

        /// <summary>
        /// Column descriptors are static, so one set is shared by every instance, and the strings
        /// here must equal the table's column names.
        /// </summary>
        public class _
        {
            public _() { }

			public static AllField All = new AllField<EnNewClass>();
			
			public static Field ID = new Field<EnNewClass>("ID");
			public static Field EnClassName = new Field<EnNewClass>("EnClassName");
			public static Field EnClassParentId = new Field<EnNewClass>("EnClassParentId");
			public static Field EnClassOrder = new Field<EnNewClass>("EnClassOrder");
			public static Field EnClassChildCount = new Field<EnNewClass>("EnClassChildCount");
			public static Field EnClassLeaf = new Field<EnNewClass>("EnClassLeaf");
			public static Field EnClassKey = new Field<EnNewClass>("EnClassKey");
			public static Field EnClassDescp = new Field<EnNewClass>("EnClassDescp");
			public static Field EnClassTpath = new Field<EnNewClass>("EnClassTpath");
			public static Field EnClassPath = new Field<EnNewClass>("EnClassPath");
		}

        #endregion


		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// An EnNewClass or a subclass passes this check; null or any other type returns false
			// before the final comparison runs.
			if (!(typeof(EnNewClass).IsAssignableFrom(obj.GetType()))) return false;
			if (this == obj) return true;
			return false;
		}

	}
}
