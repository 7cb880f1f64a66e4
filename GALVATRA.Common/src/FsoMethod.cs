/*
 * Defines a three-way choice between folders, files or both.
 */
using System.Data.OleDb;
using System.IO;
using System.Security.Principal;


namespace GALVATRA.Common
{
	public enum FsoMethod
	{
		Folder = 0,
		File = 1,
		All = 2
	}
}
