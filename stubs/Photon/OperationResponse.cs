// Stand-in for ExitGames.Client.Photon's protocol types (Photon is not available here): plain data holders.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public enum ConnectionProtocol { Udp, Tcp }

	public class EventData
	{
	}

	public class OperationResponse
	{
		public byte OperationCode;
		public Dictionary<byte, object> Parameters = new Dictionary<byte, object>();

		// A missing key gives null, as Photon's does.
		public object this[byte parameterCode]
		{
			get
			{
				object value;
				return Parameters != null && Parameters.TryGetValue(parameterCode, out value) ? value : null;
			}
		}
	}
}
