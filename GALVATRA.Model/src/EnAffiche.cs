/*
 * Maps rows of the EnAffiche table onto an object with five columns, in the same pattern as the
 * other entities. Protected fields sit behind setters that report the old and new value to
 * OnPropertyValueChange before storing, and static Field descriptors live in the nested class _.
 * GetFields and GetValues return parallel arrays, and SetValues loads from a row reader, skipping
 * database nulls. ID is the identity and sole primary-key column, and Equals is true only for the
 * same instance.
 */
namespace GALVATRA.Model
{
	using System;
	using MySoft.Data;

	[Serializable]
	public class EnAffiche : Entity
	{
		#region Messages

		protected int _ID;
		public int ID
		{
			get { return _ID; }
			set
			{
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}

		protected string _EnTitle;
		public string EnTitle
		{
			get { return _EnTitle; }
			set
			{
				OnPropertyValueChange(_.EnTitle, _EnTitle, value);
				_EnTitle = value;
			}
		}

		protected string _EnContent;
		public string EnContent
		{
			get { return _EnContent; }
			set
			{
				OnPropertyValueChange(_.EnContent, _EnContent, value);
				_EnContent = value;
			}
		}

		/// <summary>
		/// AddDate is the only nullable value column here; ID is a plain int starting at 0, and the
		/// three string columns start null.
		/// </summary>
		protected DateTime? _AddDate;
		public DateTime? AddDate
		{
			get { return _AddDate; }
			set
			{
				OnPropertyValueChange(_.AddDate, _AddDate, value);
				_AddDate = value;
			}
		}

		protected string _EnAboutUs;
		public string EnAboutUs
		{
			get { return _EnAboutUs; }
			set
			{
				OnPropertyValueChange(_.EnAboutUs, _EnAboutUs, value);
				_EnAboutUs = value;
			}
		}

		#endregion
		
		#region Methods

		protected override Table GetTable()
		{
			return new Table<EnAffiche>("EnAffiche");
		}
		
		protected override Field GetIdentityField()
		{
			return _.ID;
		}
		
		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[]{
				_.ID
				};
		}

		protected override Field[] GetFields()
		{
			return new Field[]{
				_.ID,
				_.EnTitle,
				_.EnContent,
				_.AddDate,
				_.EnAboutUs
				};
		}

		/// <summary>
		/// The order must match GetFields entry by entry: ID, EnTitle, EnContent, AddDate,
		/// EnAboutUs.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[]{
				_ID,
				_EnTitle,
				_EnContent,
				_AddDate,
				_EnAboutUs
				};
		}

		/// <summary>
		/// A database-null column leaves its field unchanged, so a row with a NULL AddDate yields
		/// an entity whose AddDate stays null.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.EnTitle))
			{
				_EnTitle = reader.GetString(_.EnTitle);
			}
			if (!reader.IsDBNull(_.EnContent))
			{
				_EnContent = reader.GetString(_.EnContent);
			}
			if (!reader.IsDBNull(_.AddDate))
			{
				_AddDate = reader.GetDateTime(_.AddDate);
			}
			if (!reader.IsDBNull(_.EnAboutUs))
			{
				_EnAboutUs = reader.GetString(_.EnAboutUs);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (!typeof(EnAffiche).IsAssignableFrom(obj.GetType()))
			{
				return false;
			}

			if ((object)this == obj)
			{
				return true;
			}

			return false;
		}
		
		#endregion
		
		#region Fields
		public class _
		{
			public static AllField All = new AllField<EnAffiche>();
			public static Field ID = new Field<EnAffiche>("ID");
			public static Field EnTitle = new Field<EnAffiche>("EnTitle");
			public static Field EnContent = new Field<EnAffiche>("EnContent");
			public static Field AddDate = new Field<EnAffiche>("AddDate");
			public static Field EnAboutUs = new Field<EnAffiche>("EnAboutUs");
		}
		#endregion
	}
}
