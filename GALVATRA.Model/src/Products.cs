/*
 * Maps one row of the Products table onto an object built on MySoft.Data's Entity base class.
 * Column descriptors live as static fields of the nested class _, and each has a protected backing
 * field and a public property. Every property setter passes the descriptor, the old value and the
 * new value to OnPropertyValueChange before it stores the new value. The overrides near the end
 * give the base class the table name, the ID key, the column list and a matching value array.
 * SetValues fills the backing fields from an IRowReader and skips NULL columns. Equals matches
 * only the same instance.
 */
using System;
using System.Text;
using System.Data;
using MySoft.Data;

namespace GALVATRA.Model
{
    /// <summary>
    /// 产品表
    /// </summary>
    [Serializable]
    public class Products : Entity
    {
        /// <summary>同 _ 的字段（模板标签代码用此名）</summary>
        public class ProductFields : _ { }

        /// <summary>
        /// Holds one static descriptor per column and is created once for the type, so every
        /// Products instance shares these objects. ProductFields derives from it with an empty
        /// body, so ProductFields.ID and _.ID reach the same static field.
        /// </summary>
        public class _
        {


            /// <summary>
            /// Covers the whole entity rather than one column, so unlike the descriptors below it
            /// is built without a column name string.
            /// </summary>
            public static AllField All = new AllField<Products>();

            /// <summary>
            /// Each descriptor pairs the Products type with a column name string that must match
            /// the database column exactly. The same object is the key in the matching setter, in
            /// GetFields and in SetValues, so renaming a column means changing only this string.
            /// </summary>
            public static Field ID = new Field<Products>("ID");

            public static Field ProLongName = new Field<Products>("ProLongName");

            public static Field ProShortName = new Field<Products>("ProShortName");

            public static Field ProGuChun = new Field<Products>("ProGuChun");

            public static Field ProIsUp = new Field<Products>("ProIsUp");

            public static Field ProIsRec = new Field<Products>("ProIsRec");

            public static Field ProIsHot = new Field<Products>("ProIsHot");

            public static Field ProIsSpec = new Field<Products>("ProIsSpec");

            public static Field ProIsNew = new Field<Products>("ProIsNew");

            public static Field ProSortOrder = new Field<Products>("ProSortOrder");

            public static Field ProLookCount = new Field<Products>("ProLookCount");

            public static Field ProJianJie = new Field<Products>("ProJianJie");

            public static Field ProContent = new Field<Products>("ProContent");

            public static Field ProClassId = new Field<Products>("ProClassId");

            public static Field ProKey = new Field<Products>("ProKey");

            public static Field ProDescp = new Field<Products>("ProDescp");

            public static Field ProJF = new Field<Products>("ProJF");

            public static Field ProRole = new Field<Products>("ProRole");

            public static Field ProPrice = new Field<Products>("ProPrice");

            /// <summary>
            /// The column string and the member name are spelled the same way, ProPPice. Code that
            /// asks the reader or builds queries by that spelling depends on both staying in step.
            /// </summary>
            public static Field ProPPice = new Field<Products>("ProPPice");

            public static Field ProBigPic = new Field<Products>("ProBigPic");

            public static Field ProTemPath = new Field<Products>("ProTemPath");

            public static Field ProFlashId = new Field<Products>("ProFlashId");

            public static Field ProVideoId = new Field<Products>("ProVideoId");

            public static Field ProNews = new Field<Products>("ProNews");

            public static Field ProAddDate = new Field<Products>("ProAddDate");

            public static Field ProNum = new Field<Products>("ProNum");

            public static Field ProClassPath = new Field<Products>("ProClassPath");

            public static Field ProAttName = new Field<Products>("ProAttName");

            public static Field ProAttValue = new Field<Products>("ProAttValue");

            public static Field ProSmallPic = new Field<Products>("ProSmallPic");

            public static Field ProZoomSPic = new Field<Products>("ProZoomSPic");

