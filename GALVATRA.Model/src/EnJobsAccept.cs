/*
 * Maps one row of the "EnJobsAccept" table onto a MySoft.Data Entity, holding each column in a
 * protected backing field. Each property setter first hands the field descriptor, the old value
 * and the new value to OnPropertyValueChange, and only then stores the value. The Table Build
 * overrides give the base class the table, the identity and key column, the column list and the
 * matching value list, and SetValues fills the fields from an IRowReader. The nested class _ holds
 * the static Field descriptors that every one of these members looks columns up by.
 */
using System;
using System.Linq.Expressions;
using System.Data;

using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// EnJobsAccept data entity.
    /// </summary>
    [Serializable]
	public class EnJobsAccept : Entity
	{
		#region Private Members

		/// <summary>
		/// Backing field for the ID column, which GetIdentityField and GetPrimaryKeyFields both
		/// name, so it is the identity column and the whole key; on a new instance it starts at 0.
		/// </summary>
		protected int _ID;
		
		/// <summary>
		/// Nullable, so a DBNull read in SetValues or an explicit null assignment leaves it null
		/// rather than 0.
		/// </summary>
		protected int? _Postid;
		
		protected string _UserName;
		
		protected string _Sex;
		
		/// <summary>
		/// The DateTime? fields (_Birthday, _Gradyear, _Add_date) are the only date columns and are
		/// read with GetDateTime in SetValues.
		/// </summary>
		protected DateTime? _Birthday;
		
		protected string _Marry;
		
		protected string _School;
		
		protected string _Studydegree;
		
		protected string _Specialty;
		
		protected DateTime? _Gradyear;
		
		protected string _Telephone;
		
		protected string _Email;
		
		protected string _Address;
		
		protected string _Ability;
		
		protected string _Resumes;
		
		protected string _State;
		
		/// <summary>
		/// Last backing field; the fields run in the same order as the entries of GetFields and
		/// GetValues.
		/// </summary>
		protected DateTime? _Add_date;

		#endregion
		
		#region Property Methods

		/// <summary>
		/// ID.
		/// </summary>
		public int ID
		{
			get { return _ID; }

			set
			{
				// The change is reported before the assignment, so the second argument is still
				// the old value; after the assignment both arguments would carry the new value.
				OnPropertyValueChange(_.ID, this._ID, value);

				this._ID = value;
			}
		}
        
		/// <summary>
		/// Postid.
		/// </summary>
		public int? Postid
		{
			get { return _Postid; }

			set
			{
				// For nullable columns the boxed old and new values may be null, for example null
				// to 5 when a Postid is first set.
				OnPropertyValueChange(_.Postid, this._Postid, value);

				this._Postid = value;
			}
		}
        
		/// <summary>
		/// UserName.
		/// </summary>
		public string UserName
		{
			get { return _UserName; }

			set
			{
				OnPropertyValueChange(_.UserName, this._UserName, value);

				this._UserName = value;
			}
		}
        
		/// <summary>
		/// Sex.
		/// </summary>
		public string Sex
		{
			get { return _Sex; }

			set
			{
				OnPropertyValueChange(_.Sex, this._Sex, value);

				this._Sex = value;
			}
		}
        
		/// <summary>
		/// Birthday.
		/// </summary>
		public DateTime? Birthday
		{
			get { return _Birthday; }

			set
			{
				OnPropertyValueChange(_.Birthday, this._Birthday, value);

				this._Birthday = value;
			}
		}
        
		/// <summary>
		/// Marry.
		/// </summary>
		public string Marry
		{
			get { return _Marry; }

			set
			{
				OnPropertyValueChange(_.Marry, this._Marry, value);

				this._Marry = value;
			}
		}
        
		/// <summary>
		/// School.
		/// </summary>
		public string School
		{
			get { return _School; }

			set
			{
				OnPropertyValueChange(_.School, this._School, value);

				this._School = value;
			}
		}
        
		/// <summary>
		/// Studydegree.
		/// </summary>
		public string Studydegree
		{
			get { return _Studydegree; }

			set
			{
				OnPropertyValueChange(_.Studydegree, this._Studydegree, value);

				this._Studydegree = value;
			}
		}
        
		/// <summary>
		/// Specialty.
		/// </summary>
		public string Specialty
		{
			get { return _Specialty; }

			set
			{
				OnPropertyValueChange(_.Specialty, this._Specialty, value);

				this._Specialty = value;
			}
		}
        
		/// <summary>
		/// Gradyear.
		/// </summary>
		public DateTime? Gradyear
		{
			get { return _Gradyear; }

			set
			{
				OnPropertyValueChange(_.Gradyear, this._Gradyear, value);

				this._Gradyear = value;
			}
		}
        
		/// <summary>
		/// Telephone.
		/// </summary>
		public string Telephone
		{
			get { return _Telephone; }

			set
			{
				OnPropertyValueChange(_.Telephone, this._Telephone, value);

				this._Telephone = value;
			}
		}
        
		/// <summary>
		/// Email.
		/// </summary>
		public string Email
		{
			get { return _Email; }

			set
			{
				OnPropertyValueChange(_.Email, this._Email, value);

				this._Email = value;
			}
		}
        
		/// <summary>
		/// Address.
		/// </summary>
		public string Address
		{
			get { return _Address; }

			set
			{
				OnPropertyValueChange(_.Address, this._Address, value);

				this._Address = value;
			}
		}
        
		/// <summary>
		/// Ability.
		/// </summary>
		public string Ability
		{
			get { return _Ability; }

			set
			{
				OnPropertyValueChange(_.Ability, this._Ability, value);

				this._Ability = value;
			}
		}
        
		/// <summary>
		/// Resumes.
		/// </summary>
		public string Resumes
		{
			get { return _Resumes; }

			set
			{
				OnPropertyValueChange(_.Resumes, this._Resumes, value);

				this._Resumes = value;
			}
		}
        
		/// <summary>
		/// State.
		/// </summary>
		public string State
		{
			get { return _State; }

			set
			{
				OnPropertyValueChange(_.State, this._State, value);

				this._State = value;
			}
		}
        
		/// <summary>
		/// Add_date.
		/// </summary>
		public DateTime? Add_date
		{
			get { return _Add_date; }

			set
			{
				OnPropertyValueChange(_.Add_date, this._Add_date, value);

				this._Add_date = value;
			}
		}

		#endregion

		#region Table Build Methods
		
		/// <summary>
		/// Get table.
		/// </summary>
		protected override Table GetTable()
		{
			// The string passed here is the table name used for this entity.
			return new Table<EnJobsAccept>("EnJobsAccept");
		}
		
		/// <summary>
		/// Get identity field.
		/// </summary>
        protected override Field GetIdentityField()
        {
			// Returns the same static descriptor that GetPrimaryKeyFields lists, so identity and
			// key are one column.
			return _.ID;
        }
        
        /// <summary>
        /// Get primary key fields.
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
			// A one-element array, because the key is the single ID column.
			return new Field[] 
            { 
				_.ID
            };
        }

        /// <summary>
        /// Get fields.
        /// </summary>
        protected override Field[] GetFields()
        {
			// This array and the one from GetValues are parallel by position, 17 entries each.
			// Adding a column means adding a _ descriptor, a backing field, a property, a
			// SetValues branch and an entry at the same index in both arrays.
			return new Field[] 
            { 
				_.ID,
				_.Postid,
				_.UserName,
				_.Sex,
				_.Birthday,
				_.Marry,
				_.School,
				_.Studydegree,
				_.Specialty,
				_.Gradyear,
				_.Telephone,
				_.Email,
				_.Address,
				_.Ability,
				_.Resumes,
				_.State,
				_.Add_date
            };
        }

        /// <summary>
        /// Get values.
        /// </summary>
        protected override object[] GetValues()
        {
			// Reads the backing fields directly, not the properties, so nothing is reported to
			// OnPropertyValueChange; index 0 holds _ID and index 16 holds _Add_date, matching
			// GetFields.
			return new object[] 
            { 
				_ID,
				_Postid,
				_UserName,
				_Sex,
				_Birthday,
				_Marry,
				_School,
				_Studydegree,
				_Specialty,
				_Gradyear,
				_Telephone,
				_Email,
				_Address,
				_Ability,
				_Resumes,
				_State,
				_Add_date
            };
        }

        /// <summary>
        /// Set values.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
			// Each column is guarded by IsDBNull, so a NULL column leaves its field unchanged.
			// That is null for the nullable and string fields, and 0 for _ID on a fresh instance.
			// Fields are assigned directly, so loading a row does not go through the property
			// setters.
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);

			// _Postid is int? but is filled through GetInt32; the implicit conversion to int?
			// covers the non-null case, and the guard covers NULL.
			if (!reader.IsDBNull(_.Postid))
				_Postid = reader.GetInt32(_.Postid);

			if (!reader.IsDBNull(_.UserName))
				_UserName = reader.GetString(_.UserName);

			if (!reader.IsDBNull(_.Sex))
				_Sex = reader.GetString(_.Sex);

			if (!reader.IsDBNull(_.Birthday))
				_Birthday = reader.GetDateTime(_.Birthday);

			if (!reader.IsDBNull(_.Marry))
				_Marry = reader.GetString(_.Marry);

			if (!reader.IsDBNull(_.School))
				_School = reader.GetString(_.School);

			if (!reader.IsDBNull(_.Studydegree))
				_Studydegree = reader.GetString(_.Studydegree);

			if (!reader.IsDBNull(_.Specialty))
				_Specialty = reader.GetString(_.Specialty);

			if (!reader.IsDBNull(_.Gradyear))
				_Gradyear = reader.GetDateTime(_.Gradyear);

			if (!reader.IsDBNull(_.Telephone))
				_Telephone = reader.GetString(_.Telephone);

			if (!reader.IsDBNull(_.Email))
				_Email = reader.GetString(_.Email);

			if (!reader.IsDBNull(_.Address))
				_Address = reader.GetString(_.Address);

			if (!reader.IsDBNull(_.Ability))
				_Ability = reader.GetString(_.Ability);

			if (!reader.IsDBNull(_.Resumes))
				_Resumes = reader.GetString(_.Resumes);

			if (!reader.IsDBNull(_.State))
				_State = reader.GetString(_.State);

			// Last guarded read; any column added to GetFields needs its own branch here or it
			// stays at its default after loading.
			if (!reader.IsDBNull(_.Add_date))
				_Add_date = reader.GetDateTime(_.Add_date);

        }
		#endregion
		
		#region Object Override Methods

		public override int GetHashCode()
		{
			// Hash code comes from the base implementation, not from any column value.
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// A null argument is never equal.
			if (obj == null)
				return false;

			// Objects whose type is not EnJobsAccept or a subclass of it are rejected before the
			// reference check.
			if (!typeof(EnJobsAccept).IsAssignableFrom(obj.GetType()))
				return false;

			// Only the very same instance is equal. Two separate instances loaded from the same
			// row, with the same ID, compare unequal because the method falls through to false.
			if (object.ReferenceEquals(this, obj))
				return true;

			return false;
		}
		#endregion

        #region by lambda property

        /// <summary>
        /// Field property for EnJobsAccept
        /// </summary>
        public class _
        {
	        /// <summary>
	        /// Descriptor standing for all columns of this entity.
	        /// </summary>
	        public static AllField All = new AllField<EnJobsAccept>();

	        /// <summary>
	        /// One static descriptor per column, built from the column name string and shared by
	        /// all instances. Setters, the Table Build overrides and SetValues all refer to these
	        /// objects.
	        /// </summary>
	        public static Field ID = new Field<EnJobsAccept>("ID");
	        public static Field Postid = new Field<EnJobsAccept>("Postid");
	        public static Field UserName = new Field<EnJobsAccept>("UserName");
	        public static Field Sex = new Field<EnJobsAccept>("Sex");
	        public static Field Birthday = new Field<EnJobsAccept>("Birthday");
	        public static Field Marry = new Field<EnJobsAccept>("Marry");
	        public static Field School = new Field<EnJobsAccept>("School");
	        public static Field Studydegree = new Field<EnJobsAccept>("Studydegree");
	        public static Field Specialty = new Field<EnJobsAccept>("Specialty");
	        public static Field Gradyear = new Field<EnJobsAccept>("Gradyear");
	        public static Field Telephone = new Field<EnJobsAccept>("Telephone");
	        public static Field Email = new Field<EnJobsAccept>("Email");
	        public static Field Address = new Field<EnJobsAccept>("Address");
	        public static Field Ability = new Field<EnJobsAccept>("Ability");
	        public static Field Resumes = new Field<EnJobsAccept>("Resumes");
	        public static Field State = new Field<EnJobsAccept>("State");
	        public static Field Add_date = new Field<EnJobsAccept>("Add_date");
        }
        #endregion
    }
}
