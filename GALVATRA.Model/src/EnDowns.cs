/*
 * Maps rows of the EnDowns table onto an object with sixteen columns, shaped like Downs but with
 * En-prefixed column names. Each setter passes the Field descriptor, old value and new value to
 * OnPropertyValueChange before storing, and the nested class _ supplies the descriptors. GetFields
 * and GetValues return parallel arrays, and SetValues fills the fields from a row reader.
 * EnDClassPath precedes EnDTemplate here, the reverse of Downs, and every list in this file keeps
 * that order. Equality is by reference only.
 */
namespace GALVATRA.Model
{
	using System;
	using MySoft.Data;

	[Serializable]
	public class EnDowns : Entity
	{
		#region Messages

		/// <summary>
		/// ID keeps its unprefixed name and is both identity and sole primary key. As a plain int
		/// it reads 0 until set or loaded.
		/// </summary>
		protected int _ID;
		public int ID
		{
			get { return _ID; }
			set
			{
				// Calling the notice before the assignment lets it see the value being replaced;
				// every setter here keeps that order.
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}

		protected string _EnDName;
		public string EnDName
		{
			get { return _EnDName; }
			set
			{
				OnPropertyValueChange(_.EnDName, _EnDName, value);
				_EnDName = value;
			}
		}

		protected string _EnDSystem;
		public string EnDSystem
		{
			get { return _EnDSystem; }
			set
			{
				OnPropertyValueChange(_.EnDSystem, _EnDSystem, value);
				_EnDSystem = value;
			}
		}

		/// <summary>
		/// EnDClassID is a string, whereas Downs declares DClassID as int?. So SetValues reads it
		/// with GetString, and values moved between the two types need a conversion.
		/// </summary>
		protected string _EnDClassID;
		public string EnDClassID
		{
			get { return _EnDClassID; }
			set
			{
				OnPropertyValueChange(_.EnDClassID, _EnDClassID, value);
				_EnDClassID = value;
			}
		}

		protected string _EnLanguage;
		public string EnLanguage
		{
			get { return _EnLanguage; }
			set
			{
				OnPropertyValueChange(_.EnLanguage, _EnLanguage, value);
				_EnLanguage = value;
			}
		}

		protected string _EnSoftclass;
		public string EnSoftclass
		{
			get { return _EnSoftclass; }
			set
			{
				OnPropertyValueChange(_.EnSoftclass, _EnSoftclass, value);
				_EnSoftclass = value;
			}
		}

		protected string _EnPhotoUrl;
		public string EnPhotoUrl
		{
			get { return _EnPhotoUrl; }
			set
			{
				OnPropertyValueChange(_.EnPhotoUrl, _EnPhotoUrl, value);
				_EnPhotoUrl = value;
			}
		}

		protected string _EnDownloadUrl;
		public string EnDownloadUrl
		{
			get { return _EnDownloadUrl; }
			set
			{
				OnPropertyValueChange(_.EnDownloadUrl, _EnDownloadUrl, value);
				_EnDownloadUrl = value;
			}
		}

		protected string _EnFileSize;
		public string EnFileSize
		{
			get { return _EnFileSize; }
			set
			{
				OnPropertyValueChange(_.EnFileSize, _EnFileSize, value);
				_EnFileSize = value;
			}
		}

		/// <summary>
		/// EnHits and EnAddDate are the only nullable value columns; every other column except ID
		/// is a string.
		/// </summary>
		protected int? _EnHits;
		public int? EnHits
		{
			get { return _EnHits; }
			set
			{
				OnPropertyValueChange(_.EnHits, _EnHits, value);
				_EnHits = value;
			}
		}

		protected DateTime? _EnAddDate;
		public DateTime? EnAddDate
		{
			get { return _EnAddDate; }
			set
			{
				OnPropertyValueChange(_.EnAddDate, _EnAddDate, value);
				_EnAddDate = value;
			}
		}

		protected string _EnDContent;
		public string EnDContent
		{
			get { return _EnDContent; }
			set
			{
				OnPropertyValueChange(_.EnDContent, _EnDContent, value);
				_EnDContent = value;
			}
		}

		protected string _EnDKey;
		public string EnDKey
		{
			get { return _EnDKey; }
			set
			{
				OnPropertyValueChange(_.EnDKey, _EnDKey, value);
				_EnDKey = value;
			}
		}

		protected string _EnDDescp;
		public string EnDDescp
		{
			get { return _EnDDescp; }
			set
			{
				OnPropertyValueChange(_.EnDDescp, _EnDDescp, value);
				_EnDDescp = value;
			}
		}

		protected string _EnDClassPath;
		public string EnDClassPath
		{
			get { return _EnDClassPath; }
			set
			{
				OnPropertyValueChange(_.EnDClassPath, _EnDClassPath, value);
				_EnDClassPath = value;
			}
		}

		protected string _EnDTemplate;
		public string EnDTemplate
		{
			get { return _EnDTemplate; }
			set
			{
				OnPropertyValueChange(_.EnDTemplate, _EnDTemplate, value);
				_EnDTemplate = value;
			}
		}

		#endregion
		
		#region Methods

		protected override Table GetTable()
		{
			return new Table<EnDowns>("EnDowns");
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

		/// <summary>
		/// Position i here pairs with position i in GetValues. Adding or moving a column means
		/// editing both arrays, _ and SetValues together.
		/// </summary>
		protected override Field[] GetFields()
		{
			return new Field[]{
				_.ID,
				_.EnDName,
				_.EnDSystem,
				_.EnDClassID,
				_.EnLanguage,
				_.EnSoftclass,
				_.EnPhotoUrl,
				_.EnDownloadUrl,
				_.EnFileSize,
				_.EnHits,
				_.EnAddDate,
				_.EnDContent,
				_.EnDKey,
				_.EnDDescp,
				_.EnDClassPath,
				_.EnDTemplate
				};
		}

		/// <summary>
		/// Reads the backing fields directly, so no change notice fires, and unset strings appear
		/// as null.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[]{
				_ID,
				_EnDName,
				_EnDSystem,
				_EnDClassID,
				_EnLanguage,
				_EnSoftclass,
				_EnPhotoUrl,
				_EnDownloadUrl,
				_EnFileSize,
				_EnHits,
				_EnAddDate,
				_EnDContent,
				_EnDKey,
				_EnDDescp,
				_EnDClassPath,
				_EnDTemplate
				};
		}

