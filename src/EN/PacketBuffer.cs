/*
 * Builds and parses packets made of an 8-byte header and a body held in a memory stream. Each
 * Write appends a big-endian integer or a zero-terminated string to the body, then rebuilds the
 * header so its length field matches the body. To receive a packet, the socket fills HeaderBuffer
 * and ParseHeaderBuffer reads the command and length and sizes the body. The socket then fills
 * DataBuffer in place, and the Read methods consume fields after ResetDataStreamPosition.
 */
using System;
using System.IO;
using System.Text;

namespace EN
{
	/// <summary>
	/// TCP通道数据包的状态缓冲。
	/// </summary>
	public class PacketBuffer
	{
		/// <summary>
		/// 类通讯消息头的缓冲区大小。
		/// </summary>
		public const int HeaderBufferLenght = 8;

		private CommandType _commandType;
		private ushort      _cookie;
		private MemoryStream _bufferStream;
		private byte[]		_headBuffer;

		/// <summary>
		/// 类通信包缓冲区的构造函数。
		/// </summary>
		public PacketBuffer(CommandType commandType)
		{
			_commandType = commandType;

			_cookie = 0x4C50;

			_bufferStream = new MemoryStream();

			_headBuffer = new byte[HeaderBufferLenght];

			SetHeaderBuffer();
		}
		
		/// <summary>
		/// 类通信包主体数据缓冲区的大小。
		/// </summary>
		public int Capacity
		{
			get { return (int)_bufferStream.Length; }
			// Setting the length grows the underlying buffer, so DataBuffer can take that many
			// body bytes straight from the socket.
			set { _bufferStream.SetLength(value); }
		}

		/// <summary>
		/// 类通信消息主体数据缓冲区的长度。
		/// </summary>
		public int Lenght
		{
			get { return (int)_bufferStream.Length;	}
		}
		
		/// <summary>
		/// 类通讯消息头数据缓冲区的数据。
		/// </summary>
		public byte[] HeaderBuffer
		{
			get { return _headBuffer; }
		}

		/// <summary>
		/// 类通信消息主体的命令字段。
		/// </summary>
		public CommandType CommandType
		{
			get	{ return _commandType; }
			set { _commandType = value; }
		}

		public byte[] DataBuffer
		{
			// This is the backing array, which can be longer than Lenght; only the first Lenght
			// bytes are body.
			get { return _bufferStream.GetBuffer(); }
		}

		/// <summary>
		/// 分析类通讯包的消息头数据缓冲区。
		/// </summary>
		public void ParseHeaderBuffer()
		{
			byte[] header = new byte[HeaderBufferLenght];
			Array.Copy(_headBuffer, header, HeaderBufferLenght);
			Array.Reverse(header);
			BinaryReader reader = new BinaryReader(new MemoryStream(header));
			_commandType = (CommandType)reader.ReadUInt16();
			_cookie = reader.ReadUInt16();
			this.Capacity = (int)reader.ReadUInt32();
			reader.Close();
		}

		/// <summary>
		/// 得到封装后的类通信消息。
		/// </summary>
		public byte[] GetPacketData()
		{
			byte[] buffer = new byte[HeaderBufferLenght + Lenght];
			
			Array.Copy(_headBuffer, buffer, HeaderBufferLenght);

			Array.Copy(_bufferStream.GetBuffer(), 0, buffer, HeaderBufferLenght, Lenght);

			return buffer;
		}

		public void Write(uint value)
		{
			BinaryWriter bw = new BinaryWriter(_bufferStream);

			bw.Write(value);
			
			// BinaryWriter writes little-endian, so reversing the four bytes just written puts the
			// value in network order: 258 becomes 00 00 01 02.
			Array.Reverse(_bufferStream.GetBuffer(), (int)_bufferStream.Position - 4, 4);

			SetHeaderBuffer();
		}

		public void Write(string value)
		{
			BinaryWriter bw = new BinaryWriter(_bufferStream);

			// Raw bytes with no length prefix; the trailing zero byte is the only terminator
			// ReadString looks for.
			bw.Write(Encoding.Default.GetBytes(value));

			bw.Write((byte)0);

			SetHeaderBuffer();
		}

		public void Write(int value)
		{
			BinaryWriter bw = new BinaryWriter(_bufferStream);

			bw.Write(value);
			
			Array.Reverse(_bufferStream.GetBuffer(), (int)_bufferStream.Position - 4, 4);

			SetHeaderBuffer();
		}

		public void Write(long value)
		{
			BinaryWriter bw = new BinaryWriter(_bufferStream);

			bw.Write(value);

			Array.Reverse(_bufferStream.GetBuffer(), (int)_bufferStream.Position - 8, 8);

			SetHeaderBuffer();
		}

		/// <summary>
		/// 设置类通讯消息的头数据缓冲区。
		/// </summary>
		public void SetHeaderBuffer()
		{
			byte[] header = new byte[HeaderBufferLenght];

			BinaryWriter writer = new BinaryWriter(new MemoryStream(header));

			writer.Write((ushort)_commandType);
			writer.Write(_cookie);
			writer.Write(this.Lenght);
			writer.Close();

			Array.Copy(header, _headBuffer, HeaderBufferLenght);
			// Reversing all eight little-endian bytes puts the length first, then the cookie, then
			// the command, each big-endian; a 12-byte body starts the header with 00 00 00 0C.
			Array.Reverse(_headBuffer);
		}

		public ushort ReadUInt16()
		{
			BinaryReader br = new BinaryReader(_bufferStream);

			byte[] b = br.ReadBytes(2);

			ushort d = (ushort)((b[0] << 8) + b[1]);

			return d;
		}

		public uint ReadUInt32()
		{
			BinaryReader br = new BinaryReader(_bufferStream);

			byte[] b = br.ReadBytes(4);
			
			// Assembled big-endian, the inverse of Write(uint): 00 00 01 02 reads back as 258.
			uint d = ((uint)(b[0] << 24)) + (uint)(b[1] << 16) + (uint)(b[2] <<8) + b[3];
			
			return d;
		}

		public string ReadString()
		{
			int sp = (int)_bufferStream.Position;

			// 找0
			int c;
			while ((c = _bufferStream.ReadByte()) != 0 && c != -1)
			{}

			// 取长度
			string s = Encoding.Default.GetString(_bufferStream.GetBuffer(), sp, ((int)_bufferStream.Position - sp - (c == 0 ? 1 : 0)));

			return s;
		}

		/// <summary>
		/// 初始化数据流 Position 为 0。
		/// </summary>
		public void ResetDataStreamPosition()
		{
			_bufferStream.Position = 0;
		}
	}
}
