/*
 * Exposes system settings from two cached sources: SystemData rows from the database and
 * App_Data/SysSetting.xml. The constructor reads seven attributes from the XML, so creating an
 * instance loads the file into the cache if it is not already there. Lookups by id search the
 * cached row list. ClearCache drops both entries so the next access reloads them, and Delete
 * clears the cache before removing the row.
 */
using System;
using MySoft.Data;
using GALVATRA.Caches;
using GALVATRA.Model;
using GALVATRA.Pager;
using GALVATRA.Common;

namespace PRINOFEN.Web
{
    public class GALVATRA_SystemData
    {
        /// <summary>
        /// These initial values are replaced in the constructor by whatever the XML attribute
        /// lookup returns.
        /// </summary>
        public string IsHtml = string.Empty;
        public string Tem_Index = "Index.html";
        public string Tem_CIndex = "Index.html";
        public string Tem_EnIndex = "Index.html";
        public string Tem_EnCIndex = "Index.html";

        public string ThumbSize_Other = "";
        public string ThumbSize_Pro = "";


        public GALVATRA_SystemData()
        {
            IsHtml = GetAttributeValue("/SysSetting/IsHtml", "value");
            Tem_Index = GetAttributeValue("/SysSetting/Tem_Index", "value");
            Tem_CIndex = GetAttributeValue("/SysSetting/Tem_CIndex", "value");
            Tem_EnIndex = GetAttributeValue("/SysSetting/Tem_EnIndex", "value");
            Tem_EnCIndex = GetAttributeValue("/SysSetting/Tem_EnCIndex", "value");
            ThumbSize_Other = GetAttributeValue("/SysSetting/ThumbSize_Other", "value");
            ThumbSize_Pro = GetAttributeValue("/SysSetting/ThumbSize_Pro", "value");
        }

        public SourceList<SystemData> GetAllIlist()
        {
            if (GALVATRAPage.GetCache("SystemData") == null)
            {
                GALVATRAPage.SCache("SystemData", DbSession.Default.From<SystemData>().ToList());
            }

            return (SourceList<SystemData>)GALVATRAPage.GetCache("SystemData");

        }

        public XmlHelper GetSysSetting()
        {
            if (GALVATRAPage.GetCache("SysSetting") == null)
            {
                XmlHelper fileXml = new XmlHelper();
                fileXml.LoadXML(UrlOper.GetMapPath("~/App_Data/SysSetting.xml"), XmlHelper.LoadType.FilePath);
                GALVATRAPage.SCache("SysSetting", fileXml);
            }
            return (XmlHelper)GALVATRAPage.GetCache("SysSetting");
        }

        public SystemData GetModel(int Id)
        {

            return GetAllIlist().Find(delegate(SystemData p) { return p.ID == Id; });

        }

        public bool ClearCache()
        {
            GALVATRAPage.DelCache("SysSetting");
            return GALVATRAPage.DelCache("SystemData");

        }

        public int Delete(int Id)
        {
            ClearCache();
            return DbSession.Default.Delete<SystemData>(SystemData._.ID == Id);

        }

        public string GetAttributeValue(string xPathExpression, string Name)
        {
            // The value comes from the first node matching the XPath, for example
            // /SysSetting/IsHtml with Name "value".
            return GetSysSetting().GetAttributeValue(GetSysSetting().GetFirstChildNodeFromCriteria(xPathExpression), Name);
        }

        public bool ModifyNodeAttributeValue(XmlHelper xmlhelper, string xPathExpression, string Name, string Value)
        {
            // This works on the XmlHelper the caller passes in, not the one from GetSysSetting,
            // and edits the first node that matches the XPath.
            return xmlhelper.ModifyNodeAttributeValue(xmlhelper.GetFirstChildNodeFromCriteria(xPathExpression), Name, Value);
        }

    }
}
