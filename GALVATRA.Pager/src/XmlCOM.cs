/*
 * Reads and writes settings kept in XML files, in the site's appSettings and in the
 * connectionStrings section of Web.config. Each XmlDocument load clears XmlResolver before
 * loading, and each call reloads its file from disk, so no document is held between calls. Writers
 * change one node in the loaded document and then save the whole file back over the original. The
 * typed appSettings getters all go through GetWebConfigString, which fills SiteCache on a miss. As
 * a result, a value read once is served from the cache for 180 minutes, even if the file changes.
 */
using System;
using System.Configuration;
using System.Data;
using System.Text;
using System.IO;
using System.Xml;
using System.Web.UI.WebControls;
using GALVATRA.Caches;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace GALVATRA.Pager
{
    public static class XmlCOM
    {
        /// <summary>
        /// 通用方法：读取 xml 文件
        /// </summary>
        /// <param name="path">路径</param>
        /// <returns>数据集</returns>
        public static DataSet ReadXml(string path)
        {
            DataSet ds = new DataSet();
            FileStream fs = null;
            StreamReader sr = null;
            try
            {
                // The file is opened read-only and decoded as UTF-8. A missing file or malformed
                // XML throws to the caller, and the finally block still closes whatever was
                // opened.
                fs = new FileStream(path, FileMode.Open, FileAccess.Read);
                sr = new StreamReader(fs, Encoding.UTF8);
                ds.ReadXml(sr);
                return ds;
            }
            finally
            {
                if (fs != null) fs.Close();
                if (sr != null) sr.Close();
            }
        }

        public static string ReadConfig(string name, string key)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            // The name is resolved to "<name>.config" through BUtils.GetMapPath. The lookup takes
            // the first element with the tag anywhere in the document, and an absent tag yields
            // "".
            XmlDoc.Load(BUtils.GetMapPath(name + ".config"));
            XmlNodeList XmlNodeList = XmlDoc.GetElementsByTagName(key);
            if (XmlNodeList.Count == 0) return "";
            XmlNode XmlNode = XmlNodeList[0];
            return XmlNode.InnerText;
        }

        public static void UpdateConfig(string name,string nKey,string nValue)
        {
            // The file is only rewritten when ReadConfig returns non-empty text. A missing key, or
            // a key whose element is empty, is left unchanged with no error, and the file is
            // loaded twice on the update path.
            if (ReadConfig(name, nKey) != "")
            {
                XmlDocument XmlDoc = new XmlDocument();
                XmlDoc.XmlResolver = null;
                XmlDoc.Load(BUtils.GetMapPath(name + ".config"));
                XmlNodeList XmlNodeList = XmlDoc.GetElementsByTagName(nKey);
                XmlNode XmlNode = XmlNodeList[0];
                XmlNode.InnerText = nValue;
                //修改之后的保存方法
                XmlTextWriter XmlSave = new XmlTextWriter(new StreamWriter(BUtils.GetMapPath(name + ".config")));
                XmlSave.Formatting = Formatting.Indented;
                XmlDoc.WriteTo(XmlSave);
                XmlSave.Close();
            }
        }

        public static string GetConfigValue(string Target)
        {
            return GetConfigValue(Target, BUtils.GetMapPath("~/GALVATRA.config"), false);
        }

        /// <summary>
        /// Target is an XPath evaluated from the root element, and cdata must hold at least one
        /// flag because cdata[0] is read whenever the array is non-null. For
        /// &lt;a&gt;&lt;![CDATA[x&lt;y]]&gt;&lt;/a&gt;, a true flag returns "x&lt;y" and false
        /// returns "&lt;![CDATA[x&lt;y]]&gt;".
        /// </summary>
        public static string GetConfigValue(string Target, string XmlPath, params bool[] cdata)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;

            XmlDoc.Load(XmlPath);
            XmlElement Root = XmlDoc.DocumentElement;
            XmlNode XmlNode = Root.SelectSingleNode(Target);
            if (XmlNode != null)
            {
                if (cdata != null && cdata[0])
                {
                    return XmlNode.InnerText;
                }
                else
                {
                    return XmlNode.InnerXml;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        public static bool SetConfigValue(string Target, string TargetValue)
        {
            return SetConfigValue(Target, BUtils.GetMapPath("~/GALVATRA.config"), TargetValue, false);
        }

        /// <summary>
        /// Returns false without saving when Target matches nothing. Otherwise the whole document
        /// is written back to XmlPath and true is returned.
        /// </summary>
        public static bool SetConfigValue(string Target, string XmlPath, string TargetValue, params bool[] cdata)
        {
            XmlDocument XmlDoc = new XmlDocument();
            XmlDoc.XmlResolver = null;
            XmlDoc.Load(XmlPath);
            XmlElement Root = XmlDoc.DocumentElement;
            XmlNode XmlNode = Root.SelectSingleNode(Target);
            if (XmlNode != null)
            {
                if (cdata != null && cdata[0])
                {
                    // InnerText escapes the value, so "<" and "&" are stored as text rather than
                    // parsed.
                    XmlNode.InnerText = TargetValue;
                }
                else
                {
                    // When cdata is false the value is parsed as markup, so the stored content is
                    // TargetValue read as XML; text containing "<" or "&" that is not well-formed
                    // makes InnerXml throw and nothing is saved.
                    XmlNode.InnerXml = TargetValue;
                }
                XmlDoc.Save(XmlPath);
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获取 web.Config 数据
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>数据</returns>
        public static string ReadWebConfig(string key, string defaultValue)
        {
            try
            {
                // Any failure reading appSettings, as well as a missing key, returns defaultValue.
                object obj = ConfigurationManager.AppSettings[key];
                return obj == null ? defaultValue : (string)obj;
            }
            catch
            {
                return defaultValue;
            }
        }
        /// <summary>
        /// 获取 string 类型的值
        /// </summary>
        /// <param name="key">值名</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>值</returns>
        public static string GetWebConfigString(string key, string defaultValue)
        {
            // The cache key is the appSettings key itself, and whatever ReadWebConfig returns is
            // cached, including the default. If the first caller passes "10" for a missing key,
            // later callers get "10" for 180 minutes whatever default they pass.
            object obj = SiteCache.Get(key);
            if (obj == null)
            {
                try
                {
                    obj = ReadWebConfig(key, defaultValue);
                    if (obj != null)
                    {
                        // TimeSpan.Zero gives a fixed 180-minute expiry with no sliding renewal on
                        // access.
                        SiteCache.SetCache(key, obj, DateTime.Now.AddMinutes(180), TimeSpan.Zero);
                    }
                }
                catch
                {
                }
            }
            // A null defaultValue for a missing key leaves obj null here, so ToString throws
            // NullReferenceException.
            return obj.ToString();
        }
        /// <summary>
        /// 获取 bool 类型数据
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>值</returns>
        public static bool GetWebConfigBool(string key, string defaultValue)
        {
            bool tbool = false;
            string tstring = GetWebConfigString(key, defaultValue);
            if ((null != tstring) && (string.Empty != tstring) && ("" != tstring))
            {
                try
                {
                    // bool.Parse accepts only "true" or "false", ignoring case and surrounding
                    // whitespace. Anything else, such as "1", falls back to false.
                    tbool = bool.Parse(tstring);
                }
                catch (FormatException)
                {
                }
            }
            return tbool;
        }
        /// <summary>
        /// 获取 decimal 类型的值
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>值</returns>
        public static decimal GetWebConfigDecimal(string key, string defaultValue)
        {
            decimal tdecimal = 0;
            string tstring = GetWebConfigString(key, defaultValue);

            if ((null != tstring) && (string.Empty != tstring) && ("" != tstring))
            {

                try
                {
                    // The parse uses the current culture's number format. Only FormatException is
                    // caught, so a value too large for decimal throws OverflowException to the
                    // caller.
                    tdecimal = decimal.Parse(tstring);
                }
                catch (System.FormatException)
                {
                }
            }
            return tdecimal;
        }
        /// <summary>
        /// 获取 int 类型的值
        /// </summary>
        /// <param name="key">Key</param>
        /// <param name="defaultValue">默认值</param>
        /// <returns>int值</returns>
        public static int GetWebConfigInt(string key, string defaultValue)
        {
            int tint = 0;
            string tstring = GetWebConfigString(key, defaultValue);

            if ((null != tstring) && (string.Empty != tstring) && ("" != tstring))
            {

                try
                {
                    // Text like "12.0" gives FormatException and returns 0, while "2147483648"
                    // throws OverflowException, which is not caught.
                    tint = int.Parse(tstring);
                }
                catch (System.FormatException)
                {
                }
            }
            return tint;
        }

        //设置链接串
        public static bool SetConn(string ConnName, string ConnValue)
        {
            string st = BUtils.GetMapPath("~/Web.config");
            XmlDocument tXmlDoc = new XmlDocument();
            tXmlDoc.XmlResolver = null;
            tXmlDoc.Load(st);
            bool isl = false;
            // Every add element whose name matches ConnName exactly, including case, is updated,
            // not just the first.
            foreach (XmlNode node in tXmlDoc["configuration"]["connectionStrings"])
            {
                if (node.Name == "add")
                {
                    if (node.Attributes.GetNamedItem("name").Value == ConnName)
                    {
                        node.Attributes.GetNamedItem("connectionString").Value = ConnValue;
                        isl = true;
                    }
                }
            }
            // The file is saved even when no entry matched, and the return value reports whether
            // any did.
            tXmlDoc.Save(st);
            return isl;
        }

        //获取链接串
        public static string GetConn(string ConnName)
        {
            string XmlPath = BUtils.GetMapPath("~/Web.config");
            XmlDocument tXmlDoc = new XmlDocument();
            tXmlDoc.XmlResolver = null;
            tXmlDoc.Load(XmlPath);
            foreach (XmlNode node in tXmlDoc["configuration"]["connectionStrings"])
            {
                if (node.Name == "add")
                {
                    // Unlike SetConn, the match here ignores case, so "Main" finds an entry named
                    // "main" here but is not updated by SetConn. The first match is returned.
                    if (node.Attributes.GetNamedItem("name").Value.ToLower() == ConnName.ToLower())
                    {
                        return node.Attributes.GetNamedItem("connectionString").Value;
                    }
                }
            }
            return string.Empty;
        }

    }//the end.
}
