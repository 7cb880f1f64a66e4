/*
 * Maps one RolesPrice row to an entity holding a decimal Price for a ProId, RoleId and Language
 * combination. Setters pass old and new values to OnPropertyValueChange, then assign. SetValues
 * copies non-NULL columns from a row reader without raising notifications. The overrides give the
 * base class the table name, the aligned column and value lists, and ID as identity field and
 * primary key.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class RolesPrice : Entity
	{
		#region Model
		protected int _ID;
		protected int? _ProId;
		protected int? _RoleId;
		/// <summary>
		/// Nullable decimal, so a row with NULL Price leaves this null instead of 0.
		/// </summary>
		protected decimal? _Price;
		protected int? _Language;

		public int ID
		{
			set
			{
				this.OnPropertyValueChange(_.ID, this._ID, value);
				this._ID=value;
			}
			get{return _ID;}
		}

		public int? ProId
		{
			set
			{
				this.OnPropertyValueChange(_.ProId, this._ProId, value);
				this._ProId=value;
			}
			get{return _ProId;}
		}

		public int? RoleId
		{
			set
			{
				this.OnPropertyValueChange(_.RoleId, this._RoleId, value);
				this._RoleId=value;
			}
			get{return _RoleId;}
		}

		public decimal? Price
		{
			set
			{
				this.OnPropertyValueChange(_.Price, this._Price, value);
				this._Price=value;
			}
			get{return _Price;}
		}

		public int? Language
		{
			set
			{
				this.OnPropertyValueChange(_.Language, this._Language, value);
				this._Language=value;
			}
			get{return _Language;}
		}

		#endregion Model
        

		#region Method

		protected override MySoft.Data.Table GetTable()
		{
			return new MySoft.Data.Table<GALVATRA.Model.RolesPrice>("RolesPrice");
		}

		protected override MySoft.Data.Field GetIdentityField()
		{
			return _.ID;
		}

		protected override MySoft.Data.Field[] GetPrimaryKeyFields()
		{
			return new MySoft.Data.Field[] { 
				_.ID
			};
		}

		protected override MySoft.Data.Field[] GetFields()
		{
			return new MySoft.Data.Field[] { 
				_.ID,
				_.ProId,
				_.RoleId,
				_.Price,
				_.Language
			};
		}

		/// <summary>
		/// Values appear in the same order as the columns in GetFields; inserting a column in only
		/// one of the two would pair values with the wrong columns.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_ProId,
				_RoleId,
				_Price,
				_Language
			};
		}

		/// <summary>
		/// Example: a row with ProId 5, RoleId NULL and Price 12.50 leaves _RoleId at its prior
		/// value (null on a new instance) and sets _Price to 12.50.
		/// </summary>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.ProId))
			{
				this._ProId = reader.GetInt32(_.ProId);
			}
			if (!reader.IsDBNull(_.RoleId))
			{
				this._RoleId = reader.GetInt32(_.RoleId);
			}
			if (!reader.IsDBNull(_.Price))
			{
				this._Price = reader.GetDecimal(_.Price);
			}
			if (!reader.IsDBNull(_.Language))
			{
				this._Language = reader.GetInt32(_.Language);
			}
		}

		public class _
		{
			#region Static Fields

			public static MySoft.Data.AllField All = new MySoft.Data.AllField<RolesPrice>();

			public static MySoft.Data.Field ID = new MySoft.Data.Field<RolesPrice>("ID");

			public static MySoft.Data.Field ProId = new MySoft.Data.Field<RolesPrice>("ProId");

			public static MySoft.Data.Field RoleId = new MySoft.Data.Field<RolesPrice>("RoleId");

			public static MySoft.Data.Field Price = new MySoft.Data.Field<RolesPrice>("Price");

			public static MySoft.Data.Field Language = new MySoft.Data.Field<RolesPrice>("Language");
			#endregion
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// True only when obj is this exact instance; equal IDs alone do not make two RolesPrice
		/// objects equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!typeof(RolesPrice).IsAssignableFrom(obj.GetType())) return false;
			if ((object)this == obj) return true;
			return false;
		}

		#endregion Method
	}
}
