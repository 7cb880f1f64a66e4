/*
 * Maps rows of the Downs table onto an object with sixteen columns. Each column lives in a
 * protected field behind a property, and each setter passes the Field descriptor, the old value
 * and the new value to OnPropertyValueChange before storing. The nested class _ holds one static
 * Field per column, and every method here refers to columns through it. GetFields and GetValues
 * return parallel arrays in one shared order, and SetValues fills the fields from a row reader.
 * GetTable, GetIdentityField and GetPrimaryKeyFields name the table and its key column ID, and
 * Equals holds only for the same instance.
 */
namespace GALVATRA.Model
{
	using System;
	using MySoft.Data;

	[Serializable]
	public class Downs : Entity
	{
		#region Messages

		/// <summary>
		/// ID is a plain int, so it reads 0 until it is set or loaded. It is the column returned
		/// both as identity field and as sole primary key.
		/// </summary>
		protected int _ID;
		public int ID
		{
			get { return _ID; }
			set
			{
				// The notice comes before the assignment so that the call still receives the value
				// being replaced; swapping the lines would pass the new value twice. Every setter
				// in this class keeps that order.
				OnPropertyValueChange(_.ID, _ID, value);
				_ID = value;
			}
		}

		protected string _DName;
		public string DName
		{
			get { return _DName; }
			set
			{
				OnPropertyValueChange(_.DName, _DName, value);
				_DName = value;
			}
		}

		protected string _DSystem;
		public string DSystem
		{
			get { return _DSystem; }
			set
			{
				OnPropertyValueChange(_.DSystem, _DSystem, value);
				_DSystem = value;
			}
		}

		/// <summary>
		/// DClassID and Hits are int? and AddDate is DateTime?, so they stay null when never set or
		/// when SetValues meets a database null, rather than becoming 0.
		/// </summary>
		protected int? _DClassID;
		public int? DClassID
		{
			get { return _DClassID; }
			set
			{
				OnPropertyValueChange(_.DClassID, _DClassID, value);
				_DClassID = value;
			}
		}

		protected string _Language;
		public string Language
		{
			get { return _Language; }
			set
			{
				OnPropertyValueChange(_.Language, _Language, value);
				_Language = value;
			}
		}

		protected string _Softclass;
		public string Softclass
		{
			get { return _Softclass; }
			set
			{
				OnPropertyValueChange(_.Softclass, _Softclass, value);
				_Softclass = value;
			}
		}

		protected string _PhotoUrl;
		public string PhotoUrl
		{
			get { return _PhotoUrl; }
			set
			{
				OnPropertyValueChange(_.PhotoUrl, _PhotoUrl, value);
				_PhotoUrl = value;
			}
		}

		protected string _DownloadUrl;
		public string DownloadUrl
		{
			get { return _DownloadUrl; }
			set
			{
				OnPropertyValueChange(_.DownloadUrl, _DownloadUrl, value);
				_DownloadUrl = value;
			}
		}

		protected string _FileSize;
		public string FileSize
		{
			get { return _FileSize; }
			set
			{
				OnPropertyValueChange(_.FileSize, _FileSize, value);
				_FileSize = value;
			}
		}

		protected int? _Hits;
		public int? Hits
		{
			get { return _Hits; }
			set
			{
				OnPropertyValueChange(_.Hits, _Hits, value);
				_Hits = value;
			}
		}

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

		protected string _DContent;
		public string DContent
		{
			get { return _DContent; }
			set
			{
				OnPropertyValueChange(_.DContent, _DContent, value);
				_DContent = value;
			}
		}

		protected string _DKey;
		public string DKey
		{
			get { return _DKey; }
			set
			{
				OnPropertyValueChange(_.DKey, _DKey, value);
				_DKey = value;
			}
		}

		protected string _DDescp;
		public string DDescp
		{
			get { return _DDescp; }
			set
			{
				OnPropertyValueChange(_.DDescp, _DDescp, value);
				_DDescp = value;
			}
		}

		protected string _DTemplate;
		public string DTemplate
		{
			get { return _DTemplate; }
			set
			{
				OnPropertyValueChange(_.DTemplate, _DTemplate, value);
				_DTemplate = value;
			}
		}

		protected string _DClassPath;
		public string DClassPath
		{
			get { return _DClassPath; }
			set
			{
				OnPropertyValueChange(_.DClassPath, _DClassPath, value);
				_DClassPath = value;
			}
		}

		#endregion
		
		#region Methods

		protected override Table GetTable()
		{
			return new Table<Downs>("Downs");
		}
		
		protected override Field GetIdentityField()
		{
			return _.ID;
		}
		
		/// <summary>
		/// The key is one column, the same ID field that GetIdentityField returns.
		/// </summary>
		protected override Field[] GetPrimaryKeyFields()
		{
			return new Field[]{
				_.ID
				};
		}