            public static Field ProIds = new Field<Products>("ProIds");

            public static Field ProIndexPic = new Field<Products>("ProIndexPic");

            public static Field ProFeatures = new Field<Products>("ProFeatures");

            /// <summary>
            /// Adding a column takes five matching edits: a descriptor here, a backing field, a
            /// property, an entry at the same position in both GetFields and GetValues, and a
            /// NULL-guarded read in SetValues.
            /// </summary>
            public static Field ProTechnical = new Field<Products>("ProTechnical");

        }

        #region Field Define

		        /// <summary>
		        /// The backing fields are protected, so a subclass can assign them directly and
		        /// skip the change notification. SetValues also writes them directly.
		        /// </summary>
		        protected int _ID;

		        protected string _ProLongName;

		        protected string _ProShortName;

		        /// <summary>
		        /// The nullable int fields can hold the absence of a value. A new instance starts
		        /// them at null, and SetValues leaves them null when the column is NULL.
		        /// </summary>
		        protected int? _ProGuChun;

		        protected int? _ProIsUp;

		        protected int? _ProIsRec;

		        protected int? _ProIsHot;

		        protected int? _ProIsSpec;

		        protected int? _ProIsNew;

		        protected int? _ProSortOrder;

		        protected int? _ProLookCount;

		        protected string _ProJianJie;

		        protected string _ProContent;

		        /// <summary>
		        /// Like _ID, this field is a plain int and cannot hold null. If the column is NULL,
		        /// a freshly created instance keeps the default 0, so 0 cannot be told apart from a
		        /// missing class id.
		        /// </summary>
		        protected int _ProClassId;

		        protected string _ProKey;

		        protected string _ProDescp;

		        protected int? _ProJF;

		        protected string _ProRole;

		        /// <summary>
		        /// Both price fields are nullable decimals, so a row with no price reads as null
		        /// rather than 0m.
		        /// </summary>
		        protected decimal? _ProPrice;

		        protected decimal? _ProPPice;

		        protected string _ProBigPic;

		        protected string _ProTemPath;

		        protected int? _ProFlashId;

		        protected int? _ProVideoId;

		        protected string _ProNews;

		        /// <summary>
		        /// Nullable so a missing date stays null instead of DateTime.MinValue.
		        /// </summary>
		        protected DateTime? _ProAddDate;

		        protected string _ProNum;

		        protected string _ProClassPath;

		        protected string _ProAttName;

		        protected string _ProAttValue;

		        protected string _ProSmallPic;

		        protected string _ProZoomSPic;

		        protected string _ProIds;

		        protected string _ProIndexPic;

		        protected string _ProFeatures;

		        protected string _ProTechnical;

