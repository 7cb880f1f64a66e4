/*
 * Builds Access-catalog schema pieces through ADOX and assembles an ALTER TABLE statement from a
 * queue of field definitions. The add_Columns overloads chain down to the seven-argument version,
 * which fills in a new column and appends it to the given table. AddFieldItem and AddFilename
 * share one static list. Callers queue fields with AddFieldItem, then call AddFilename once to get
 * the SQL, which also empties the list for the next table. Because the list is static, every
 * caller in the process shares the same queue.
 */
using System;
using ADOX;

namespace GALVATRA.Common
{
    /// <summary>
    /// Ace数据库操作.
    /// </summary>
    public class DbKeyItem
    {
        /// <summary>
        /// fieldName is compared with == in AddFieldItem, so the duplicate check is case-sensitive.
        /// </summary>
        public string fieldName;
        public string fieldValue;
        public DbKeyItem(string _fieldName,string _fieldValue)
        {
            fieldName=_fieldName;
            fieldValue=_fieldValue;
        }
    }
    public class CreateDB
    {
        /** 
        * 添加Column. 
        * @param cat                Catalog 
        * @param myTab              Table 
        * @param columnName         列名 
        * @param Description        描述 
        * @param dataType           型别 
        * @param isAutoIncrement    是否自动增长 
        * @return 
        */  
        public static Column add_Columns(Catalog cat, Table myTab, String columnName, String Description, DataTypeEnum dataType, int columSize, bool isAutoIncrement)    
        {   
            Column col = new ColumnClass();
            // ParentCatalog is set before the Properties lookups because ADOX exposes provider
            // properties such as Description and AutoIncrement only once the column is tied to a
            // catalog.
            col.ParentCatalog = cat;
            col.Type = dataType;
            col.Name = columnName;
            col.Properties["Description"].Value =Description;
            col.Properties["AutoIncrement"].Value=isAutoIncrement;   
            myTab.Columns.Append(col, DataTypeEnum.adInteger,columSize);    
            return col;   
        }
        public static Column add_Columns(Catalog cat, Table myTab, String columnName, String Description, DataTypeEnum dataType, int columSize)
        {
           // Defaults isAutoIncrement to false; the shorter overload below also passes a size of
           // 0.
           return  add_Columns(cat,myTab,columnName,Description,dataType,columSize,false);
        }
        public static Column add_Columns(Catalog cat, Table myTab, String columnName, String Description, DataTypeEnum dataType)
        {
            return add_Columns(cat, myTab, columnName, Description, dataType, 0);
        }
        protected static System.Collections.ArrayList alFieldItems=new System.Collections.ArrayList(10);
        /// <summary>
        /// 添加新字段(字段名，类型)
        /// </summary>
        /// <param name="_fieldName"></param>
        /// <param name="_fieldType"></param>
        public static void AddFieldItem(string _fieldName,object _fieldType)
        {
            // A linear scan: a name already queued throws ArgumentException and leaves the queue
            // unchanged.
            for(int i=0;i<alFieldItems.Count;i++)
            {
                if(((DbKeyItem)alFieldItems[i]).fieldName==_fieldName)
                {
                    throw new System.ArgumentException("The field name has existed!");
                }
            }
            // The type is stored as its ToString text, so any object whose text is valid SQL type
            // syntax works, such as "int" or "text(50)".
            alFieldItems.Add(new DbKeyItem(_fieldName,_fieldType.ToString()));
        }
        /// <summary>
        /// 添加不同类型的字段名
        /// </summary>
        /// <param name="TableName">表名</param>
        /// <returns>返回完整的Sql命令</returns>
        public static string AddFilename(string TableName)
        {
            int i;
            string FilenameString="";
            for(i=0;i<alFieldItems.Count;i++)
            {
                // Example: with ("Age","int") and ("Name","text(50)") queued and table Users, this
                // builds "Age int,Name text(50)," and the result is "alter table Users add Age
                // int,Name text(50)".
                FilenameString+=((DbKeyItem)alFieldItems[i]).fieldName+" "+((DbKeyItem)alFieldItems[i]).fieldValue+",";

            }
            FilenameString=FilenameString.TrimEnd(',');
            FilenameString="alter table "+TableName+" add "+FilenameString;
            // Clearing here lets the next table start from an empty queue; with nothing queued,
            // the result is just "alter table T add ".
            alFieldItems.Clear();
            return FilenameString;
        }
    }
}
