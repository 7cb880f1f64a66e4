/*
 * Maps one row of the EnJobs table onto an object with eight column-backed properties by
 * overriding the hooks of the Entity base class. The nested _ class holds one static Field per
 * column. The setters, GetFields and SetValues all use those same descriptors, so each column is
 * identified by a single object throughout. Property setters hand the field, the old value and the
 * new value to the inherited OnPropertyValueChange and then store the value, while SetValues
 * writes the backing fields straight from a row. GetFields and GetValues return parallel arrays in
 * one fixed column order, and ID is both the identity field and the sole primary key.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// GALVATRA.Model
    /// </summary>
    [Serializable]
	public class EnJobs : Entity
	{
        #region Protected members

		/// <summary>
		/// The backing fields hold the current values: the nullable and string fields start as
		/// null, and _ID is a plain int that starts at 0 on a new instance.
		/// </summary>
		protected int _ID;
		protected string _JobPosition;
		protected int? _JobNumber;
		protected DateTime? _AddDate;
		protected string _JobContent;
		protected string _JobSalary;
		protected string _JobAddress;
		protected int? _JobExpirationDate;

        #endregion

        #region Public members

        #region _
        /// <summary>
        /// Each Field is created once when _ is first used, and that same instance is passed to the
        /// setters, GetFields and SetValues; the string given to each constructor is the same text
        /// as the property it serves.
        /// </summary>
        public class _
        {
            // Static : All return field
            public static AllField All = new AllField<EnJobs>();
            // Static : Normal return field

		    public static Field  ID= new Field<EnJobs>("ID");

		    public static Field  JobPosition= new Field<EnJobs>("JobPosition");

		    public static Field  JobNumber= new Field<EnJobs>("JobNumber");

		    public static Field  AddDate= new Field<EnJobs>("AddDate");

		    public static Field  JobContent= new Field<EnJobs>("JobContent");

		    public static Field  JobSalary= new Field<EnJobs>("JobSalary");

		    public static Field  JobAddress= new Field<EnJobs>("JobAddress");

		    /// <summary>
		    /// 截止日期
		    /// </summary>
		    public static Field  JobExpirationDate= new Field<EnJobs>("JobExpirationDate");
        }
        #endregion
        #region Model

        public int ID
        {
            set
            {
                // The call comes before the assignment, so _ID still holds the previous value when
                // it is made; no equality test guards it, so assigning the current value again
                // still makes the call.
                OnPropertyValueChange(_.ID, _ID, value);
                this._ID = value;
            }
            get
            {
                return _ID;
            }
        }

        public string JobPosition
        {
            set
            {
                OnPropertyValueChange(_.JobPosition, _JobPosition, value);
                this._JobPosition = value;
            }
            get
            {
                return _JobPosition;
            }
        }

        public int? JobNumber
        {
            set
            {
                OnPropertyValueChange(_.JobNumber, _JobNumber, value);
                this._JobNumber = value;
            }
            get
            {
                return _JobNumber;
            }
        }

        public DateTime? AddDate
        {
            set
            {
                OnPropertyValueChange(_.AddDate, _AddDate, value);
                this._AddDate = value;
            }
            get
            {
                return _AddDate;
            }
        }

        public string JobContent
        {
            set
            {
                OnPropertyValueChange(_.JobContent, _JobContent, value);
                this._JobContent = value;
            }
            get
            {
                return _JobContent;
            }
        }

        public string JobSalary
        {
            set
            {
                OnPropertyValueChange(_.JobSalary, _JobSalary, value);
                this._JobSalary = value;
            }
            get
            {
                return _JobSalary;
            }
        }

        public string JobAddress
        {
            set
            {
                OnPropertyValueChange(_.JobAddress, _JobAddress, value);
                this._JobAddress = value;
            }
            get
            {
                return _JobAddress;
            }
        }

		/// <summary>
		/// 截止日期
		/// </summary>
        public int? JobExpirationDate
        {
            set
            {
                OnPropertyValueChange(_.JobExpirationDate, _JobExpirationDate, value);
                this._JobExpirationDate = value;
            }
            get
            {
                return _JobExpirationDate;
            }
        }

        #endregion
        #endregion

        #region Private methods

        protected override Table GetTable()
        {
            // The table name is a string literal apart from the class name, so renaming the class
            // leaves the table name unchanged.
            return new Table<EnJobs>("EnJobs");
        }

        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            // ID is both the identity and the only key field, so this array has exactly one
            // element.
            return new Field[] {
				_.ID
            };
        }

        protected override Field[] GetFields()
        {
            // This order fixes the order of GetValues: index i in both arrays refers to the same
            // column, so a new column has to go in at the same position in each.
            return new Field[] {
				_.ID,
				_.JobPosition,
				_.JobNumber,
				_.AddDate,
				_.JobContent,
				_.JobSalary,
				_.JobAddress,
				_.JobExpirationDate
            };
        }

        protected override object[] GetValues()
        {
            return new object[] {
				this._ID,
				this._JobPosition,
				this._JobNumber,
				this._AddDate,
				this._JobContent,
				this._JobSalary,
				this._JobAddress,
				this._JobExpirationDate
            };
        }

        protected override void SetValues(IRowReader reader)
        {
            // A NULL column skips the assignment and leaves the field as it was; on a fresh
            // instance, a NULL JobNumber leaves _JobNumber null and a NULL ID leaves _ID at 0.
            // Fields are set directly here, so OnPropertyValueChange is not called while loading.
            if (!reader.IsDBNull(_.ID)) 
			{
				_ID = reader.GetInt32(_.ID);
			}
            if (!reader.IsDBNull(_.JobPosition)) 
			{
				_JobPosition = reader.GetString(_.JobPosition);
			}
            if (!reader.IsDBNull(_.JobNumber)) 
			{
				_JobNumber = reader.GetInt32(_.JobNumber);
			}
            if (!reader.IsDBNull(_.AddDate)) 
			{
				_AddDate = reader.GetDateTime(_.AddDate);
			}
            if (!reader.IsDBNull(_.JobContent)) 
			{
				_JobContent = reader.GetString(_.JobContent);
			}
            if (!reader.IsDBNull(_.JobSalary)) 
			{
				_JobSalary = reader.GetString(_.JobSalary);
			}
            if (!reader.IsDBNull(_.JobAddress)) 
			{
				_JobAddress = reader.GetString(_.JobAddress);
			}
            if (!reader.IsDBNull(_.JobExpirationDate)) 
			{
				// JobExpirationDate is read with GetInt32 to match its int? type, not with
				// GetDateTime.
				_JobExpirationDate = reader.GetInt32(_.JobExpirationDate);
			}
        }

        /// <summary>
        /// Get the hash code
        /// </summary>
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality comes down to reference identity: null or a non-EnJobs object gives false,
            // the same instance gives true, and any other EnJobs gives false, even one with the
            // same ID.
            if (obj == null) return false;
            if (!typeof(EnJobs).IsAssignableFrom(obj.GetType())) return false;
            if (object.ReferenceEquals(this, obj)) return true;

            return false;
        }


        #endregion
    }
}