		/// <summary>
		/// Each column is copied only when it is not a database null, so a NULL leaves the field at
		/// its previous value. Example: a fresh instance reading NULL for EnHits keeps null, while
		/// a NULL ID keeps 0. The reads follow the declared types: GetInt32 for ID and EnHits,
		/// GetDateTime for EnAddDate, and GetString for the rest.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.EnDName))
			{
				_EnDName = reader.GetString(_.EnDName);
			}
			if (!reader.IsDBNull(_.EnDSystem))
			{
				_EnDSystem = reader.GetString(_.EnDSystem);
			}
			if (!reader.IsDBNull(_.EnDClassID))
			{
				_EnDClassID = reader.GetString(_.EnDClassID);
			}
			if (!reader.IsDBNull(_.EnLanguage))
			{
				_EnLanguage = reader.GetString(_.EnLanguage);
			}
			if (!reader.IsDBNull(_.EnSoftclass))
			{
				_EnSoftclass = reader.GetString(_.EnSoftclass);
			}
			if (!reader.IsDBNull(_.EnPhotoUrl))
			{
				_EnPhotoUrl = reader.GetString(_.EnPhotoUrl);
			}
			if (!reader.IsDBNull(_.EnDownloadUrl))
			{
				_EnDownloadUrl = reader.GetString(_.EnDownloadUrl);
			}
			if (!reader.IsDBNull(_.EnFileSize))
			{
				_EnFileSize = reader.GetString(_.EnFileSize);
			}
			if (!reader.IsDBNull(_.EnHits))
			{
				_EnHits = reader.GetInt32(_.EnHits);
			}
			if (!reader.IsDBNull(_.EnAddDate))
			{
				_EnAddDate = reader.GetDateTime(_.EnAddDate);
			}
			if (!reader.IsDBNull(_.EnDContent))
			{
				_EnDContent = reader.GetString(_.EnDContent);
			}
			if (!reader.IsDBNull(_.EnDKey))
			{
				_EnDKey = reader.GetString(_.EnDKey);
			}
			if (!reader.IsDBNull(_.EnDDescp))
			{
				_EnDDescp = reader.GetString(_.EnDDescp);
			}
			if (!reader.IsDBNull(_.EnDClassPath))
			{
				_EnDClassPath = reader.GetString(_.EnDClassPath);
			}
			if (!reader.IsDBNull(_.EnDTemplate))
			{
				_EnDTemplate = reader.GetString(_.EnDTemplate);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// False for null or for any object not assignable to EnDowns. Among the rest, only this
		/// same reference returns true, so two copies of one row are unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (!typeof(EnDowns).IsAssignableFrom(obj.GetType()))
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
		/// <summary>
		/// Static descriptors shared by all EnDowns instances. Each Field wraps the column name
		/// string, and All sits alongside them.
		/// </summary>
		public class _
		{
			public static AllField All = new AllField<EnDowns>();
			public static Field ID = new Field<EnDowns>("ID");
			public static Field EnDName = new Field<EnDowns>("EnDName");
			public static Field EnDSystem = new Field<EnDowns>("EnDSystem");
			public static Field EnDClassID = new Field<EnDowns>("EnDClassID");
			public static Field EnLanguage = new Field<EnDowns>("EnLanguage");
			public static Field EnSoftclass = new Field<EnDowns>("EnSoftclass");
			public static Field EnPhotoUrl = new Field<EnDowns>("EnPhotoUrl");
			public static Field EnDownloadUrl = new Field<EnDowns>("EnDownloadUrl");
			public static Field EnFileSize = new Field<EnDowns>("EnFileSize");
			public static Field EnHits = new Field<EnDowns>("EnHits");
			public static Field EnAddDate = new Field<EnDowns>("EnAddDate");
			public static Field EnDContent = new Field<EnDowns>("EnDContent");
			public static Field EnDKey = new Field<EnDowns>("EnDKey");
			public static Field EnDDescp = new Field<EnDowns>("EnDDescp");
			public static Field EnDClassPath = new Field<EnDowns>("EnDClassPath");
			public static Field EnDTemplate = new Field<EnDowns>("EnDTemplate");
		}
		#endregion
	}
}