        /// <summary>
        /// 编号
        /// </summary>		
        public int ID
        {
            get { return _ID; }
            set
            {
                // The notification runs before the assignment, so it receives the value being
                // replaced in this._ID. Swapping the two lines would pass the new value as both
                // the old and the new argument. Every setter below follows this order.
                this.OnPropertyValueChange(_.ID, this._ID, value);
                this._ID = value;
            }
        }
        /// <summary>
        /// 长标题
        /// </summary>		
        public string ProLongName
        {
            get { return _ProLongName; }
            set
            {
                this.OnPropertyValueChange(_.ProLongName, this._ProLongName, value);
                this._ProLongName = value;
            }
        }
        /// <summary>
        /// 短标题
        /// </summary>		
        public string ProShortName
        {
            get { return _ProShortName; }
            set
            {
                this.OnPropertyValueChange(_.ProShortName, this._ProShortName, value);
                this._ProShortName = value;
            }
        }
        /// <summary>
        /// 谷虫推荐
        /// </summary>		
        public int? ProGuChun
        {
            get { return _ProGuChun; }
            set
            {
                this.OnPropertyValueChange(_.ProGuChun, this._ProGuChun, value);
                this._ProGuChun = value;
            }
        }
        /// <summary>
        /// 是否发布
        /// </summary>		
        public int? ProIsUp
        {
            get { return _ProIsUp; }
            set
            {
                // The flag is stored as int? with no range check. Any integer, or null, is
                // accepted and handed to the notification unchanged.
                this.OnPropertyValueChange(_.ProIsUp, this._ProIsUp, value);
                this._ProIsUp = value;
            }
        }
        /// <summary>
        /// 是否推荐
        /// </summary>		
        public int? ProIsRec
        {
            get { return _ProIsRec; }
            set
            {
                this.OnPropertyValueChange(_.ProIsRec, this._ProIsRec, value);
                this._ProIsRec = value;
            }
        }
        /// <summary>
        /// 是否热门
        /// </summary>		
        public int? ProIsHot
        {
            get { return _ProIsHot; }
            set
            {
                this.OnPropertyValueChange(_.ProIsHot, this._ProIsHot, value);
                this._ProIsHot = value;
            }
        }
        /// <summary>
        /// 是否精品
        /// </summary>		
        public int? ProIsSpec
        {
            get { return _ProIsSpec; }
            set
            {
                this.OnPropertyValueChange(_.ProIsSpec, this._ProIsSpec, value);
                this._ProIsSpec = value;
            }
        }
        /// <summary>
        /// 是否新品
        /// </summary>		
        public int? ProIsNew
        {
            get { return _ProIsNew; }
            set
            {
                this.OnPropertyValueChange(_.ProIsNew, this._ProIsNew, value);
                this._ProIsNew = value;
            }
        }
        /// <summary>
        /// 排序数字
        /// </summary>		
        public int? ProSortOrder
        {
            get { return _ProSortOrder; }
            set
            {
                this.OnPropertyValueChange(_.ProSortOrder, this._ProSortOrder, value);
                this._ProSortOrder = value;
            }
        }
        /// <summary>
        /// 浏览次数
        /// </summary>		
        public int? ProLookCount
        {
            get { return _ProLookCount; }
            set
            {
                // The setter only stores what it is given. Raising the count is a read, an add and
                // a set done by the caller, and two callers doing this at once can overwrite each
                // other.
                this.OnPropertyValueChange(_.ProLookCount, this._ProLookCount, value);
                this._ProLookCount = value;
            }
        }
        /// <summary>
        /// 简介
        /// </summary>		
        public string ProJianJie
        {
            get { return _ProJianJie; }
            set
            {
                this.OnPropertyValueChange(_.ProJianJie, this._ProJianJie, value);
                this._ProJianJie = value;
            }
        }
        /// <summary>
        /// 产品详细
        /// </summary>		
        public string ProContent
        {
            get { return _ProContent; }
            set
            {
                this.OnPropertyValueChange(_.ProContent, this._ProContent, value);
                this._ProContent = value;
            }
        }
        /// <summary>
        /// 栏目ID
        /// </summary>		
        public int ProClassId
        {
            get { return _ProClassId; }
            set
            {
                // Takes a plain int, so callers cannot clear this column to NULL through the
                // property.
                this.OnPropertyValueChange(_.ProClassId, this._ProClassId, value);
                this._ProClassId = value;
            }
        }
        /// <summary>
        /// 关键词
        /// </summary>		
        public string ProKey
        {
            get { return _ProKey; }
            set
            {
                this.OnPropertyValueChange(_.ProKey, this._ProKey, value);
                this._ProKey = value;
            }
        }
        /// <summary>
        /// 描述
        /// </summary>		
        public string ProDescp
        {
            get { return _ProDescp; }
            set
            {
                this.OnPropertyValueChange(_.ProDescp, this._ProDescp, value);
                this._ProDescp = value;
            }
        }
        /// <summary>
        /// 积分
        /// </summary>		
        public int? ProJF
        {
            get { return _ProJF; }
            set
            {
                this.OnPropertyValueChange(_.ProJF, this._ProJF, value);
                this._ProJF = value;
            }
        }
        /// <summary>
        /// 可见会员
        /// </summary>		
        public string ProRole
        {
            get { return _ProRole; }
            set
            {
                this.OnPropertyValueChange(_.ProRole, this._ProRole, value);
                this._ProRole = value;
            }
        }
        /// <summary>
        /// 会员购买价
        /// </summary>		
        public decimal? ProPrice
        {
            get { return _ProPrice; }
            set
            {
                // Stores the decimal as given, with no rounding or sign check. For example,
                // 12.345m stays 12.345m until storage.
                this.OnPropertyValueChange(_.ProPrice, this._ProPrice, value);
                this._ProPrice = value;
            }
        }
        /// <summary>
        /// 非会员购买价
        /// </summary>		
        public decimal? ProPPice
        {
            get { return _ProPPice; }
            set
            {
                this.OnPropertyValueChange(_.ProPPice, this._ProPPice, value);
                this._ProPPice = value;
            }
        }
        /// <summary>
        /// 产品大图
        /// </summary>		
        public string ProBigPic
        {
            get { return _ProBigPic; }
            set
            {
                this.OnPropertyValueChange(_.ProBigPic, this._ProBigPic, value);
                this._ProBigPic = value;
            }
        }
        /// <summary>
        /// 产品模板
        /// </summary>		
        public string ProTemPath
        {
            get { return _ProTemPath; }
            set
            {
                this.OnPropertyValueChange(_.ProTemPath, this._ProTemPath, value);
                this._ProTemPath = value;
            }
        }
        /// <summary>
        /// 演示动画
        /// </summary>		
        public int? ProFlashId
        {
            get { return _ProFlashId; }
            set
            {
                this.OnPropertyValueChange(_.ProFlashId, this._ProFlashId, value);
                this._ProFlashId = value;
            }
        }
        /// <summary>
        /// 演示视频
        /// </summary>		
        public int? ProVideoId
        {
            get { return _ProVideoId; }
            set
            {
                this.OnPropertyValueChange(_.ProVideoId, this._ProVideoId, value);
                this._ProVideoId = value;
            }
        }
        /// <summary>
        /// 产品动态
        /// </summary>		
        public string ProNews
        {
            get { return _ProNews; }
            set
            {
                this.OnPropertyValueChange(_.ProNews, this._ProNews, value);
                this._ProNews = value;
            }
        }
        /// <summary>
        /// 添加时间
        /// </summary>		
        public DateTime? ProAddDate
        {
            get { return _ProAddDate; }
            set
            {
                // The DateTime is stored with whatever Kind the caller supplies. No conversion to
                // or from UTC happens here.
                this.OnPropertyValueChange(_.ProAddDate, this._ProAddDate, value);
                this._ProAddDate = value;
            }
        }
        /// <summary>
        /// 产品编码
        /// </summary>		
        public string ProNum
        {
            get { return _ProNum; }
            set
            {
                this.OnPropertyValueChange(_.ProNum, this._ProNum, value);
                this._ProNum = value;
            }
        }
        /// <summary>
        /// 栏目路径
        /// </summary>		
        public string ProClassPath
        {
            get { return _ProClassPath; }
            set
            {
                this.OnPropertyValueChange(_.ProClassPath, this._ProClassPath, value);
                this._ProClassPath = value;
            }
        }
        /// <summary>
        /// 产品属性名称
        /// </summary>		
        public string ProAttName
        {
            get { return _ProAttName; }
            set
            {
                this.OnPropertyValueChange(_.ProAttName, this._ProAttName, value);
                this._ProAttName = value;
            }
        }
        /// <summary>
        /// 产品属性
        /// </summary>		
        public string ProAttValue
        {
            get { return _ProAttValue; }
            set
            {
                this.OnPropertyValueChange(_.ProAttValue, this._ProAttValue, value);
                this._ProAttValue = value;
            }
        }
        /// <summary>
        /// 文章缩略图路径
        /// </summary>		
        public string ProSmallPic
        {
            get { return _ProSmallPic; }
            set
            {
                this.OnPropertyValueChange(_.ProSmallPic, this._ProSmallPic, value);
                this._ProSmallPic = value;
            }
        }
        /// <summary>
        /// 文章缩略图路径（放大）
        /// </summary>		
        public string ProZoomSPic
        {
            get { return _ProZoomSPic; }
            set
            {
                this.OnPropertyValueChange(_.ProZoomSPic, this._ProZoomSPic, value);
                this._ProZoomSPic = value;
            }
        }
        /// <summary>
        /// 同类产品编号
        /// </summary>		
        public string ProIds
        {
            get { return _ProIds; }
            set
            {
                this.OnPropertyValueChange(_.ProIds, this._ProIds, value);
                this._ProIds = value;
            }
        }
        /// <summary>
        /// 产品图片组，隔开
        /// </summary>		
        public string ProIndexPic
        {
            get { return _ProIndexPic; }
            set
            {
                this.OnPropertyValueChange(_.ProIndexPic, this._ProIndexPic, value);
                this._ProIndexPic = value;
            }
        }
        /// <summary>
        /// 产品特点
        /// </summary>		
        public string ProFeatures
        {
            get { return _ProFeatures; }
            set
            {
                this.OnPropertyValueChange(_.ProFeatures, this._ProFeatures, value);
                this._ProFeatures = value;
            }
        }
        /// <summary>
        /// 技术参数
        /// </summary>		
        public string ProTechnical
        {
            get { return _ProTechnical; }
            set
            {
                // This is the last property. Its descriptor is the last entry in GetFields, and
                // its backing field is the last entry in GetValues and the last read in SetValues.
                this.OnPropertyValueChange(_.ProTechnical, this._ProTechnical, value);
                this._ProTechnical = value;
            }
        }


