/*
 * Builds and parses a network message made of a fixed 64-byte header and a variable data area.
 * MessageData keeps the data area in a growable memory stream with separate read and write
 * cursors. It writes integers big-endian and strings as a length-prefixed, zero-terminated byte
 * run, and hands DataSet values to DataSetParser. MessageHeader packs sixteen 32-bit fields into
 * its 64-byte array and stores a CRC of bytes 4 to 63 in the first four. MessageBlock pairs one of
 * each, and its Encode copies the data length into the header before encoding the header.
 */
using System;
using System.IO;
using System.Net;
using System.Data;
using System.Text;

namespace EN
{
	//**************************************************************//
	//  * 文件模块功用: 处理消息数据区协议的读写操作及协议的解析对象
	//  * 主要包含内容: 
	/// <summary>
	///  MessageData类：是操作数据区协议的解析对象，并支持消息数据块协议的编码和解码
	///  DataSetParser类：是解析DataSet结构，并将其转化为一个不同层次元素对象的类，
	///                   它支持枚举返回所有数据元素对象
	///    
	///  内容简要说明:
	///   采用Read和Write操作完成对数据的读取和写入操作，是对网络传输协议的数据区的
	///   抽象操作
	///   建议在单独的线程中调用Encode()和Decode()的操作，分别在发送和接收路上使用
	///   针对DataSet类型的数据使用DatasetParser类进行处理，这是协议解析的内容，
	///   对不同子系统提供的DataSet类型由于列不同不能直接调用，需要使用通过适配器
	///   转换为Hashtable类型所指示的不同层次的数据元素组成
	/// </summary>
	//**************************************************************//
	public class MessageData : IDisposable
	{
		// reference index of the position used when read from the DataBuffer
		public int  ReadPosition
		{
			get { return read_position_; }
			set { read_position_ = value; }
		}
		
		// reference index of the position used when write data to the DataBuffer
		public int  WritePosition
		{
			get { return write_position_; }
			set { write_position_ = value; }
		}
		
		// the buffer in this MessageData
		public byte[] DataBuffer
		{
			// GetBuffer returns the whole backing array, which can be longer than Length because
			// capacity starts at 512, so callers must bound their use of it by Length.
			get { return data_stream_.GetBuffer(); }
		}
		
		// the length of the data in the MessageData
		public int Length
		{
			get { return (int)data_stream_.Length; }
			// SetLength truncates or zero-extends the stream but leaves both cursors alone, so a
			// cursor beyond the new length makes the next write extend the stream again.
			set { data_stream_.SetLength(value); }
		}

		/// <summary>
		/// 构造函数，默认的消息数据区大小为512个字节，
		/// </summary>
		/// <param name="encoding"></param>
		public MessageData(Encoding encoding)
		{
			encoding_ = encoding;
			
			// Both cursors start at 0 and move independently, so data written into an instance can
			// be read back from the start of the same instance.
			read_position_ = write_position_ = 0;
		}
		
		// 编码，将类转换为可传送的字节数据
		public void Encode()
		{
		}

		// 解码，将传送的字节数据转换为类
		public void Decode()
		{
			data_stream_.Position = 0;				
			BinaryReader br = new BinaryReader(data_stream_);
		}
		
		/// <summary>
		/// 以字符的形式存储数据
		/// </summary>
		/// <param name="val"></param>
		public void Write(char val)
		{
			// Every read and write seeks the shared stream to its own cursor and saves the new
			// position afterwards, which is what lets reads and writes interleave. The writer is
			// not closed, because closing it would close data_stream_.
			data_stream_.Position = write_position_;
			BinaryWriter bw = new BinaryWriter(data_stream_, encoding_);
			// The byte count depends on encoding_ (one byte for 'A' in UTF-8), so ReadChar must
			// use the same encoding to step over it correctly.
			bw.Write(val);
			write_position_ = (int)data_stream_.Position;
		}
		public char ReadChar()
		{
			data_stream_.Position = read_position_;
			BinaryReader br = new BinaryReader(data_stream_, encoding_);
			char val = br.ReadChar();
			read_position_ = (int)data_stream_.Position;
			return val;
		}

