/*
 * Reads and edits one XML file on disk, which by default is web.config under Current.PhysicalPath,
 * by selecting single nodes with XPath. AddNode, GetNodeAttributeValue and SetNodeAttributeValue
 * each load the whole file again and take the first node that matches Path. The two writers then
 * save the whole document back to the same path, so nothing is cached between calls. When
 * Namespace is set, every step of the path gets the prefix Xcfg, bound to that URI, so set it
 * before the calls it should affect. If a path matches nothing, the writers leave the file
 * untouched and the reader returns an empty string.
 */
using System;
using System.Xml;
namespace GALVATRA.Common
{
    /// <summary>
    /// CXml。XMl控制器
    /// </summary>
    public class CXml
    {
        #region 字段
        /// <summary>
        /// Namespace URI for element lookups. When PageValidator.IsNull reports it as empty, paths
        /// are used exactly as given.
        /// </summary>
        private string _Namespace;
        private string _XmlPath;
        #endregion

        #region 初值化
        /// <summary>
        /// 初值化
        /// </summary>
        public CXml()
        {
            // The file name is appended with no separator, so PhysicalPath must already end with
            // one.
            _XmlPath = Current.PhysicalPath + "web.config";
        }
        /// <summary>
        /// 初值化
        /// </summary>
        /// <param name="XmlPath">XMl物理路径</param>
        public CXml(string XmlPath)
        {
            _XmlPath = XmlPath;
        }
        #endregion       

        #region 方法
        /// <summary>
        /// 添加一个XMl节点
        /// </summary>
        /// <param name="Path">节点父路径</param>
        /// <param name="Node">节点名称</param>
        public void AddNode(string Path, string Node)
        {
            XmlNode xmlNode;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(_XmlPath);
            if (!PageValidator.IsNull(_Namespace))
            {
                XmlNamespaceManager xmln = new XmlNamespaceManager(xmlDoc.NameTable);
                xmln.AddNamespace("Xcfg", _Namespace);
                // Each "/" becomes "/Xcfg:", so "/configuration/appSettings" turns into
                // "/Xcfg:configuration/Xcfg:appSettings". Path must therefore start with "/" and
                // name elements without prefixes.
                xmlNode = xmlDoc.SelectSingleNode(Path.Replace("/", "/Xcfg:"), xmln);
            }
            else
            {
                xmlNode = xmlDoc.SelectSingleNode(Path);
            }
            if (xmlNode != null)
            {
                // The element is created in the Namespace URI when one is set and always appended
                // as the last child, even if one with that name already exists.
                XmlNode xmlNode1 = xmlDoc.CreateNode(XmlNodeType.Element, Node, PageValidator.IsNull(_Namespace) ? null : _Namespace);
                xmlNode.AppendChild(xmlNode1);
                // Saving rewrites the whole file from the in-memory document, and it only happens
                // when the parent was found.
                xmlDoc.Save(_XmlPath);
            }
            xmlDoc = null;
        }
        /// <summary>
        /// 获取制定节点的属性值
        /// </summary>
        /// <param name="Path">节点路径</param>
        /// <param name="Attribute">属性Key值</param>
        /// <returns></returns>
        public string GetNodeAttributeValue(string Path, string Attribute)
        {
            XmlNode xmlNode;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(_XmlPath);
            if (!PageValidator.IsNull(_Namespace))
            {
                XmlNamespaceManager xmln = new XmlNamespaceManager(xmlDoc.NameTable);
                xmln.AddNamespace("Xcfg", _Namespace);
                xmlNode = xmlDoc.SelectSingleNode(Path.Replace("/", "/Xcfg:"), xmln);
            }
            else
            {
                xmlNode = xmlDoc.SelectSingleNode(Path);

            }
            if (xmlNode != null)
            {
                // Attributes is indexed by qualified name. A missing attribute and a missing node
                // both give string.Empty, so the caller cannot tell an empty value from an absent
                // one.
                if (xmlNode.Attributes[Attribute] != null)
                {
                    xmlDoc = null;
                    return xmlNode.Attributes[Attribute].InnerText;
                }
                else
                {
                    xmlDoc = null;
                    return string.Empty;
                }
            }
            else
            {
                xmlDoc = null;
                return string.Empty;
            }
        }
        /// <summary>
        /// 设置指定节点的属性值
        /// </summary>
        /// <param name="Path">节点路径</param>
        /// <param name="Attribute"></param>
        /// <param name="Value"></param>
        public void SetNodeAttributeValue(string Path, string Attribute, string Value)
        {
            XmlNode xmlNode;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(_XmlPath);
            if (!PageValidator.IsNull(_Namespace))
            {
                XmlNamespaceManager xmln = new XmlNamespaceManager(xmlDoc.NameTable);
                xmln.AddNamespace("Xcfg", _Namespace);
                xmlNode = xmlDoc.SelectSingleNode(Path.Replace("/", "/Xcfg:"), xmln);
            }
            else
            {
                xmlNode = xmlDoc.SelectSingleNode(Path);
            }
            if (xmlNode != null)
            {
                if (xmlNode.Attributes[Attribute] != null)
                {
                    // An existing attribute is overwritten in place. Otherwise a new attribute
                    // with no namespace is created and appended after the node's other attributes.
                    xmlNode.Attributes[Attribute].InnerText = Value;
                }
                else
                {
                    XmlAttribute xmlAttributes = xmlDoc.CreateAttribute(Attribute);
                    xmlAttributes.Value = Value;
                    xmlNode.Attributes.Append(xmlAttributes);
                }
                xmlDoc.Save(_XmlPath);
            }
            xmlDoc = null;
        }
        #endregion

        #region 属性
        /// <summary>
        /// 命名空间
        /// </summary>
        public string Namespace
        {
            // Each method reads this when it is called, so a change applies from the next call on.
            set { _Namespace = value; }
            get { return _Namespace; }
        }
        #endregion
    }
}
