using System.Linq;
using System.Net.NetworkInformation;

public class MacFinder
{
	// The hardware addresses of this machine's network interfaces, in upper-case hex, as the coin
	// register names a machine.
	public static string[] GetMacAddress()
	{
		return NetworkInterface.GetAllNetworkInterfaces().Select(n => n.GetPhysicalAddress().ToString()).ToArray();
	}
}
