/*
 * Maps one row of the NewClass table to an entity describing a node in a parent/child tree, with
 * parent id, order, child count, leaf value and two path strings. Each property setter reports its
 * change through OnPropertyValueChange and then stores the value. SetValues fills the backing
 * fields straight from a row reader, so loading raises no change reports. GetTable, GetFields,
 * GetValues and the key overrides give the MySoft.Data base class the table name, the column list,
 * the matching values, and ID as both identity field and sole primary key. All of these share the
 * column descriptors in the nested class _.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class NewClass : Entity
	{
		#region Model
		/// <summary>
		/// A plain int, so a new entity holds 0 here until it is set or read from a row; the other
		/// numeric columns are nullable and stay null instead.
		/// </summary>
		protected int _ID;
		protected string _ClassName;
		protected int? _ClassParentId;
		protected int? _ClassOrder;
		protected int? _ClassChildCount;
		protected int? _ClassLeaf;
		protected string _ClassKey;
		protected string _ClassDescp;
		protected string _ClassTpath;
		protected string _ClassPath;

		public int ID
		{
			set
			{
				// The old value is taken from the field before the assignment below, so the
				// notification receives both the previous and the new value; swapping the two
				// lines would pass the new value twice.
				this.OnPropertyValueChange(_.ID, this._ID, value);
				this._ID=value;
			}
			get{return _ID;}
		}

		public string ClassName
		{
			set
			{
				this.OnPropertyValueChange(_.ClassName, this._ClassName, value);
				this._ClassName=value;
			}
			get{return _ClassName;}
		}

		/// <summary>父栏目ID，即 ClassParentId</summary>
		public int? ParentID { get { return ClassParentId; } }

		public int? ClassParentId
		{
			set
			{
				this.OnPropertyValueChange(_.ClassParentId, this._ClassParentId, value);
				this._ClassParentId=value;
			}
			get{return _ClassParentId;}
		}

		public int? ClassOrder
		{
			set
			{
				this.OnPropertyValueChange(_.ClassOrder, this._ClassOrder, value);
				this._ClassOrder=value;
			}
			get{return _ClassOrder;}
		}

		public int? ClassChildCount
		{
			set
			{
				this.OnPropertyValueChange(_.ClassChildCount, this._ClassChildCount, value);
				this._ClassChildCount=value;
			}
			get{return _ClassChildCount;}
		}

		public int? ClassLeaf
		{
			set
			{
				this.OnPropertyValueChange(_.ClassLeaf, this._ClassLeaf, value);
				this._ClassLeaf=value;
			}
			get{return _ClassLeaf;}
		}

		public string ClassKey
		{
			set
			{
				this.OnPropertyValueChange(_.ClassKey, this._ClassKey, value);
				this._ClassKey=value;
			}
			get{return _ClassKey;}
		}

		public string ClassDescp
		{
			set
			{
				this.OnPropertyValueChange(_.ClassDescp, this._ClassDescp, value);
				this._ClassDescp=value;
			}
			get{return _ClassDescp;}
		}

		public string ClassTpath
		{
			set
			{
				this.OnPropertyValueChange(_.ClassTpath, this._ClassTpath, value);
				this._ClassTpath=value;
			}
			get{return _ClassTpath;}
		}

		public string ClassPath
		{
			set
			{
				this.OnPropertyValueChange(_.ClassPath, this._ClassPath, value);
				this._ClassPath=value;
			}
			get{return _ClassPath;}
		}

		#endregion Model
        
		#region Method

		protected override MySoft.Data.Table GetTable()
		{
			// The table name string selects the database table that every read and write of this
			// entity goes to.
			return new MySoft.Data.Table<GALVATRA.Model.NewClass>("NewClass");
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
		/// Lists the same columns in the same order as GetValues, so position i here names the
		/// column whose value is at position i there; a new column must be added to both at the
		/// same index.
		/// </summary>
		protected override MySoft.Data.Field[] GetFields()
		{
			return new MySoft.Data.Field[] { 
				_.ID,
				_.ClassName,
				_.ClassParentId,
				_.ClassOrder,
				_.ClassChildCount,
				_.ClassLeaf,
				_.ClassKey,
				_.ClassDescp,
				_.ClassTpath,
				_.ClassPath
			};
		}

		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_ClassName,
				_ClassParentId,
				_ClassOrder,
				_ClassChildCount,
				_ClassLeaf,
				_ClassKey,
				_ClassDescp,
				_ClassTpath,
				_ClassPath
			};
		}

		/// <summary>
		/// Each column is copied only when it is not DB null, so a NULL leaves the field unchanged:
		/// on a fresh instance a NULL ClassLeaf stays null and a NULL ID stays 0. Fields are
		/// written directly, so no change notification is raised while loading.
		/// </summary>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.ClassName))
			{
				this._ClassName = reader.GetString(_.ClassName);
			}
			if (!reader.IsDBNull(_.ClassParentId))
			{
				this._ClassParentId = reader.GetInt32(_.ClassParentId);
			}
			if (!reader.IsDBNull(_.ClassOrder))
			{
				this._ClassOrder = reader.GetInt32(_.ClassOrder);
			}
			if (!reader.IsDBNull(_.ClassChildCount))
			{
				this._ClassChildCount = reader.GetInt32(_.ClassChildCount);
			}
			if (!reader.IsDBNull(_.ClassLeaf))
			{
				this._ClassLeaf = reader.GetInt32(_.ClassLeaf);
			}
			if (!reader.IsDBNull(_.ClassKey))
			{
				this._ClassKey = reader.GetString(_.ClassKey);
			}
			if (!reader.IsDBNull(_.ClassDescp))
			{
				this._ClassDescp = reader.GetString(_.ClassDescp);
			}
			if (!reader.IsDBNull(_.ClassTpath))
			{
				this._ClassTpath = reader.GetString(_.ClassTpath);
			}
			if (!reader.IsDBNull(_.ClassPath))
			{
				this._ClassPath = reader.GetString(_.ClassPath);
			}
		}

		/// <summary>
		/// Static column descriptors shared by the setters, SetValues, GetFields and the key
		/// overrides; each is built from a name string that matches its property.
		/// </summary>
		public class _
		{
			#region Static Fields

			public static MySoft.Data.AllField All = new MySoft.Data.AllField<NewClass>();

			public static MySoft.Data.Field ID = new MySoft.Data.Field<NewClass>("ID");

			public static MySoft.Data.Field ClassName = new MySoft.Data.Field<NewClass>("ClassName");

			public static MySoft.Data.Field ClassParentId = new MySoft.Data.Field<NewClass>("ClassParentId");

			public static MySoft.Data.Field ClassOrder = new MySoft.Data.Field<NewClass>("ClassOrder");

			public static MySoft.Data.Field ClassChildCount = new MySoft.Data.Field<NewClass>("ClassChildCount");

			public static MySoft.Data.Field ClassLeaf = new MySoft.Data.Field<NewClass>("ClassLeaf");

			public static MySoft.Data.Field ClassKey = new MySoft.Data.Field<NewClass>("ClassKey");

			public static MySoft.Data.Field ClassDescp = new MySoft.Data.Field<NewClass>("ClassDescp");

			public static MySoft.Data.Field ClassTpath = new MySoft.Data.Field<NewClass>("ClassTpath");

			public static MySoft.Data.Field ClassPath = new MySoft.Data.Field<NewClass>("ClassPath");
			#endregion
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Returns true only when obj is this same instance, because the type check can only return
		/// false; two NewClass objects read from the same row with equal ID compare unequal. The
		/// inherited GetHashCode above is used alongside it.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (!typeof(NewClass).IsAssignableFrom(obj.GetType())) return false;
			if ((object)this == obj) return true;
			return false;
		}

		#endregion Method
	}
}
