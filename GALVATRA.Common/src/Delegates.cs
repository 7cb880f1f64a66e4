/*
 * Declares callback signatures for download completion and progress, and for handlers that return
 * strings.
 */
namespace GALVATRA.Common
{
	public delegate void DownloadCompleteHandler(string filename, byte[] data);

	public delegate void DownloadProgressHandler(string filename, int totalBytes, int bytesRead);

	public delegate string SetXColumnHandler(string ora_Str);

	public delegate string Templehandler(object sender);
}
