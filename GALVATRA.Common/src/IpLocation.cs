/*
 * Holds an unsigned IP range with its country and city.
 */
namespace GALVATRA.Common
{
	public struct IpLocation
	{
		public uint IpStart;

		public uint IpEnd;

		public string Country;

		public string City;
	}
}
