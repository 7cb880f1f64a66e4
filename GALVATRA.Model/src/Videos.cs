/*
 * Represents a row of the "Videos" table as a MySoft.Data Entity, storing every column in a
 * protected field behind a property. Writing a property reports the field, the previous value and
 * the new value to OnPropertyValueChange before the field is overwritten. The overrides for table,
 * identity, key, fields and values describe the row to the base class, and SetValues loads it from
 * an IRowReader while skipping NULL columns. Column descriptors live as statics in the nested
 * class _. VideoColumns derives from _ with an empty body, so the same static descriptors are also
 * reachable under that name.
 */
using System;
using System.Linq.Expressions;
using System.Data;

using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// Videos data entity.
    /// </summary>
    [Serializable]
	public class Videos : Entity
	{
		#region Private Members

		/// <summary>
		/// Identity and sole primary-key column; 0 until a value is set or read from a row.
		/// </summary>
		protected int _ID;
		
		protected string _VTemplate;
		
		protected string _VName;
		
		/// <summary>
		/// Nullable integer column; it stays null when the row holds NULL, because SetValues skips
		/// that column.
		/// </summary>
		protected int? _VClassID;
		
		protected string _PhotoUrl;
		
		protected string _PhotoSmallUrl;
		
		protected string _Filesize;
		
		protected string _VideoPlayUrl;
		
		protected DateTime? _AddDate;
		
		protected string _VKey;
		
		protected string _VDescp;
		
		protected string _VContent;
		
		/// <summary>
		/// Hits is stored as int? and read with GetInt32 in SetValues; a NULL in the row leaves it
		/// null, not 0.
		/// </summary>
		protected int? _Hits;
		
		protected string _VClasspath;
		
		protected string _VotherPlayUrl;
		
		protected string _PlayTime;
		
		/// <summary>
		/// Last of the 17 backing fields, whose order matches the entries in GetFields and
		/// GetValues.
		/// </summary>
		protected int? _IsIndex;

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
				// Reporting happens first so that this._ID still holds the previous value when
				// passed; the assignment follows.
				OnPropertyValueChange(_.ID, this._ID, value);

				this._ID = value;
			}
		}
        
		/// <summary>
		/// VTemplate.
		/// </summary>
		public string VTemplate
		{
			get { return _VTemplate; }

			set
			{
				OnPropertyValueChange(_.VTemplate, this._VTemplate, value);

				this._VTemplate = value;
			}
		}
        
		/// <summary>
		/// VName.
		/// </summary>
		public string VName
		{
			get { return _VName; }

			set
			{
				OnPropertyValueChange(_.VName, this._VName, value);

				this._VName = value;
			}
		}
        
		/// <summary>
		/// VClassID.
		/// </summary>
		public int? VClassID
		{
			get { return _VClassID; }

			set
			{
				// For a nullable column the reported values may be null on either side, for
				// example null to 3 when a class ID is first assigned.
				OnPropertyValueChange(_.VClassID, this._VClassID, value);

				this._VClassID = value;
			}
		}
        
		/// <summary>
		/// PhotoUrl.
		/// </summary>
		public string PhotoUrl
		{
			get { return _PhotoUrl; }

			set
			{
				OnPropertyValueChange(_.PhotoUrl, this._PhotoUrl, value);

				this._PhotoUrl = value;
			}
		}
        
		/// <summary>
		/// PhotoSmallUrl.
		/// </summary>
		public string PhotoSmallUrl
		{
			get { return _PhotoSmallUrl; }

			set
			{
				OnPropertyValueChange(_.PhotoSmallUrl, this._PhotoSmallUrl, value);

				this._PhotoSmallUrl = value;
			}
		}
        
		/// <summary>
		/// Filesize.
		/// </summary>
		public string Filesize
		{
			get { return _Filesize; }

			set
			{
				OnPropertyValueChange(_.Filesize, this._Filesize, value);

				this._Filesize = value;
			}
		}
        
		/// <summary>
		/// VideoPlayUrl.
		/// </summary>
		public string VideoPlayUrl
		{
			get { return _VideoPlayUrl; }

			set
			{
				OnPropertyValueChange(_.VideoPlayUrl, this._VideoPlayUrl, value);

				this._VideoPlayUrl = value;
			}
		}
        
		/// <summary>
		/// AddDate.
		/// </summary>
		public DateTime? AddDate
		{
			get { return _AddDate; }

			set
			{
				OnPropertyValueChange(_.AddDate, this._AddDate, value);

				this._AddDate = value;
			}
		}
        
		/// <summary>
		/// VKey.
		/// </summary>
		public string VKey
		{
			get { return _VKey; }

			set
			{
				OnPropertyValueChange(_.VKey, this._VKey, value);

				this._VKey = value;
			}
		}
        
		/// <summary>
		/// VDescp.
		/// </summary>
		public string VDescp
		{
			get { return _VDescp; }

			set
			{
				OnPropertyValueChange(_.VDescp, this._VDescp, value);

				this._VDescp = value;
			}
		}
        
		/// <summary>
		/// VContent.
		/// </summary>
		public string VContent
		{
			get { return _VContent; }

			set
			{
				OnPropertyValueChange(_.VContent, this._VContent, value);

				this._VContent = value;
			}
		}
        
		/// <summary>
		/// Hits.
		/// </summary>
		public int? Hits
		{
			get { return _Hits; }

			set
			{
				OnPropertyValueChange(_.Hits, this._Hits, value);

				this._Hits = value;
			}
		}
        
		/// <summary>
		/// VClasspath.
		/// </summary>
		public string VClasspath
		{
			get { return _VClasspath; }

			set
			{
				OnPropertyValueChange(_.VClasspath, this._VClasspath, value);

				this._VClasspath = value;
			}
		}
        
		/// <summary>
		/// VotherPlayUrl.
		/// </summary>
		public string VotherPlayUrl
		{
			get { return _VotherPlayUrl; }

			set
			{
				OnPropertyValueChange(_.VotherPlayUrl, this._VotherPlayUrl, value);

				this._VotherPlayUrl = value;
			}
		}
        
		/// <summary>
		/// PlayTime.
		/// </summary>
		public string PlayTime
		{
			get { return _PlayTime; }

			set
			{
				OnPropertyValueChange(_.PlayTime, this._PlayTime, value);

				this._PlayTime = value;
			}
		}
        
		/// <summary>
		/// IsIndex.
		/// </summary>
		public int? IsIndex
		{
			get { return _IsIndex; }

			set
			{
				OnPropertyValueChange(_.IsIndex, this._IsIndex, value);

				this._IsIndex = value;
			}
		}

		#endregion

		#region Table Build Methods
		
		/// <summary>
		/// Get table.
		/// </summary>
		protected override Table GetTable()
		{
			// The table name string for this entity is given here.
			return new Table<Videos>("Videos");
		}
		
		/// <summary>
		/// Get identity field.
		/// </summary>
        protected override Field GetIdentityField()
        {
			// Same descriptor as the single key entry below, so the identity column is also the
			// key.
			return _.ID;
        }
        
        /// <summary>
        /// Get primary key fields.
        /// </summary>
        protected override Field[] GetPrimaryKeyFields()
        {
			// Single-column key: only ID.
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
			// Parallel to GetValues: entry i here names the column whose value is entry i there,
			// for example index 8 is AddDate in both. Reordering or adding to only one of the two
			// arrays would pair values with the wrong columns.
			return new Field[] 
            { 
				_.ID,
				_.VTemplate,
				_.VName,
				_.VClassID,
				_.PhotoUrl,
				_.PhotoSmallUrl,
				_.Filesize,
				_.VideoPlayUrl,
				_.AddDate,
				_.VKey,
				_.VDescp,
				_.VContent,
				_.Hits,
				_.VClasspath,
				_.VotherPlayUrl,
				_.PlayTime,
				_.IsIndex
            };
        }

        /// <summary>
        /// Get values.
        /// </summary>
        protected override object[] GetValues()
        {
			// Values come from the backing fields, so null entries are passed as null and _ID is
			// passed boxed even when it is still 0.
			return new object[] 
            { 
				_ID,
				_VTemplate,
				_VName,
				_VClassID,
				_PhotoUrl,
				_PhotoSmallUrl,
				_Filesize,
				_VideoPlayUrl,
				_AddDate,
				_VKey,
				_VDescp,
				_VContent,
				_Hits,
				_VClasspath,
				_VotherPlayUrl,
				_PlayTime,
				_IsIndex
            };
        }

        /// <summary>
        /// Set values.
        /// </summary>
        protected override void SetValues(IRowReader reader)
        {
			// Each read is guarded by IsDBNull. For a NULL column the field keeps whatever it held
			// before, so reusing an instance for a second row can carry over values from the
			// first. Assignments bypass the setters, so loading reports no changes.
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);

			if (!reader.IsDBNull(_.VTemplate))
				_VTemplate = reader.GetString(_.VTemplate);

			if (!reader.IsDBNull(_.VName))
				_VName = reader.GetString(_.VName);

			// _VClassID, _Hits and _IsIndex are int? fields filled from GetInt32, relying on the
			// implicit int to int? conversion.
			if (!reader.IsDBNull(_.VClassID))
				_VClassID = reader.GetInt32(_.VClassID);

			if (!reader.IsDBNull(_.PhotoUrl))
				_PhotoUrl = reader.GetString(_.PhotoUrl);

			if (!reader.IsDBNull(_.PhotoSmallUrl))
				_PhotoSmallUrl = reader.GetString(_.PhotoSmallUrl);

			if (!reader.IsDBNull(_.Filesize))
				_Filesize = reader.GetString(_.Filesize);

			if (!reader.IsDBNull(_.VideoPlayUrl))
				_VideoPlayUrl = reader.GetString(_.VideoPlayUrl);

			// _AddDate is the only date column in this entity.
			if (!reader.IsDBNull(_.AddDate))
				_AddDate = reader.GetDateTime(_.AddDate);

			if (!reader.IsDBNull(_.VKey))
				_VKey = reader.GetString(_.VKey);

			if (!reader.IsDBNull(_.VDescp))
				_VDescp = reader.GetString(_.VDescp);

			if (!reader.IsDBNull(_.VContent))
				_VContent = reader.GetString(_.VContent);

			if (!reader.IsDBNull(_.Hits))
				_Hits = reader.GetInt32(_.Hits);

			if (!reader.IsDBNull(_.VClasspath))
				_VClasspath = reader.GetString(_.VClasspath);

			if (!reader.IsDBNull(_.VotherPlayUrl))
				_VotherPlayUrl = reader.GetString(_.VotherPlayUrl);

			if (!reader.IsDBNull(_.PlayTime))
				_PlayTime = reader.GetString(_.PlayTime);

			// Final guarded read; a new column needs a branch here to be loaded at all.
			if (!reader.IsDBNull(_.IsIndex))
				_IsIndex = reader.GetInt32(_.IsIndex);

        }
		#endregion
		
		#region Object Override Methods

		public override int GetHashCode()
		{
			// Delegates to the base hash code; no column value takes part.
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			// Null is never equal to an entity.
			if (obj == null)
				return false;

			// Accepts Videos or any subclass at this step; anything else is unequal.
			if (!typeof(Videos).IsAssignableFrom(obj.GetType()))
				return false;

			// Equality is reference identity: two distinct Videos instances with the same ID
			// return false at the final line.
			if (object.ReferenceEquals(this, obj))
				return true;

			return false;
		}
		#endregion

        #region by lambda property

        /// <summary>同 _ 的字段（模板标签代码用此名）</summary>
        public class VideoColumns : _ { }

        /// <summary>
        /// Field property for Videos
        /// </summary>
        public class _
        {
	        /// <summary>
	        /// Descriptor representing all columns of Videos.
	        /// </summary>
	        public static AllField All = new AllField<Videos>();

	        /// <summary>
	        /// Static per-column descriptors keyed by column name and shared across instances;
	        /// because VideoColumns inherits from _, VideoColumns.ID resolves to this same object.
	        /// </summary>
	        public static Field ID = new Field<Videos>("ID");
	        public static Field VTemplate = new Field<Videos>("VTemplate");
	        public static Field VName = new Field<Videos>("VName");
	        public static Field VClassID = new Field<Videos>("VClassID");
	        public static Field PhotoUrl = new Field<Videos>("PhotoUrl");
	        public static Field PhotoSmallUrl = new Field<Videos>("PhotoSmallUrl");
	        public static Field Filesize = new Field<Videos>("Filesize");
	        public static Field VideoPlayUrl = new Field<Videos>("VideoPlayUrl");
	        public static Field AddDate = new Field<Videos>("AddDate");
	        public static Field VKey = new Field<Videos>("VKey");
	        public static Field VDescp = new Field<Videos>("VDescp");
	        public static Field VContent = new Field<Videos>("VContent");
	        public static Field Hits = new Field<Videos>("Hits");
	        public static Field VClasspath = new Field<Videos>("VClasspath");
	        public static Field VotherPlayUrl = new Field<Videos>("VotherPlayUrl");
	        public static Field PlayTime = new Field<Videos>("PlayTime");
	        public static Field IsIndex = new Field<Videos>("IsIndex");
        }
        #endregion
    }
}