		/// <summary>
		/// 以整数的形式存储数据
		/// </summary>
		/// <param name="val"></param>
		public void Write(int val)
		{
			data_stream_.Position = write_position_;
			BinaryWriter bw = new BinaryWriter(data_stream_);
			// Stored big-endian, so 1 is written as 00 00 00 01 whatever the host byte order is.
			bw.Write(IPAddress.HostToNetworkOrder(val));
			write_position_ = (int)data_stream_.Position;
		}
		public int ReadInt32()
		{
			data_stream_.Position = read_position_;
			BinaryReader br = new BinaryReader(data_stream_, encoding_);
			int val = IPAddress.NetworkToHostOrder(br.ReadInt32());
			read_position_ = (int)data_stream_.Position;
			return val;
		}
		
		/// <summary>
		/// 以无符号整数的形式存储数据
		/// </summary>
		/// <param name="val"></param>
		public void Write(uint val)
		{
			data_stream_.Position = write_position_;
			BinaryWriter bw = new BinaryWriter(data_stream_);
			// The cast to int keeps the bit pattern, so 0xFFFFFFFF goes out as FF FF FF FF, and
			// ReadUInt32 casts it back unchanged.
			bw.Write(IPAddress.HostToNetworkOrder((int)val));
			write_position_ = (int)data_stream_.Position;
		}
		public uint ReadUInt32()
		{
			data_stream_.Position = read_position_;
			BinaryReader br = new BinaryReader(data_stream_, encoding_);
			uint val = (uint)IPAddress.NetworkToHostOrder((int)br.ReadUInt32());
			read_position_ = (int)data_stream_.Position;
			return val;
		}

		/// <summary>
		/// 以字符窜的形式存储数据
		/// </summary>
		/// <param name="val"></param>
		public void Write(string val)
		{
			data_stream_.Position = write_position_;
			BinaryWriter bw = new BinaryWriter(data_stream_);
			// The prefix counts the encoded bytes plus the trailing zero byte. For example, "ab"
			// in UTF-8 becomes 00 00 00 03 61 62 00, seven bytes in all.
			int len = encoding_.GetByteCount(val) + 1;
			bw.Write(IPAddress.HostToNetworkOrder(len));
			bw.Write(encoding_.GetBytes(val));
			bw.Write((byte)0);
			write_position_ = (int)data_stream_.Position;
		}
		public string ReadString()
		{
			data_stream_.Position = read_position_;
			BinaryReader br = new BinaryReader(data_stream_, encoding_);
			int len = IPAddress.NetworkToHostOrder(br.ReadInt32());
			// A length below 1 could not even hold the terminator, and a length past the stream's
			// end would run beyond the written data, so both are rejected before any decoding.
			if (len < 1)
				throw new InvalidDataException("Invalid string length in message data.");
			if (len > data_stream_.Length - data_stream_.Position)
				throw new EndOfStreamException("String length exceeds message data.");
			// Decodes len - 1 bytes straight from the backing array, leaving out the zero byte,
			// then skips the full len so the cursor lands just after the terminator.
			string val = encoding_.GetString(data_stream_.GetBuffer(), (int)data_stream_.Position, len - 1);
			data_stream_.Position += len;
			read_position_ = (int)data_stream_.Position;
			return val;
		}

