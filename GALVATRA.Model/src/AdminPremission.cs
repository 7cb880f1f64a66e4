/*
 * Maps one row of the AdminPremission table onto an Entity from MySoft.Data. The row has an
 * integer ID, a string PageCode, and the nullable integers PValue and RoleID. Each setter reports
 * the change to the base class before storing it. The nested class _ supplies the column
 * descriptors, and the overridden hooks tell the base class the table name, the key, and how to
 * read and write the four columns.
 */
using System;
using System.Data;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	// AdminPremission
    [Serializable]
	public class AdminPremission : Entity
	{
		#region Private Members
		/// <summary>
		/// ID is the only non-nullable backing field, so it reads 0 until set or loaded; PageCode,
		/// PValue and RoleID start as null.
		/// </summary>
		protected Int32 _ID;
		protected String _PageCode;
		protected Int32? _PValue;
		protected Int32? _RoleID;
		#endregion
		
		#region Public Properties

		/// <summary>
		/// ID
		/// </summary>
		public Int32 ID
		{
			get { return _ID; }
			set
			{
				// The old value is taken from _ID before the assignment below runs, so swapping
				// these two lines would report the new value as both old and new.
				OnPropertyValueChange(_.ID ,_ID, value);
				this._ID = value;
			}
		}
		
		
		/// <summary>
		/// PageCode
		/// </summary>
		public String PageCode
		{
			get { return _PageCode; }
			set
			{
				OnPropertyValueChange(_.PageCode ,_PageCode, value);
				this._PageCode = value;
			}
		}
		
		
		/// <summary>
		/// PValue
		/// </summary>
		public Int32? PValue
		{
			get { return _PValue; }
			set
			{
				OnPropertyValueChange(_.PValue ,_PValue, value);
				this._PValue = value;
			}
		}
		
		
		/// <summary>
		/// RoleID
		/// </summary>
		public Int32? RoleID
		{
			get { return _RoleID; }
			set
			{
				OnPropertyValueChange(_.RoleID ,_RoleID, value);
				this._RoleID = value;
			}
		}
		
		
		#endregion
		
		#region Public Fields
		/// <summary>
		/// Static column descriptors are shared by every AdminPremission; the setters, SetValues
		/// and the field lists all name columns through them.
		/// </summary>
		public class _
		{
			public static AllField All = new AllField<AdminPremission>();
			
			/// <summary>
			/// ID
			/// </summary>
			public static Field ID = new Field<AdminPremission>("ID");
			
			/// <summary>
			/// PageCode
			/// </summary>
			public static Field PageCode = new Field<AdminPremission>("PageCode");
			
			/// <summary>
			/// PValue
			/// </summary>
			public static Field PValue = new Field<AdminPremission>("PValue");
			
			/// <summary>
			/// RoleID
			/// </summary>
			public static Field RoleID = new Field<AdminPremission>("RoleID");
			
		}
		#endregion
		
		#region Private Functions
		
        protected override Table GetTable()
        {
            return new Table<AdminPremission>("AdminPremission");
        }
        
        protected override Field GetIdentityField()
        {
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            return new Field[] { 
                _.ID };
        }

        /// <summary>
        /// Keep this order in step with GetValues, position by position: ID, PageCode, PValue,
        /// RoleID.
        /// </summary>
        protected override Field[] GetFields()
        {
            return new Field[]{
                _.ID,
                _.PageCode,
                _.PValue,
                _.RoleID};
        }

        protected override object[] GetValues()
        {
            return new object[] { 
                _ID,
                _PageCode,
                _PValue,
                _RoleID};
        }
        
        /// <summary>
        /// A NULL column is skipped, so its field keeps what it already held: 0 or null on a fresh
        /// instance, or the previous value on a reused one.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
            if(!reader.IsDBNull(_.ID))
                _ID = reader.GetInt32(_.ID);
            if(!reader.IsDBNull(_.PageCode))
                _PageCode = reader.GetString(_.PageCode);
            if(!reader.IsDBNull(_.PValue))
                _PValue = reader.GetInt32(_.PValue);
            if(!reader.IsDBNull(_.RoleID))
                _RoleID = reader.GetInt32(_.RoleID);
            
        }
        #endregion
        #region Override Methods
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Returns true only when obj is this very instance; another AdminPremission with the same
        /// ID, null, or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (!typeof(AdminPremission).IsAssignableFrom(obj.GetType()))
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            return false;
        }
        #endregion
    }
}
