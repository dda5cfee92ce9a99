/*
 * Per-receive state: socket, packet in progress, header-or-body phase, bytes so far.
 */
using System.Net.Sockets;

namespace EN
{
	public class StateObject
	{
		public Socket _clientSocket;
		public PacketBuffer _packet;
		public bool _readingHeader;
		public int _bytesRead;
	}
}