        #endregion

        #region GetTable,Identity,PrimaryKey,Fields,Values Methods
        protected override Table GetTable()
        {
            // The string here is the table name. It is separate from the class name, so renaming
            // the class leaves the table unchanged.
            return new Table<Products>("Products");
        }

        protected override Field GetIdentityField()
        {
            // Names ID as the identity column. The same descriptor is also the only primary key
            // below.
            return _.ID;
        }

        protected override Field[] GetPrimaryKeyFields()
        {
            // A single-element array, so the key is ID alone. A composite key would need more
            // descriptors here.
            return new Field[] {
			                _.ID
            };
        }

        protected override Field[] GetFields()
        {
            // Lists all 36 descriptors in one fixed order. GetValues returns the backing fields in
            // exactly this order, so position n of one array belongs to position n of the other.
            // Inserting or reordering an entry in only one array would pair values with the wrong
            // columns.
            return new Field[] {
			                _.ID,
			                _.ProLongName,
			                _.ProShortName,
			                _.ProGuChun,
			                _.ProIsUp,
			                _.ProIsRec,
			                _.ProIsHot,
			                _.ProIsSpec,
			                _.ProIsNew,
			                _.ProSortOrder,
			                _.ProLookCount,
			                _.ProJianJie,
			                _.ProContent,
			                _.ProClassId,
			                _.ProKey,
			                _.ProDescp,
			                _.ProJF,
			                _.ProRole,
			                _.ProPrice,
			                _.ProPPice,
			                _.ProBigPic,
			                _.ProTemPath,
			                _.ProFlashId,
			                _.ProVideoId,
			                _.ProNews,
			                _.ProAddDate,
			                _.ProNum,
			                _.ProClassPath,
			                _.ProAttName,
			                _.ProAttValue,
			                _.ProSmallPic,
			                _.ProZoomSPic,
			                _.ProIds,
			                _.ProIndexPic,
			                _.ProFeatures,
			                _.ProTechnical
            };
        }

