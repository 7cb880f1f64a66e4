/*
 * Maps one row of the Admin table onto an object through the MySoft.Data Entity base class. The
 * nested _ class holds one static Field descriptor per column, and the setters, GetFields and
 * SetValues all go through those descriptors, so each column name is written down in one place.
 * Rows come in through SetValues, which copies each non-NULL column into its backing field. Rows
 * go out through GetFields and GetValues, two parallel lists kept in the same column order. ID is
 * both the identity field and the only primary key.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class Admin : Entity
	{
		#region Private Fields

		protected int _ID;
		protected string _UserName;
		protected string _PassWord;
		protected string _LastLoginIp;
		protected DateTime? _LastLoginTime;
		protected int? _IsLock;
		protected int? _RoleId;

		#endregion

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			// The setter hands the column descriptor, the old value and the new value to
			// OnPropertyValueChange before storing. The old value is therefore still in the field
			// when that call runs.
			set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; }
		}

		public string UserName
		{
			get { return _UserName; }
			set { OnPropertyValueChange(_.UserName, _UserName, value); _UserName = value; }
		}

		public string PassWord
		{
			get { return _PassWord; }
			set { OnPropertyValueChange(_.PassWord, _PassWord, value); _PassWord = value; }
		}

		public string LastLoginIp
		{
			get { return _LastLoginIp; }
			set { OnPropertyValueChange(_.LastLoginIp, _LastLoginIp, value); _LastLoginIp = value; }
		}

		public DateTime? LastLoginTime
		{
			get { return _LastLoginTime; }
			set { OnPropertyValueChange(_.LastLoginTime, _LastLoginTime, value); _LastLoginTime = value; }
		}

		public int? IsLock
		{
			get { return _IsLock; }
			set { OnPropertyValueChange(_.IsLock, _IsLock, value); _IsLock = value; }
		}

		public int? RoleId
		{
			get { return _RoleId; }
			set { OnPropertyValueChange(_.RoleId, _RoleId, value); _RoleId = value; }
		}

		#endregion
		#region Common Methods

		protected override Table GetTable()
		{
			return new Table<Admin>("Admin");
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
				_.UserName,
				_.PassWord,
				_.LastLoginIp,
				_.LastLoginTime,
				_.IsLock,
				_.RoleId
			};
		}

		/// <summary>
		/// Lists the values in the same order as GetFields, index for index. A new column has to go
		/// at the same position in both lists and also needs a read in SetValues.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[] {
				_ID,
				_UserName,
				_PassWord,
				_LastLoginIp,
				_LastLoginTime,
				_IsLock,
				_RoleId
			};
		}

		/// <summary>
		/// A NULL column is skipped and its field keeps its current value. On a fresh object, a
		/// NULL RoleId stays null, while a NULL ID leaves 0 because _ID is not nullable.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.UserName))
				_UserName = reader.GetString(_.UserName);
			if (!reader.IsDBNull(_.PassWord))
				_PassWord = reader.GetString(_.PassWord);
			if (!reader.IsDBNull(_.LastLoginIp))
				_LastLoginIp = reader.GetString(_.LastLoginIp);
			if (!reader.IsDBNull(_.LastLoginTime))
				_LastLoginTime = reader.GetDateTime(_.LastLoginTime);
			if (!reader.IsDBNull(_.IsLock))
				_IsLock = reader.GetInt32(_.IsLock);
			if (!reader.IsDBNull(_.RoleId))
				_RoleId = reader.GetInt32(_.RoleId);
		}

		#endregion

        #region Class  All Fields

        public class _
        {
            public _() { }

			public static AllField All = new AllField<Admin>();
			
			public static Field ID = new Field<Admin>("ID");
			public static Field UserName = new Field<Admin>("UserName");
			public static Field PassWord = new Field<Admin>("PassWord");
			public static Field LastLoginIp = new Field<Admin>("LastLoginIp");
			public static Field LastLoginTime = new Field<Admin>("LastLoginTime");
			public static Field IsLock = new Field<Admin>("IsLock");
			public static Field RoleId = new Field<Admin>("RoleId");
		}

        #endregion


		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// Accepts an Admin or any subclass of it; anything else returns false before the final
			// comparison.
			if (!(typeof(Admin).IsAssignableFrom(obj.GetType()))) return false;
			if (this == obj) return true;
			return false;
		}

	}
}
