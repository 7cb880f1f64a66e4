/*
 * Maps one row of the EnAbouts table onto an object through the MySoft.Data Entity base class. The
 * nested _ class supplies one static Field per column, and the property setters, GetFields and
 * SetValues refer to those same descriptors. Loading goes through SetValues, which reads each
 * column that is not NULL. Saving draws on GetFields and GetValues, which list the ten columns and
 * their current values in matching order. ID is both the identity field and the only primary key,
 * so a row is addressed by ID alone.
 */
using System;
using System.Text;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class EnAbouts : Entity
	{
		#region Private Fields

		protected int _ID;
		protected string _EnTitle;
		protected string _EnContent;
		protected int? _EnOrderBy;
		protected DateTime? _EnAddDate;
		protected string _EnTemplate;
		protected string _EnFileName;
		protected int? _EnGroup;
		protected int? _EnHits;
		protected string _EnPicPath;

		#endregion

		#region Public Properties

		public int ID
		{
			get { return _ID; }
			// Every setter reports the column together with the old and new value to
			// OnPropertyValueChange, then assigns. Swapping those two steps would pass the new
			// value as the old one.
			set { OnPropertyValueChange(_.ID, _ID, value); _ID = value; }
		}

		public string EnTitle
		{
			get { return _EnTitle; }
			set { OnPropertyValueChange(_.EnTitle, _EnTitle, value); _EnTitle = value; }
		}

		public string EnContent
		{
			get { return _EnContent; }
			set { OnPropertyValueChange(_.EnContent, _EnContent, value); _EnContent = value; }
		}

		public int? EnOrderBy
		{
			get { return _EnOrderBy; }
			set { OnPropertyValueChange(_.EnOrderBy, _EnOrderBy, value); _EnOrderBy = value; }
		}

		public DateTime? EnAddDate
		{
			get { return _EnAddDate; }
			set { OnPropertyValueChange(_.EnAddDate, _EnAddDate, value); _EnAddDate = value; }
		}

		public string EnTemplate
		{
			get { return _EnTemplate; }
			set { OnPropertyValueChange(_.EnTemplate, _EnTemplate, value); _EnTemplate = value; }
		}

		public string EnFileName
		{
			get { return _EnFileName; }
			set { OnPropertyValueChange(_.EnFileName, _EnFileName, value); _EnFileName = value; }
		}

		public int? EnGroup
		{
			get { return _EnGroup; }
			set { OnPropertyValueChange(_.EnGroup, _EnGroup, value); _EnGroup = value; }
		}

		public int? EnHits
		{
			get { return _EnHits; }
			set { OnPropertyValueChange(_.EnHits, _EnHits, value); _EnHits = value; }
		}

		public string EnPicPath
		{
			get { return _EnPicPath; }
			set { OnPropertyValueChange(_.EnPicPath, _EnPicPath, value); _EnPicPath = value; }
		}

		#endregion
		#region Common Methods

		protected override Table GetTable()
		{
			return new Table<EnAbouts>("EnAbouts");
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
				_.EnTitle,
				_.EnContent,
				_.EnOrderBy,
				_.EnAddDate,
				_.EnTemplate,
				_.EnFileName,
				_.EnGroup,
				_.EnHits,
				_.EnPicPath
			};
		}

		/// <summary>
		/// Lists the values in the same positions as the fields in GetFields, so the third value,
		/// _EnContent, pairs with _.EnContent. Reordering only one of the two lists would pair
		/// values with the wrong columns.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[] {
				_ID,
				_EnTitle,
				_EnContent,
				_EnOrderBy,
				_EnAddDate,
				_EnTemplate,
				_EnFileName,
				_EnGroup,
				_EnHits,
				_EnPicPath
			};
		}

		/// <summary>
		/// Nullable columns read as NULL keep their prior value rather than being reset. For
		/// example, a fresh object whose row has NULL in EnHits keeps EnHits as null, and a NULL ID
		/// leaves _ID at 0.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
				_ID = reader.GetInt32(_.ID);
			if (!reader.IsDBNull(_.EnTitle))
				_EnTitle = reader.GetString(_.EnTitle);
			if (!reader.IsDBNull(_.EnContent))
				_EnContent = reader.GetString(_.EnContent);
			if (!reader.IsDBNull(_.EnOrderBy))
				_EnOrderBy = reader.GetInt32(_.EnOrderBy);
			if (!reader.IsDBNull(_.EnAddDate))
				_EnAddDate = reader.GetDateTime(_.EnAddDate);
			if (!reader.IsDBNull(_.EnTemplate))
				_EnTemplate = reader.GetString(_.EnTemplate);
			if (!reader.IsDBNull(_.EnFileName))
				_EnFileName = reader.GetString(_.EnFileName);
			if (!reader.IsDBNull(_.EnGroup))
				_EnGroup = reader.GetInt32(_.EnGroup);
			if (!reader.IsDBNull(_.EnHits))
				_EnHits = reader.GetInt32(_.EnHits);
			if (!reader.IsDBNull(_.EnPicPath))
				_EnPicPath = reader.GetString(_.EnPicPath);
		}

		#endregion

        #region Class  All Fields

        public class _
        {
            public _() { }

			/// <summary>
			/// All is an AllField for this entity, kept beside the per-column descriptors; the
			/// shown members here make no use of it.
			/// </summary>
			public static AllField All = new AllField<EnAbouts>();
			
			public static Field ID = new Field<EnAbouts>("ID");
			public static Field EnTitle = new Field<EnAbouts>("EnTitle");
			public static Field EnContent = new Field<EnAbouts>("EnContent");
			public static Field EnOrderBy = new Field<EnAbouts>("EnOrderBy");
			public static Field EnAddDate = new Field<EnAbouts>("EnAddDate");
			public static Field EnTemplate = new Field<EnAbouts>("EnTemplate");
			public static Field EnFileName = new Field<EnAbouts>("EnFileName");
			public static Field EnGroup = new Field<EnAbouts>("EnGroup");
			public static Field EnHits = new Field<EnAbouts>("EnHits");
			public static Field EnPicPath = new Field<EnAbouts>("EnPicPath");
		}

        #endregion


		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			// Only an EnAbouts or a subclass of it passes this check; null and other types return
			// false before the final comparison.
			if (!(typeof(EnAbouts).IsAssignableFrom(obj.GetType()))) return false;
			if (this == obj) return true;
			return false;
		}

	}
}
