/*
 * Maps one ProColor row to an entity: a product id, a colour name, three photo URL strings and a
 * default flag. Setters pass the old and new values to OnPropertyValueChange before storing.
 * SetValues copies non-NULL columns from a row reader directly into the fields. GetFields and
 * GetValues supply the base class with matching column and value lists. ID serves as both identity
 * field and primary key.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class ProColor : Entity
	{
		#region Model
		protected int _ID;
		protected int? _ProId;
		protected string _ColorName;
		protected string _ColorPhotoUrl;
		protected string _ColorProPhotoUrl;
		protected string _ColorProBPhotoUrl;
		/// <summary>
		/// A non-nullable bool, unlike the other non-key fields, so it reads false until set or
		/// loaded, and a NULL column value cannot be represented here.
		/// </summary>
		protected bool _IsDefault;

		public int ID
		{
			set
			{
				// Notifies with the current value first and assigns second, so the notification
				// gets the value being replaced.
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

		public string ColorName
		{
			set
			{
				this.OnPropertyValueChange(_.ColorName, this._ColorName, value);
				this._ColorName=value;
			}
			get{return _ColorName;}
		}

		public string ColorPhotoUrl
		{
			set
			{
				this.OnPropertyValueChange(_.ColorPhotoUrl, this._ColorPhotoUrl, value);
				this._ColorPhotoUrl=value;
			}
			get{return _ColorPhotoUrl;}
		}

		public string ColorProPhotoUrl
		{
			set
			{
				this.OnPropertyValueChange(_.ColorProPhotoUrl, this._ColorProPhotoUrl, value);
				this._ColorProPhotoUrl=value;
			}
			get{return _ColorProPhotoUrl;}
		}

		public string ColorProBPhotoUrl
		{
			set
			{
				this.OnPropertyValueChange(_.ColorProBPhotoUrl, this._ColorProBPhotoUrl, value);
				this._ColorProBPhotoUrl=value;
			}
			get{return _ColorProBPhotoUrl;}
		}

		public bool IsDefault
		{
			set
			{
				this.OnPropertyValueChange(_.IsDefault, this._IsDefault, value);
				this._IsDefault=value;
			}
			get{return _IsDefault;}
		}

		#endregion Model
        

		#region Method

		protected override MySoft.Data.Table GetTable()
		{
			return new MySoft.Data.Table<GALVATRA.Model.ProColor>("ProColor");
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

		/// <summary>
		/// Kept in the same order as GetValues so each column pairs with the value at the same
		/// index; IsDefault is last in both.
		/// </summary>
		protected override MySoft.Data.Field[] GetFields()
		{
			return new MySoft.Data.Field[] { 
				_.ID,
				_.ProId,
				_.ColorName,
				_.ColorPhotoUrl,
				_.ColorProPhotoUrl,
				_.ColorProBPhotoUrl,
				_.IsDefault
			};
		}

		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_ProId,
				_ColorName,
				_ColorPhotoUrl,
				_ColorProPhotoUrl,
				_ColorProBPhotoUrl,
				_IsDefault
			};
		}

		/// <summary>
		/// NULL columns are skipped and leave the field as it was: a NULL IsDefault leaves false on
		/// a new instance, and a NULL ProId leaves null.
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
			if (!reader.IsDBNull(_.ColorName))
			{
				this._ColorName = reader.GetString(_.ColorName);
			}
			if (!reader.IsDBNull(_.ColorPhotoUrl))
			{
				this._ColorPhotoUrl = reader.GetString(_.ColorPhotoUrl);
			}
			if (!reader.IsDBNull(_.ColorProPhotoUrl))
			{
				this._ColorProPhotoUrl = reader.GetString(_.ColorProPhotoUrl);
			}
			if (!reader.IsDBNull(_.ColorProBPhotoUrl))
			{
				this._ColorProBPhotoUrl = reader.GetString(_.ColorProBPhotoUrl);
			}
			if (!reader.IsDBNull(_.IsDefault))
			{
				// Read with GetBoolean to fill the bool field; every other non-key column here is
				// an int or a string.
				this._IsDefault = reader.GetBoolean(_.IsDefault);
			}
		}

		/// <summary>
		/// Static descriptors for each column plus All, shared by every ProColor instance.
		/// </summary>
		public class _
		{
			#region Static Fields

			public static MySoft.Data.AllField All = new MySoft.Data.AllField<ProColor>();

			public static MySoft.Data.Field ID = new MySoft.Data.Field<ProColor>("ID");

			public static MySoft.Data.Field ProId = new MySoft.Data.Field<ProColor>("ProId");

			public static MySoft.Data.Field ColorName = new MySoft.Data.Field<ProColor>("ColorName");

			public static MySoft.Data.Field ColorPhotoUrl = new MySoft.Data.Field<ProColor>("ColorPhotoUrl");

			public static MySoft.Data.Field ColorProPhotoUrl = new MySoft.Data.Field<ProColor>("ColorProPhotoUrl");

			public static MySoft.Data.Field ColorProBPhotoUrl = new MySoft.Data.Field<ProColor>("ColorProBPhotoUrl");

			public static MySoft.Data.Field IsDefault = new MySoft.Data.Field<ProColor>("IsDefault");
			#endregion
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns true only for reference identity, so ProColor objects loaded separately from one
		/// row are never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!typeof(ProColor).IsAssignableFrom(obj.GetType())) return false;
			if ((object)this == obj) return true;
			return false;
		}

		#endregion Method
	}
}
