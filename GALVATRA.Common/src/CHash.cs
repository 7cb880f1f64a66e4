/*
 * Wraps a Hashtable of string keys and adds three ways to fill it: from a "k=v," string, from
 * alternating key/value arguments, or from an object's public fields. Typed getters turn a missing
 * or null-like value into a default. ContainsKey(string, bool) is the shared lookup that
 * CopyByPrefix and UniteWith use to decide whether to add, overwrite or skip a key. Transform goes
 * the other way: it builds an instance of a type and fills its public fields of five simple types
 * from keys with the same names. Dispose only empties the table.
 */
using System;
using System.Data;
using System.Reflection;
using System.Security;
namespace GALVATRA.Common
{
    public class CHash : System.Collections.Hashtable, IDisposable
    {
        #region CHash 构造
        /// <summary>
        /// 构造函数
        /// </summary>
        public CHash()
            : base()
        { }

        /// <summary> 
        /// 串构造Hash
        /// </summary> 
        /// <param name="KeyValues">1=2,3=4,5=6 注:以","结尾</param> 
        public CHash(string KeyValues)
            : base()
        {
            // Each comma-separated segment is one pair. For "1=2,3=4," the trailing comma yields
            // an empty last segment, which splits into a single part and fails the length check
            // below.
            string[] strAry = KeyValues.Split(Convert.ToChar(","));
            for (int i = 0; i < strAry.Length; i++)
            {
                string[] KeyValue = strAry[i].Split(Convert.ToChar("="));
                // Segments with no '=' or with more than one, such as "a=b=c", are dropped, as are
                // pairs whose key PageValidator.IsNull rejects. A key repeated in the string makes
                // Hashtable.Add throw.
                if (KeyValue.Length == 2 && !PageValidator.IsNull(KeyValue[0]))
                {
                    // Values are stored as strings; the typed getters convert them when read.
                    this.Add(KeyValue[0], KeyValue[1]);
                }
            }
        }
        /// <summary> 
        /// 对象构造Hash
        /// </summary> 
        /// <param name="KeyValues">1,2,4,5</param> 
        public CHash(params object[] KeyValues)
            : base()
        {
            // Arguments are read two at a time as key, then value: new CHash("id", 5, "name", "x")
            // stores id→5 and name→"x". A call with a single string argument binds to the string
            // constructor instead, by overload resolution.
            for (int i = 0; i < KeyValues.Length; i += 2)
            {
                // A pair is kept only when its key is exactly of type string, a value follows it,
                // and PageValidator.IsNull rejects neither. A trailing key with no value after it
                // is ignored.
                if (!PageValidator.IsNull(KeyValues[i])
                    && KeyValues[i].GetType() == typeof(string)
                    && KeyValues.Length > i + 1
                    && !PageValidator.IsNull(KeyValues[i + 1]))
                {
                    this.Add(KeyValues[i].ToString(), KeyValues[i + 1]);
                }
            }
        }

        /// <summary> 
        /// 类型解析构造Hash
        /// </summary> 
        /// <param name="ComeType">类型</param> 
        /// <param name="Object">类型</param> 
        public CHash(Type ComeType, object Object)
        {
            // GetFields() with no flags returns only public fields, so properties and private
            // fields are not copied. Object must be an instance of ComeType for GetValue to read
            // instance fields.
            FieldInfo[] iFields = ComeType.GetFields();
            foreach (FieldInfo iField in iFields)
            {
                if (!PageValidator.IsNull(iField.GetValue(Object)))
                {
                    // The key is the field name, in its declared case.
                    this.Add(iField.Name, iField.GetValue(Object)); ;
                }
            }
        }
        #endregion

        #region 方法

        #region ContainsKey
        /// <summary>
        /// 查找是否存在KEY
        /// </summary>
        /// <param name="Key">键</param>
        /// <param name="IgnoreCase">忽略大小写</param>
        /// <returns>存在则返回</returns>
        public string ContainsKey(string Key, bool IgnoreCase)
        {
            // Scans the keys one by one, casting each to string, so a non-string key throws here.
            // Returns the stored spelling of the matching key, or string.Empty when none matches;
            // callers test the result against the empty string.
            foreach (string iKey in this.Keys)
            {
                if (IgnoreCase)
                {
                    // Both sides are lowercased, so looking up "UserId" finds a stored "userid"
                    // and returns "userid".
                    if (TypeCon.ToString(iKey).ToLower() == TypeCon.ToString(Key).ToLower())
                    {
                        return iKey;
                    }
                }
                else
                {
                    if (iKey == Key)
                    {
                        return iKey;
                    }
                }
            }
            return string.Empty;
        }
        #endregion

        #region CopyByPrefix
        /// <summary>
        /// 拷贝符合前缀的key
        /// </summary>
        /// <param name="Prefix">key前缀</param>
        /// <param name="Hash">目标hash</param>
        public void CopyByPrefix(string Prefix, ref CHash Hash)
        {
            // A null target is left untouched.
            if (Hash != null)
            {
                foreach (string iKey in this.Keys)
                {
                    // Only keys that begin with Prefix are copied, and every occurrence of Prefix
                    // is removed from the new name. With Prefix "user_", the key "user_name" lands
                    // in Hash as "name".
                    if (iKey.StartsWith(Prefix))
                    {
                        // A name Hash does not yet hold is added. Otherwise the value is assigned
                        // through the indexer, because Add would throw on a duplicate key.
                        if (Hash.ContainsKey(iKey.Replace(Prefix, ""), true) == string.Empty)
                        {
                            Hash.Add(iKey.Replace(Prefix, ""), this[iKey]);
                        }
                        else
                        {
                            Hash[iKey.Replace(Prefix, "")] = this[iKey];
                        }
                    }
                }
            }
        }
        #endregion

