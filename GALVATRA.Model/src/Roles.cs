/*
 * Maps one row of the Roles table onto an object through the MySoft.Data Entity base class. Its
 * four columns are named once as static Field descriptors in the nested _ class. Those descriptors
 * are reused by the setters, by GetFields and GetValues for writes, and by SetValues for reads. ID
 * is the identity field and the only primary key.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class Roles : Entity
	{
		#region Private Fields

		protected int _ID;
		protected string _RoleName;
		protected string _Description;
		protected int? _IsDef;

		#endregion

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			// Each setter reports the column, the old value and the new value to
			// OnPropertyValueChange before it assigns.
			set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; }
		}

		public string RoleName
		{
			get { return _RoleName; }
			set { OnPropertyValueChange(_.RoleName, _RoleName, value); _RoleName = value; }
		}

		public string Description
		{
			get { return _Description; }
			set { OnPropertyValueChange(_.Description, _Description, value); _Description = value; }
		}

		public int? IsDef
		{
			get { return _IsDef; }
			set { OnPropertyValueChange(_.IsDef, _IsDef, value); _IsDef = value; }
		}

		#endregion
		#region Common Methods

		protected override Table GetTable()
		{
			return new Table<Roles>("Roles");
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
				_.RoleName,
				_.Description,
				_.IsDef
			};
		}

		protected override object[] GetValues()
		{
			return new object[] {
				_ID,
				_RoleName,
				_Description,
				_IsDef
			};
		}

		/// <summary>
		/// NULL columns are skipped, so a fresh object keeps a null IsDef and an _ID of 0 for a
		/// NULL ID.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.RoleName))
				_RoleName = reader.GetString(_.RoleName);
			if (!reader.IsDBNull(_.Description))
				_Description = reader.GetString(_.Description);
			if (!reader.IsDBNull(_.IsDef))
				_IsDef = reader.GetInt32(_.IsDef);
		}

		#endregion

        #region Class  All Fields

        public class _
        {
            public _() { }

			public static AllField All = new AllField<Roles>();
			
			public static Field ID = new Field<Roles>("ID");
			public static Field RoleName = new Field<Roles>("RoleName");
			public static Field Description = new Field<Roles>("Description");
			public static Field IsDef = new Field<Roles>("IsDef");
		}

        #endregion


		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// Only Roles or a subclass gets past here; null and other types return false.
			if (!(typeof(Roles).IsAssignableFrom(obj.GetType()))) return false;
			if (this == obj) return true;
			return false;
		}

	}
}
