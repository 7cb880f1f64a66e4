using System.Xml;

namespace GALVATRA.Common
{
    /// <summary>
    /// XML 文档操作类（按 XPath 取节点，读写节点属性）
    /// </summary>
    public class XmlHelper
    {
        /// <summary>
        /// LoadXML 的来源类型
        /// </summary>
        public enum LoadType
        {
            /// <summary>文件路径</summary>
            FilePath
        }

        private XmlDocument _doc = new XmlDocument();

        /// <summary>
        /// 载入 XML 文档
        /// </summary>
        /// <param name="source">文件物理路径</param>
        /// <param name="loadType">来源类型</param>
        public void LoadXML(string source, LoadType loadType)
        {
            _doc.Load(source);
        }

        /// <summary>
        /// 按 XPath 取第一个匹配的节点，没有时返回 null
        /// </summary>
        public XmlNode GetFirstChildNodeFromCriteria(string xPathExpression)
        {
            return _doc.SelectSingleNode(xPathExpression);
        }

        /// <summary>
        /// 取节点的属性值，节点或属性不存在时返回空串
        /// </summary>
        public string GetAttributeValue(XmlNode node, string name)
        {
            XmlAttribute attr = node == null ? null : node.Attributes[name];
            return attr == null ? "" : attr.Value;
        }

        /// <summary>
        /// 修改节点的属性值（属性不存在时添加），节点不存在时返回 false
        /// </summary>
        public bool ModifyNodeAttributeValue(XmlNode node, string name, string value)
        {
            if (node == null)
                return false;
            ((XmlElement)node).SetAttribute(name, value);
            return true;
        }

        /// <summary>
        /// 保存到文件
        /// </summary>
        public void SaveToFile(string path)
        {
            _doc.Save(path);
        }
    }
}