		/// <summary>
		/// 将DataSet类型以编码的形式写入MessageData的缓冲区
		/// </summary>
		/// <param name="ds"></param>
		public long Write(DataSet ds)
		{
			long len = 0;

			data_stream_.Position = write_position_;
			// The returned count is what WriteRouteEventMessage uses to step back to its length
			// placeholder, so it has to equal the number of bytes Serialize wrote.
			len = DataSetParser.Serialize(ds, data_stream_, encoding_);
			write_position_ = (int)data_stream_.Position;

			return len;
		}
		public DataSet ReadDataSet()
		{
			data_stream_.Position = read_position_;
			DataSet data = DataSetParser.Deserialize(data_stream_, encoding_);
			read_position_ = (int)data_stream_.Position;
			return data;
		}
		/// <summary>
		/// DataSet的数据写入到缓冲区中
		/// 根据DataSet的数据写入的规则将不同的层次的数据添加进了缓冲区
		/// 这个函数可以被受管理系统调用来将消息发送到消息中心
		/// </summary>
		/// <param name="eventId">事件ID</param>
		/// <param name="msg">发送的消息</param>
		/// <param name="ds">发送的Dataset数据集</param>
		public void WriteRouteEventMessage(
				int eventId,
				string msg,
				DataSet ds)
		{
			// The layout is event ID, message string, 4-byte DataSet length, then the serialized
			// DataSet, and ReadRouteEventMessage reads the fields back in this same order.
			Write((uint)eventId);
			Write(msg);
			Write((uint)0);			//数据集占位

			long ds_len = Write(ds);
			
			int old_write_position = write_position_;
			// Steps back over the DataSet bytes and the 4-byte placeholder. With the placeholder
			// at 20 and a 100-byte DataSet, the cursor is at 124, moves back to 20 to write 100,
			// and is then restored to 124.
			write_position_ = write_position_ - ((int)ds_len + sizeof(uint));
			Write((uint)ds_len);
			write_position_ = old_write_position;
		}
		
		/// <summary>
		/// 从缓冲区中读取事件ID、消息和Dataset数据集
		/// </summary>
		/// <param name="message">读取的消息</param>
		/// <param name="dataSet">读取的Dataset数据集，没有数据时为null</param>
		/// <returns>事件ID</returns>
		public int ReadRouteEventMessage(out string message, out DataSet dataSet)
		{
			int eventId = -1;
			data_stream_.Position = read_position_;
			// The ID is read as a signed int although it was written as uint, and the bits are
			// identical, so -1 survives the round trip.
			eventId = ReadInt32();
			message = ReadString();
			uint ds_len = ReadUInt32();
			// The DataSet is read only when its recorded length is nonzero and bytes remain after
			// the length field; otherwise dataSet comes back null.
			if (data_stream_.Position < data_stream_.Length && ds_len > 0)
				dataSet = ReadDataSet();
			else
				dataSet = null;
			return eventId;
		}

		public bool CheckCRC()
		{
			return true;
		}

		public void Dispose()
		{
			// After the stream is closed, any later read or write through this instance fails when
			// it sets the stream position.
			data_stream_.Close();
		}
		
		/// <summary>
		/// Constructed with only a capacity, so the stream can grow past 512 bytes and GetBuffer is
		/// permitted on it.
		/// </summary>
		private System.IO.MemoryStream data_stream_ = new MemoryStream(512);
		private Encoding encoding_;

		private int read_position_;		//数据读取位置
		private int write_position_;	//数据写入位置
	}

	//**************************************************************//
	//  * 文件模块功用: 处理消息头协议的读写操作及协议的解析对象
	//  * 主要包含内容: 
	/// <summary>
	///  MessageHeader类：是操作消息头协议的解析对象，并支持消息块的协议编码和解码
	///    
	///  内容简要说明:
	///   采用Read和Write操作完成对消息头数据的读取和写入操作，是对网络传输协议
	///   的抽象操作
	///   建议在单独的线程中调用Decode()的操作，分别在发送和接收路上使用
	/// </summary>
	//**************************************************************//
	public class MessageHeader : IDisposable
	{
		/// <summary>
		/// Sixteen 4-byte fields fill exactly 64 bytes, and Encode writes into a fixed MemoryStream
		/// over header_ that cannot grow past this size.
		/// </summary>
		public static int HeadSize = 64;
		
		public int ReadPosition
		{
			get { return read_position_; }
			set { read_position_ = value; }
		}
		
