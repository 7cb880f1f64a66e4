/*
 * Maps one OrderDetail row to an entity: an order number, a product id and quantity, a decimal
 * price, an Olanguage value, a colour and a size. Each setter passes the field's old and new
 * values to OnPropertyValueChange before overwriting the field. SetValues reads a row into the
 * backing fields, skipping NULL columns. GetFields and GetValues expose the columns and their
 * values in the same order. ID serves as both identity field and only primary key.
 */
using System;
using MySoft.Data;

namespace GALVATRA.Model
{
	[Serializable]
	public class OrderDetail : Entity
	{
		#region Model
		/// <summary>
		/// Non-nullable, so an unread or unset entity reports ID 0, while the nullable columns
		/// report null.
		/// </summary>
		protected int _ID;
		protected string _OrderNum;
		protected int? _Product_Id;
		protected int? _Product_Num;
		protected decimal? _Price;
		protected int? _Olanguage;
		protected string _Color;
		protected string _Size;

		public int ID
		{
			set
			{
				// Reads the old value before the assignment; this order is what lets the
				// notification see what changed.
				this.OnPropertyValueChange(_.ID, this._ID, value);
				this._ID=value;
			}
			get{return _ID;}
		}

		public string OrderNum
		{
			set
			{
				this.OnPropertyValueChange(_.OrderNum, this._OrderNum, value);
				this._OrderNum=value;
			}
			get{return _OrderNum;}
		}

		public int? Product_Id
		{
			set
			{
				this.OnPropertyValueChange(_.Product_Id, this._Product_Id, value);
				this._Product_Id=value;
			}
			get{return _Product_Id;}
		}

		public int? Product_Num
		{
			set
			{
				this.OnPropertyValueChange(_.Product_Num, this._Product_Num, value);
				this._Product_Num=value;
			}
			get{return _Product_Num;}
		}

		public decimal? Price
		{
			set
			{
				this.OnPropertyValueChange(_.Price, this._Price, value);
				this._Price=value;
			}
			get{return _Price;}
		}

		public int? Olanguage
		{
			set
			{
				this.OnPropertyValueChange(_.Olanguage, this._Olanguage, value);
				this._Olanguage=value;
			}
			get{return _Olanguage;}
		}

		public string Color
		{
			set
			{
				this.OnPropertyValueChange(_.Color, this._Color, value);
				this._Color=value;
			}
			get{return _Color;}
		}

		public string Size
		{
			set
			{
				this.OnPropertyValueChange(_.Size, this._Size, value);
				this._Size=value;
			}
			get{return _Size;}
		}

		#endregion Model
        

		#region Method

		protected override MySoft.Data.Table GetTable()
		{
			return new MySoft.Data.Table<GALVATRA.Model.OrderDetail>("OrderDetail");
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
		/// Must stay index-aligned with GetValues: both list ID, OrderNum, Product_Id, Product_Num,
		/// Price, Olanguage, Color and Size in that order.
		/// </summary>
		protected override MySoft.Data.Field[] GetFields()
		{
			return new MySoft.Data.Field[] { 
				_.ID,
				_.OrderNum,
				_.Product_Id,
				_.Product_Num,
				_.Price,
				_.Olanguage,
				_.Color,
				_.Size
			};
		}

		protected override object[] GetValues()
		{
			return new object[] { 
				_ID,
				_OrderNum,
				_Product_Id,
				_Product_Num,
				_Price,
				_Olanguage,
				_Color,
				_Size
			};
		}

		/// <summary>
		/// A column is read only when it is not DB null; otherwise the field keeps its current
		/// value, such as null for Price on a new instance.
		/// </summary>
		protected override void SetValues(MySoft.Data.IRowReader reader)
		{
			if (!reader.IsDBNull(_.ID))
			{
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.OrderNum))
			{
				this._OrderNum = reader.GetString(_.OrderNum);
			}
			if (!reader.IsDBNull(_.Product_Id))
			{
				this._Product_Id = reader.GetInt32(_.Product_Id);
			}
			if (!reader.IsDBNull(_.Product_Num))
			{
				this._Product_Num = reader.GetInt32(_.Product_Num);
			}
			if (!reader.IsDBNull(_.Price))
			{
				// Price is read as a decimal to match the decimal? field; the integer columns use
				// GetInt32 and the text columns use GetString.
				this._Price = reader.GetDecimal(_.Price);
			}
			if (!reader.IsDBNull(_.Olanguage))
			{
				this._Olanguage = reader.GetInt32(_.Olanguage);
			}
			if (!reader.IsDBNull(_.Color))
			{
				this._Color = reader.GetString(_.Color);
			}
			if (!reader.IsDBNull(_.Size))
			{
				this._Size = reader.GetString(_.Size);
			}
		}

        /// <summary>
        /// Column descriptors used as keys by the setters, SetValues and the field list; each is
        /// created once as a static instance of OrderDetail.
        /// </summary>
        public class _
        {
            #region Static Fields

            public static MySoft.Data.AllField All = new MySoft.Data.AllField<OrderDetail>();

            public static MySoft.Data.Field ID = new MySoft.Data.Field<OrderDetail>("ID");

            public static MySoft.Data.Field OrderNum = new MySoft.Data.Field<OrderDetail>("OrderNum");

            public static MySoft.Data.Field Product_Id = new MySoft.Data.Field<OrderDetail>("Product_Id");

            public static MySoft.Data.Field Product_Num = new MySoft.Data.Field<OrderDetail>("Product_Num");

            public static MySoft.Data.Field Price = new MySoft.Data.Field<OrderDetail>("Price");

            public static MySoft.Data.Field Olanguage = new MySoft.Data.Field<OrderDetail>("Olanguage");

            public static MySoft.Data.Field Color = new MySoft.Data.Field<OrderDetail>("Color");

            public static MySoft.Data.Field Size = new MySoft.Data.Field<OrderDetail>("Size");

            #endregion
        }

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Equality holds only for the very same object; a different OrderDetail with the same ID
		/// and values returns false.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
            if (!typeof(OrderDetail).IsAssignableFrom(obj.GetType())) return false;
			if ((object)this == obj) return true;
				return false;
		}

		#endregion Method
	}
}