        #region Dispose
        /// <summary>
        /// 清空对象
        /// </summary>
        public void Dispose()
        {
            // Dispose only removes the entries; the instance can still be used afterwards.
            this.Clear();
        }
        #endregion

        #region 获取值

        #region GetBool
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回False</returns> 
        public bool GetBool(string Key)
        {
            // The Hashtable indexer yields null for a missing key, so a missing key and a value
            // PageValidator.IsNull rejects both give false. Every other value goes through
            // TypeCon.StrToBool.
            if (PageValidator.IsNull(this[Key]))
            {
                return false;
            }
            else
            {
                return TypeCon.StrToBool(this[Key]);
            }
        }
        #endregion

        #region GetDateTime
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回当前时间</returns> 
        public DateTime GetDateTime(string Key)
        {
            if (PageValidator.IsNull(this[Key]))
            {
                // The fallback is the clock time at the moment of the call.
                return DateTime.Now;
            }
            else
            {
                return TypeCon.CDate(this[Key]);
            }
        }
        #endregion

        #region GetDouble
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回0</returns> 
        public double GetDouble(string Key)
        {
            // Missing or null-like values give 0; anything else is converted by TypeCon.CDouble.
            if (PageValidator.IsNull(this[Key]))
            {
                return 0;
            }
            else
            {
                return TypeCon.CDouble(this[Key]);
            }
        }
        #endregion

        #region GetInt
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回0</returns> 
        public int GetInt(string Key)
        {
            // Missing or null-like values give 0; anything else is converted by TypeCon.ToInt.
            if (PageValidator.IsNull(this[Key]))
            {
                return 0;
            }
            else
            {
                return TypeCon.ToInt(this[Key]);
            }
        }
        #endregion

        #region GetLong
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回0</returns> 
        public long GetLong(string Key)
        {
            // Missing or null-like values give 0; anything else is converted by TypeCon.ToLong.
            if (PageValidator.IsNull(this[Key]))
            {
                return 0;
            }
            else
            {
                return TypeCon.ToLong(this[Key]);
            }
        }
        #endregion

        #region GetString
        /// <summary> 
        /// 返回For指定键的值 
        /// </summary> 
        /// <param name="Key">Key</param> 
        /// <returns>For指定键的值，如果不存在指定的键，则返回空</returns> 
        public string GetString(string Key)
        {
            if (PageValidator.IsNull(this[Key]))
            {
                return string.Empty;
            }
            else
            {
                // A value of any type is returned as its ToString() text.
                return this[Key].ToString();
            }
        }
        #endregion

        #endregion

        #region Transform
        /// <summary> 
        /// 转换 Hash to 指定类型对象
        /// </summary> 
        public object Transform(Type ToType)
        {
            // CreateInstance with null arguments runs the parameterless constructor. NonPublic is
            // included, so a non-public one is accepted. A type with no parameterless constructor
            // makes InvokeMember throw.
            object ToObject = ToType.InvokeMember(null, BindingFlags.Instance | BindingFlags.DeclaredOnly | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.CreateInstance, null, null, null);

            // Only public fields are filled; properties are left as the constructor set them.
            FieldInfo[] iFields = ToType.GetFields();
            foreach (FieldInfo iField in iFields)
            {
                string tName = iField.FieldType.FullName;
                // Switches on the field's full type name. Int32, Int64, String, DateTime and
                // Boolean fields are set from the key with the same name, looked up
                // case-sensitively. Fields of any other type keep their initial value.
                switch (tName)
                {
                    case "System.Int32":
                        // The field is set even when the key is missing; in that case null is
                        // passed to the TypeCon conversion.
                        iField.SetValue(ToObject, TypeCon.ToInt(this[iField.Name]));
                        break;
                    case "System.Int64":
                        iField.SetValue(ToObject, TypeCon.ToLong(this[iField.Name]));
                        break;
                    case "System.String":
                        iField.SetValue(ToObject, TypeCon.ToString(this[iField.Name]));
                        break;
                    case "System.DateTime":
                        iField.SetValue(ToObject, TypeCon.CDate(this[iField.Name]));
                        break;
                    case "System.Boolean":
                        iField.SetValue(ToObject, TypeCon.StrToBool(this[iField.Name]));
                        break;
                    default:
                        break;
                }
            }

            return ToObject;
        }
        #endregion

        #region UniteWith
        /// <summary>
        /// 加入指定HASH
        /// </summary>
        /// <param name="Hash"></param>
        public void UniteWith(CHash Hash)
        {
            // A null argument is ignored.
            if (Hash != null)
            {
                foreach (string iKey in Hash.Keys)
                {
                    // A key already present here, compared case-insensitively, keeps this table's
                    // value, and only new keys are added. For this {a:1} and Hash {A:2, b:3}, the
                    // result is {a:1, b:3}.
                    if (string.IsNullOrEmpty(ContainsKey(iKey, true)))
                    {
                        this.Add(iKey, Hash[iKey]);
                    }
                }
            }
        }
        #endregion

        #endregion
    }
}
