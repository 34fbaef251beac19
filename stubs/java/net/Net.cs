// Stand-in for java.net.URL, InetAddress, NetworkInterface and their exceptions (Java class library), over System.Net.
namespace java.net
{
	public sealed class URL : java.lang.Object
	{
		private readonly string spec;
		private readonly System.Func<System.IO.Stream> opener;

		/// <summary>
		/// Holds only its text and a way to open a stream; unlike Java's URL it offers no parsing
		/// or getters for protocol, host or path.
		/// </summary>
		internal URL(string spec, System.Func<System.IO.Stream> opener) { this.spec = spec; this.opener = opener; }

		internal System.IO.Stream open() { return opener(); }

		public override string toString() { return spec; }
	}

	public class InetAddress : java.lang.Object
	{
		private readonly System.Net.IPAddress address;

		private InetAddress(System.Net.IPAddress address) { this.address = address; }

		public static InetAddress getLocalHost()
		{
			string host = System.Net.Dns.GetHostName();
			try
			{
				System.Net.IPAddress[] addresses = System.Net.Dns.GetHostAddresses(host);
				foreach (System.Net.IPAddress a in addresses)
					if (a.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) return new InetAddress(a);
				if (addresses.Length > 0) return new InetAddress(addresses[0]);
			}
			catch (System.Net.Sockets.SocketException e) { throw new UnknownHostException(host + ": " + e.Message); }
			throw new UnknownHostException(host);
		}

		public string getHostAddress() { return address.ToString(); }
	}

	public sealed class NetworkInterface : java.lang.Object
	{
		private readonly System.Net.NetworkInformation.NetworkInterface nic;

		private NetworkInterface(System.Net.NetworkInformation.NetworkInterface nic) { this.nic = nic; }

		public static java.util.Enumeration getNetworkInterfaces()
		{
			var list = new java.util.ArrayList();
			try
			{
				foreach (var nic in System.Net.NetworkInformation.NetworkInterface.GetAllNetworkInterfaces()) list.add(new NetworkInterface(nic));
			}
			catch (System.Net.NetworkInformation.NetworkInformationException e) { throw new SocketException(e.Message); }
			return list.elements();
		}

		public byte[] getHardwareAddress()
		{
			byte[] address = nic.GetPhysicalAddress().GetAddressBytes();
			return address.Length == 0 || System.Array.TrueForAll(address, b => b == 0) ? null : address;
		}
	}

	public class UnknownHostException : java.io.IOException
	{
		public UnknownHostException(string host) : base(host) { }
	}

	public class SocketException : java.io.IOException
	{
		public SocketException(string message) : base(message) { }
	}
}
