/*
 * Maps rows of the Vote table onto an object with four columns: ID, Question, Count and ClassId.
 * Setters report the old and new values to OnPropertyValueChange before storing, and the nested
 * class _ holds the Field descriptors. GetFields and GetValues return matching arrays, and
 * SetValues loads the non-null columns from a row reader. Equals holds only for the same instance.
 */
namespace GALVATRA.Model
{
	using System;
	using MySoft.Data;

	[Serializable]
	public class Vote : Entity
	{
		#region Messages

		protected int _ID;
		/// <summary>
		/// ID
		/// </summary>
		public int ID
		{
			get { return _ID; }
			set
			{
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}

		protected string _Question;
		public string Question
		{
			get { return _Question; }
			set
			{
				OnPropertyValueChange(_.Question, _Question, value);
				_Question = value;
			}
		}

		/// <summary>
		/// Count and ClassId are int?, so a database null leaves them null rather than 0; only ID
		/// is a plain int.
		/// </summary>
		protected int? _Count;
		public int? Count
		{
			get { return _Count; }
			set
			{
				OnPropertyValueChange(_.Count, _Count, value);
				_Count = value;
			}
		}

		protected int? _ClassId;
		public int? ClassId
		{
			get { return _ClassId; }
			set
			{
				OnPropertyValueChange(_.ClassId, _ClassId, value);
				_ClassId = value;
			}
		}

		#endregion
		
		#region Methods

		protected override Table GetTable()
		{
			return new Table<Vote>("Vote");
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
				_.Question,
				_.Count,
				_.ClassId
				};
		}

		/// <summary>
		/// Order must match GetFields exactly: ID, Question, Count, ClassId.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[]{
				_ID,
				_Question,
				_Count,
				_ClassId
				};
		}

		/// <summary>
		/// Count and ClassId are read with GetInt32 only when present. A row with a NULL Count
		/// leaves _Count at its prior value, which is null on a fresh instance.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.Question))
			{
				_Question = reader.GetString(_.Question);
			}
			if (!reader.IsDBNull(_.Count))
			{
				_Count = reader.GetInt32(_.Count);
			}
			if (!reader.IsDBNull(_.ClassId))
			{
				_ClassId = reader.GetInt32(_.ClassId);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// The same reference is the only true case, so two Vote objects with equal ID compare
		/// false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (!typeof(Vote).IsAssignableFrom(obj.GetType()))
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
			public static AllField All = new AllField<Vote>();
			public static Field ID = new Field<Vote>("ID");
			public static Field Question = new Field<Vote>("Question");
			public static Field Count = new Field<Vote>("Count");
			public static Field ClassId = new Field<Vote>("ClassId");
		}
		#endregion
	}
}