		public int WritePosition
		{
			get { return write_position_; }
			set { write_position_ = value; }
		}
		
		public uint CRC
		{
			get { return crc_; }
			set { crc_ = value; }
		}
		
		public int Length
		{
			get { return payload_len_; }
			set { payload_len_ = value; }
		}
		
		public int ConnectionId
		{
			get { return connection_id_; }
			set { connection_id_ = value; }
		}
		
		public MessageType Type
		{
			get { return (MessageType)type_; }
			set { type_ = (int)value; }
		}
		
		public int Priority
		{
			get { return priority_; }
			set { priority_ = value; }
		}
		
		/// <summary>
		/// 用途值（请勿赋值）
		/// </summary>
		public int Reserved
		{
			get { return reserved1_; }
			set { reserved1_ = value; }
		}
		
		public DateTime TimeStamp
		{
			get
			{
				// The header keeps whole seconds since 1970-01-01 (its usec part beside them);
				// 10,000,000 ticks make one second, so sub-second precision is lost on set.
				long ticks = new DateTime(1970, 1, 1).Ticks + (long)sec_ * 10000000;
				return new DateTime(ticks);
			}
			// For example, 1970-01-01 00:01:30.5 stores 90, and the getter then returns 00:01:30.
			set { sec_ = (int)((value.Ticks - new DateTime(1970, 1, 1).Ticks) / 10000000); }
		}

		public MessageHeader()
		{
			crc_ = 0;
			type_ = 0;
			payload_len_ = 0;
			payload_crc_ = 0;
			priority_ = 0;
			connection_id_ = 0;
			sec_ = 0;
			usec_ = 0;
			source_ip_ = 0;
			source_ip_reserved_ = 0;
			reserved1_ = 0;
			reserved2_ = 0;
			reserved3_ = 0;
			reserved4_ = 0;
			reserved5_ = 0;
			reserved6_ = 0;
		}

		/// <summary>
		/// 将类编码为可传送的字节数据
		/// </summary>
		public void Encode()
		{
			// Fields go out big-endian in declaration order. The first four bytes receive the
			// current crc_ for now and are overwritten below.
			MemoryStream ms = new MemoryStream(header_);
			BinaryWriter bw = new BinaryWriter(ms);
			bw.Write(IPAddress.HostToNetworkOrder((int)crc_));
			bw.Write(IPAddress.HostToNetworkOrder(type_));
			bw.Write(IPAddress.HostToNetworkOrder(payload_len_));
			bw.Write(IPAddress.HostToNetworkOrder(payload_crc_));
			bw.Write(IPAddress.HostToNetworkOrder(priority_));
			bw.Write(IPAddress.HostToNetworkOrder(connection_id_));
			bw.Write(IPAddress.HostToNetworkOrder(sec_));
			bw.Write(IPAddress.HostToNetworkOrder(usec_));
			bw.Write(IPAddress.HostToNetworkOrder(source_ip_));
			bw.Write(IPAddress.HostToNetworkOrder(source_ip_reserved_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved1_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved2_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved3_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved4_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved5_));
			bw.Write(IPAddress.HostToNetworkOrder(reserved6_));
			// The CRC covers bytes 4 through 63 (60 bytes), which is every field except the CRC
			// itself, and it is computed only after all fields are in header_.
			crc_ = CRC32.Compute(header_, sizeof(uint), HeadSize - sizeof(uint));
			bw.Close();
			
			// A fresh stream starts again at offset 0, so only the CRC field is rewritten and the
			// other 60 bytes stay as written.
			ms = new MemoryStream(header_);
			bw = new BinaryWriter(ms);
			bw.Write(IPAddress.HostToNetworkOrder((int)crc_));
			bw.Close();
		}