		/// <summary>
		/// Entry i here pairs with entry i of GetValues. A new column must go into both arrays at
		/// the same position, into _ and into SetValues.
		/// </summary>
		protected override Field[] GetFields()
		{
			return new Field[]{
				_.ID,
				_.DName,
				_.DSystem,
				_.DClassID,
				_.Language,
				_.Softclass,
				_.PhotoUrl,
				_.DownloadUrl,
				_.FileSize,
				_.Hits,
				_.AddDate,
				_.DContent,
				_.DKey,
				_.DDescp,
				_.DTemplate,
				_.DClassPath
				};
		}

		/// <summary>
		/// Returns the backing fields directly, so no change notice fires, and unset nullable or
		/// string fields appear as null.
		/// </summary>
		protected override object[] GetValues()
		{
			return new object[]{
				_ID,
				_DName,
				_DSystem,
				_DClassID,
				_Language,
				_Softclass,
				_PhotoUrl,
				_DownloadUrl,
				_FileSize,
				_Hits,
				_AddDate,
				_DContent,
				_DKey,
				_DDescp,
				_DTemplate,
				_DClassPath
				};
		}

		/// <summary>
		/// Each column is copied only when the reader says it is not a database null; otherwise the
		/// field keeps what it held. Example: a fresh instance reading a row whose Hits is NULL
		/// keeps _Hits null, and a NULL ID leaves _ID at 0. Fields are assigned directly, so
		/// loading raises no change notices.
		/// </summary>
		protected override void SetValues(IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				_ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.DName))
			{
				_DName = reader.GetString(_.DName);
			}
			if (!reader.IsDBNull(_.DSystem))
			{
				_DSystem = reader.GetString(_.DSystem);
			}
			if (!reader.IsDBNull(_.DClassID))
			{
				_DClassID = reader.GetInt32(_.DClassID);
			}
			if (!reader.IsDBNull(_.Language))
			{
				_Language = reader.GetString(_.Language);
			}
			if (!reader.IsDBNull(_.Softclass))
			{
				_Softclass = reader.GetString(_.Softclass);
			}
			if (!reader.IsDBNull(_.PhotoUrl))
			{
				_PhotoUrl = reader.GetString(_.PhotoUrl);
			}
			if (!reader.IsDBNull(_.DownloadUrl))
			{
				_DownloadUrl = reader.GetString(_.DownloadUrl);
			}
			if (!reader.IsDBNull(_.FileSize))
			{
				_FileSize = reader.GetString(_.FileSize);
			}
			if (!reader.IsDBNull(_.Hits))
			{
				_Hits = reader.GetInt32(_.Hits);
			}
			if (!reader.IsDBNull(_.AddDate))
			{
				_AddDate = reader.GetDateTime(_.AddDate);
			}
			if (!reader.IsDBNull(_.DContent))
			{
				_DContent = reader.GetString(_.DContent);
			}
			if (!reader.IsDBNull(_.DKey))
			{
				_DKey = reader.GetString(_.DKey);
			}
			if (!reader.IsDBNull(_.DDescp))
			{
				_DDescp = reader.GetString(_.DDescp);
			}
			if (!reader.IsDBNull(_.DTemplate))
			{
				_DTemplate = reader.GetString(_.DTemplate);
			}
			if (!reader.IsDBNull(_.DClassPath))
			{
				_DClassPath = reader.GetString(_.DClassPath);
			}
		}
		
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Null and objects not assignable to Downs give false. Of the rest, only this very
		/// reference gives true, so two instances loaded from the same row with the same ID still
		/// compare unequal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (!typeof(Downs).IsAssignableFrom(obj.GetType()))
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
		/// Static column descriptors shared by every Downs instance. Each Field is built from the
		/// column name string, so a column rename changes the string here while the member name
		/// used in code can stay.
		/// </summary>
		public class _
		{
			public static AllField All = new AllField<Downs>();
			public static Field ID = new Field<Downs>("ID");
			public static Field DName = new Field<Downs>("DName");
			public static Field DSystem = new Field<Downs>("DSystem");
			public static Field DClassID = new Field<Downs>("DClassID");
			public static Field Language = new Field<Downs>("Language");
			public static Field Softclass = new Field<Downs>("Softclass");
			public static Field PhotoUrl = new Field<Downs>("PhotoUrl");
			public static Field DownloadUrl = new Field<Downs>("DownloadUrl");
			public static Field FileSize = new Field<Downs>("FileSize");
			public static Field Hits = new Field<Downs>("Hits");
			public static Field AddDate = new Field<Downs>("AddDate");
			public static Field DContent = new Field<Downs>("DContent");
			public static Field DKey = new Field<Downs>("DKey");
			public static Field DDescp = new Field<Downs>("DDescp");
			public static Field DTemplate = new Field<Downs>("DTemplate");
			public static Field DClassPath = new Field<Downs>("DClassPath");
		}
		#endregion
	}
}