        protected override object[] GetValues()
        {
            // Each entry is boxed into an object. A null in a nullable field becomes a null
            // reference, while ID and ProClassId are always boxed ints, 0 if never set.
            return new object[] {
			                _ID,
			                _ProLongName,
			                _ProShortName,
			                _ProGuChun,
			                _ProIsUp,
			                _ProIsRec,
			                _ProIsHot,
			                _ProIsSpec,
			                _ProIsNew,
			                _ProSortOrder,
			                _ProLookCount,
			                _ProJianJie,
			                _ProContent,
			                _ProClassId,
			                _ProKey,
			                _ProDescp,
			                _ProJF,
			                _ProRole,
			                _ProPrice,
			                _ProPPice,
			                _ProBigPic,
			                _ProTemPath,
			                _ProFlashId,
			                _ProVideoId,
			                _ProNews,
			                _ProAddDate,
			                _ProNum,
			                _ProClassPath,
			                _ProAttName,
			                _ProAttValue,
			                _ProSmallPic,
			                _ProZoomSPic,
			                _ProIds,
			                _ProIndexPic,
			                _ProFeatures,
			                _ProTechnical
            };
        }

        protected override void SetValues(IRowReader reader)
        {
			// Each column is checked for NULL before the typed read, because the typed getters are
			// never called on a NULL column. When a column is NULL, the backing field keeps its
			// current value instead of being reset.
			if (!reader.IsDBNull(_.ID))
			{
				// This assigns the backing field directly and does not go through the ID property.
				// Loading a row therefore never calls OnPropertyValueChange.
				this._ID = reader.GetInt32(_.ID);
			}
			if (!reader.IsDBNull(_.ProLongName))
			{
				this._ProLongName = reader.GetString(_.ProLongName);
			}
			if (!reader.IsDBNull(_.ProShortName))
			{
				this._ProShortName = reader.GetString(_.ProShortName);
			}
			if (!reader.IsDBNull(_.ProGuChun))
			{
				this._ProGuChun = reader.GetInt32(_.ProGuChun);
			}
			if (!reader.IsDBNull(_.ProIsUp))
			{
				this._ProIsUp = reader.GetInt32(_.ProIsUp);
			}
			if (!reader.IsDBNull(_.ProIsRec))
			{
				this._ProIsRec = reader.GetInt32(_.ProIsRec);
			}
			if (!reader.IsDBNull(_.ProIsHot))
			{
				this._ProIsHot = reader.GetInt32(_.ProIsHot);
			}
			if (!reader.IsDBNull(_.ProIsSpec))
			{
				this._ProIsSpec = reader.GetInt32(_.ProIsSpec);
			}
			if (!reader.IsDBNull(_.ProIsNew))
			{
				this._ProIsNew = reader.GetInt32(_.ProIsNew);
			}
			if (!reader.IsDBNull(_.ProSortOrder))
			{
				this._ProSortOrder = reader.GetInt32(_.ProSortOrder);
			}
			if (!reader.IsDBNull(_.ProLookCount))
			{
				this._ProLookCount = reader.GetInt32(_.ProLookCount);
			}
			if (!reader.IsDBNull(_.ProJianJie))
			{
				this._ProJianJie = reader.GetString(_.ProJianJie);
			}
			if (!reader.IsDBNull(_.ProContent))
			{
				this._ProContent = reader.GetString(_.ProContent);
			}
			if (!reader.IsDBNull(_.ProClassId))
			{
				// The only other non-nullable int. A NULL here leaves _ProClassId at its current
				// value, which is 0 on a new instance.
				this._ProClassId = reader.GetInt32(_.ProClassId);
			}
			if (!reader.IsDBNull(_.ProKey))
			{
				this._ProKey = reader.GetString(_.ProKey);
			}
			if (!reader.IsDBNull(_.ProDescp))
			{
				this._ProDescp = reader.GetString(_.ProDescp);
			}
			if (!reader.IsDBNull(_.ProJF))
			{
				this._ProJF = reader.GetInt32(_.ProJF);
			}
			if (!reader.IsDBNull(_.ProRole))
			{
				this._ProRole = reader.GetString(_.ProRole);
			}
			if (!reader.IsDBNull(_.ProPrice))
			{
				// The decimal is read straight into the nullable field. A value of 5.50 gives a
				// _ProPrice of 5.50m.
				this._ProPrice = reader.GetDecimal(_.ProPrice);
			}
			if (!reader.IsDBNull(_.ProPPice))
			{
				this._ProPPice = reader.GetDecimal(_.ProPPice);
			}
			if (!reader.IsDBNull(_.ProBigPic))
			{
				this._ProBigPic = reader.GetString(_.ProBigPic);
			}
			if (!reader.IsDBNull(_.ProTemPath))
			{
				this._ProTemPath = reader.GetString(_.ProTemPath);
			}
			if (!reader.IsDBNull(_.ProFlashId))
			{
				this._ProFlashId = reader.GetInt32(_.ProFlashId);
			}
			if (!reader.IsDBNull(_.ProVideoId))
			{
				this._ProVideoId = reader.GetInt32(_.ProVideoId);
			}
			if (!reader.IsDBNull(_.ProNews))
			{
				this._ProNews = reader.GetString(_.ProNews);
			}
			if (!reader.IsDBNull(_.ProAddDate))
			{
				// The value is read as a DateTime and wrapped in the nullable field. Its Kind is
				// whatever the reader returns.
				this._ProAddDate = reader.GetDateTime(_.ProAddDate);
			}
			if (!reader.IsDBNull(_.ProNum))
			{
				this._ProNum = reader.GetString(_.ProNum);
			}
			if (!reader.IsDBNull(_.ProClassPath))
			{
				this._ProClassPath = reader.GetString(_.ProClassPath);
			}
			if (!reader.IsDBNull(_.ProAttName))
			{
				this._ProAttName = reader.GetString(_.ProAttName);
			}
			if (!reader.IsDBNull(_.ProAttValue))
			{
				this._ProAttValue = reader.GetString(_.ProAttValue);
			}
			if (!reader.IsDBNull(_.ProSmallPic))
			{
				this._ProSmallPic = reader.GetString(_.ProSmallPic);
			}
			if (!reader.IsDBNull(_.ProZoomSPic))
			{
				this._ProZoomSPic = reader.GetString(_.ProZoomSPic);
			}
			if (!reader.IsDBNull(_.ProIds))
			{
				this._ProIds = reader.GetString(_.ProIds);
			}
			if (!reader.IsDBNull(_.ProIndexPic))
			{
				this._ProIndexPic = reader.GetString(_.ProIndexPic);
			}
			if (!reader.IsDBNull(_.ProFeatures))
			{
				this._ProFeatures = reader.GetString(_.ProFeatures);
			}
			if (!reader.IsDBNull(_.ProTechnical))
			{
				// This is the last of the 36 guarded reads, in the same column order as GetFields.
				// Reads are looked up by descriptor, so this order exists only to keep the code
				// easy to compare and has no effect on the result.
				this._ProTechnical = reader.GetString(_.ProTechnical);
			}
		}
        #endregion

        #region Equals And HashCode Override

        public override int GetHashCode()
        {
            // Returns the base class's hash and does not combine any column value. Changing a
            // property therefore does not change the hash through this method.
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // A null argument is never equal. The check comes first so that obj.GetType() below
            // cannot be called on null.
            if (obj == null)
            {
                return false;
            }

            // Uses IsAssignableFrom, so an instance of a class derived from Products passes this
            // check. Any unrelated type returns false here.
            if (typeof(Products).IsAssignableFrom(obj.GetType()) == false)
            {
                return false;
            }

            // obj is typed as object, so this == compares references. Two separate Products
            // objects loaded from the same row, with the same ID and the same values, still fail
            // this test.
            if (this == obj)
            {
                return true;
            }

            // Reached for every distinct instance. Equality is identity only and never compares
            // column values such as ID.
            return false;
        }
        #endregion
    }

}