		/// <summary>
		/// 解码，将传送的字节数据转换为类
		/// </summary>
		public void Decode()
		{
			// Expects header_ to hold a received header already, filled through HeaderBuffer.
			// HostToNetworkOrder performs the same byte swap as NetworkToHostOrder, so each
			// big-endian field is restored.
			MemoryStream ms = new MemoryStream(header_);
			BinaryReader br = new BinaryReader(ms);
			crc_ = (uint)IPAddress.HostToNetworkOrder(br.ReadInt32());
			type_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			payload_len_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			payload_crc_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			priority_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			connection_id_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			sec_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			usec_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			source_ip_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			source_ip_reserved_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved1_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved2_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved3_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved4_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved5_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			reserved6_ = IPAddress.HostToNetworkOrder(br.ReadInt32());
			br.Close();
		}
		
		/// <summary>
		/// 检测校验和(CRC)是否是正确的
		/// </summary>
		/// <returns></returns>
		public bool CheckCRC()
		{
			// Overwrites crc_ with the stored value, so CRC reports the received checksum
			// afterwards. A match means the stored field equals the checksum Encode would compute
			// over bytes 4 to 63.
			MemoryStream ms = new MemoryStream(header_);
			BinaryReader br = new BinaryReader(ms);
			crc_ = (uint)IPAddress.HostToNetworkOrder(br.ReadInt32());
			br.Close();
			return crc_ == CRC32.Compute(header_, sizeof(uint), HeadSize - sizeof(uint));
		}
		
		public byte[] HeaderBuffer
		{
			// Returns the live array rather than a copy, so filling it from the network is how
			// Decode and CheckCRC get their input.
			get { return header_; }
		}
		
		public void Dispose()
		{
		}
		
		private uint		crc_;
		private int			type_;
		private int			payload_len_;
		private int			payload_crc_;
		private int			priority_;
		private int			connection_id_;
		private int			sec_;			//时间戳，整秒部分
		private int			usec_;			//时间戳，微秒部分
		private int			source_ip_;
		private int			source_ip_reserved_;
		private int			reserved1_;
		private int			reserved2_;
		private int			reserved3_;
		private int			reserved4_;
		private int			reserved5_;
		private int			reserved6_;

		private byte[]		header_ = new byte[HeadSize];
		
		private int			read_position_;
		private int			write_position_;
	}

	//**************************************************************//
	//  * 文件模块功用: 处理消息头和数据协议的读写操作及协议的解析对象
	//  * 主要包含内容: 
	/// <summary>
	///  MessageBlock类：是操作消息头和数据协议的解析对象，并支持消息块的协议编码和
	///  解码
	///    
	///  内容简要说明:
	///   采用Read和Write操作完成对消息头和数据的读取和写入操作，是对网络传输协议
	///   的头和数据区的抽象操作
	///   建议在单独的线程中调用Decode()的操作，分别在发送和接收路上使用
	///   发送之前先对操作的区域进行数据封装
	/// </summary>
	//**************************************************************//
	public class MessageBlock : IDisposable
	{
		public MessageHeader MessageHeader
		{
			get { return message_header_; }
			
		}
		public MessageData MessageData
		{
			get { return message_data_; }
		}

		public MessageBlock(MessageType type, Encoding encoding)
		{
			message_header_ = new MessageHeader();
			message_header_.Type = type;

			message_data_ = new MessageData(encoding);
		}

		public MessageBlock(Encoding encoding) : this(MessageType.MT_UNKNOWN, encoding)
		{
			
		}

		public void	Encode()
		{
			// The payload length is taken from the data stream's current length, so all data
			// writes must happen before this call.
			message_header_.Length = message_data_.Length;
			message_header_.Encode();
			if (message_header_.Length > 0)
				message_data_.Encode();
		}

		public void	Decode()
		{
			// The header is decoded first because its payload length decides whether the data area
			// is decoded at all.
			message_header_.Decode();
			if (message_header_.Length > 0)
				message_data_.Decode();
		}
		
		public void Dispose()
		{
			message_data_.Dispose();
			message_header_.Dispose();
		}
		
		private MessageHeader	message_header_;
		private MessageData		message_data_;
	}
}
