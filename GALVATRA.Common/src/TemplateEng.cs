/*
 * Reads a template file from the path UrlOper.GetMapPath returns for File and appends a hidden
 * span showing the current time, Utils.SystemVersion and Utils.DBOption.
 */
using System;
using GALVATRA.Common;

namespace GALVATRA.Common
{
	/// <summary>
	/// 模板解析类 Templates.config
	/// </summary>
	public class TemplateEng
	{
		public string SiteTemplates (string File)
		{
			string Read="";
			Read+=FileSystemObject.ReadFile(UrlOper.GetMapPath(File));
            Read += "<span style=\"display:none\">Published at " + DateTime.Now.ToString() + ", Powered By " + Utils.SystemVersion + " ("+Utils.DBOption+") www.sample-site.example</span>";
			return Read;
		}
	}
}
