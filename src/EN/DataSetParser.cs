/*
 * Converts a DataSet to and from a custom binary layout. The layout holds a version byte, a byte
 * fixed at 32 and a four-byte order marker, then the set name. Each table follows with its name,
 * its row and column counts, and each column's type code and name. A second pass per column
 * carries its caption, max length, row count, all its values and then one null flag per row.
 * Serialize writes every integer field wider than a byte in network order, and Deserialize uses
 * the marker to pick DeserializeBig (which swaps those fields back) or DeserializeSmall (which
 * reads them as stored). Both readers share the type codes 1 to 16 and the Available guard, and
 * strings are counted in characters, so the reader must use the encoding the writer used.
 */
using System;
using System.Xml.XPath;
using System.Net;
using System.Data;
using System.IO;
using System.Text;
using System.Collections;

namespace EN
{
	///    <summary>
	/// DataSetParser 的摘要说明。
	/// 数据集序列化类
	/// 功能描述：
	/// 1.提供序列化与反序列化为二进制数据的能力
	///    </summary>
	public class DataSetParser
	{
		#region Static operations
		/// <summary>
		/// Integer constant of 0x01020304.
		/// </summary>
		/// <remarks>
		/// This constant helps to verify the endianess of destination machine.
		/// </remarks>
		private static int		SmallEndian	= 0x01020304;

		/// <summary>
		/// Each value read takes at least one byte, so a count cannot exceed the bytes left in a seekable stream.
		/// </summary>
		private static int Available(BinaryReader br, long count)
		{
			// Non-seekable streams skip the check and any count passes through; a negative count
			// also passes, because it is never larger than the remainder, and reaches ReadChars or
			// ReadBytes, which reject it.
			Stream stream = br.BaseStream;
			if (stream.CanSeek && count > stream.Length - stream.Position)
				throw new EndOfStreamException();
			// Callers that pass a row count ignore this result and rely only on the throw.
			return (int)count;
		}
		#endregion
		/// <summary>
		/// 反序列化大端字节序数据集（非内存对齐模式）
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public static DataSet DeserializeBig(BinaryReader br)
		{
			// Reads the layout Serialize writes, turning every integer field back from network
			// order with NetworkToHostOrder; Single and Double values are read as stored because
			// Serialize writes them unswapped.
			DataSet dataSet = new DataSet();
		
			// Each string is a 32-bit character count followed by that many characters decoded
			// with the reader's encoding.
			int len = IPAddress.NetworkToHostOrder(br.ReadInt32());
			dataSet.DataSetName = new string(br.ReadChars(Available(br, len)));

			int nTables = IPAddress.NetworkToHostOrder(br.ReadInt32());
			// A zero or negative table count leaves the set with no tables.
			for (int i=0; i<nTables; i++)
			{
				DataTable table = dataSet.Tables.Add();

				len = IPAddress.NetworkToHostOrder(br.ReadInt32());
				string sTableName = new string(br.ReadChars(Available(br, len)));
				table.TableName = sTableName;

				// The row count comes before the column count, and both come before the column
				// list.
				int nRows = IPAddress.NetworkToHostOrder(br.ReadInt32());
				int nColumns = IPAddress.NetworkToHostOrder(br.ReadInt32());
				
				for (int j=0; j<nColumns; j++)
				{
					DataColumn column = table.Columns.Add();
					int dataType = IPAddress.NetworkToHostOrder(br.ReadInt32());
					// A code outside 1 to 16 sets no type, so the column keeps DataColumn's
					// default type, String.
					switch(dataType)
					{
						case 1:
							column.DataType = typeof(Char);
							break;
						case 2:
							column.DataType = typeof(SByte);
							break;
						case 3:
							column.DataType = typeof(Int16);
							break;
						case 4:
							column.DataType = typeof(Int32);
							break;
						case 5:
							column.DataType = typeof(Int64);
							break;
						case 6:
							column.DataType = typeof(Byte);
							break;
						case 7:
							column.DataType = typeof(UInt16);
							break;
						case 8:
							column.DataType = typeof(UInt32);
							break;
						case 9:
							column.DataType = typeof(UInt64);
							break;
						case 10:
							column.DataType = typeof(Single);
							break;
						case 11:
							column.DataType = typeof(Double);
							break;
						case 12:
							column.DataType = typeof(string);
							break;
						case 13:
							column.DataType = typeof(Decimal);
							break;
						case 14:
							column.DataType = typeof(DateTime);
							break;
						case 15:
							column.DataType = typeof(TimeSpan);
							break;
						case 16:
							column.DataType = typeof(Byte[]);
							break;
					}
					len = IPAddress.NetworkToHostOrder(br.ReadInt32());
					column.ColumnName = new string(br.ReadChars(Available(br, len)));
				}
				// Every row costs at least one null-flag byte per column, so with columns present
				// the stream must still hold nRows bytes before that many rows are allocated; with
				// no columns, rows consume no bytes and the check would reject valid input.
				if(nColumns > 0)
					Available(br, nRows);
				// Rows are created empty first because the data arrives column by column: all
				// values of column 0, then its null flags, then column 1, and so on.
				for(uint r=0; r<nRows; r++)
					table.Rows.Add(table.NewRow());

				for (int j=0; j<nColumns; j++)
				{
					DataColumn column = table.Columns[j];

					// The type code is read again here, and this value, not the DataType set in
					// the first pass, decides how the values are decoded; an unknown code reads no
					// values, only the null flags.
					int type = IPAddress.NetworkToHostOrder(br.ReadInt32());
					len = IPAddress.NetworkToHostOrder(br.ReadInt32());
					string sName = new string(br.ReadChars(Available(br, len)));
					column.Caption = sName;

					int MaxLength = IPAddress.NetworkToHostOrder(br.ReadInt32());
					// MaxLength is applied only to string columns; for other columns the stored
					// value is read and dropped (Serialize stores -1 for a column with no limit).
					if(type==12)
						column.MaxLength = MaxLength;

					int iRows = IPAddress.NetworkToHostOrder(br.ReadInt32());
					// Each column repeats the table's row count, and a mismatch aborts the whole
					// read.
					if(iRows != nRows)
						throw new ApplicationException("错误");

					switch(type)
					{
						case 1:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = br.ReadChar();
							break;
						case 2:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = br.ReadSByte();
							break;
						case 3:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = IPAddress.NetworkToHostOrder(br.ReadInt16());
							break;
						case 4:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = IPAddress.NetworkToHostOrder(br.ReadInt32());
							break;
						case 5:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = IPAddress.NetworkToHostOrder(br.ReadInt64());
							break;
						case 6:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = br.ReadByte();
							break;
						case 7:
							// Unsigned values travel as the signed type of the same width: a
							// stored 0xFFFF becomes short -1, and the cast turns it back into
							// 65535.
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = (ushort)IPAddress.NetworkToHostOrder(br.ReadInt16());
							break;
						case 8:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = (uint)IPAddress.NetworkToHostOrder(br.ReadInt32());
							break;
						case 9:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = (ulong)IPAddress.NetworkToHostOrder(br.ReadInt64());
							break;
						case 10:
							// Not swapped, matching Serialize, which hands floats to BinaryWriter
							// unchanged.
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = br.ReadSingle();
							break;
						case 11:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][j] = br.ReadDouble();
							break;
						case 12:
							for(uint r=0; r<nRows; r++)
							{
								len = IPAddress.NetworkToHostOrder(br.ReadInt32());
								table.Rows[(int)r][j] = new string(br.ReadChars(Available(br, len)));
							}
							break;
						case 13:
							for(uint r=0; r<nRows; r++)
							{
								// A decimal takes sixteen bytes: a flag byte whose 0x02 bit marks
								// a negative value, two bytes that are read and ignored, the
								// scale, the low, middle and high parts of the 96-bit integer, and
								// a trailing int that must not be positive.
								byte x = br.ReadByte();
								byte y = br.ReadByte();
								byte z = br.ReadByte();
								byte sign = br.ReadByte();

								int lo=IPAddress.NetworkToHostOrder(br.ReadInt32());
								int mid=IPAddress.NetworkToHostOrder(br.ReadInt32());
								int hi=IPAddress.NetworkToHostOrder(br.ReadInt32());

								int flags=IPAddress.NetworkToHostOrder(br.ReadInt32());

								if(flags>0) 
									throw new ApplicationException("Decimal 类型溢出");
								
								// Example: bytes 02, 41, 41, 01 with lo 15, mid 0, hi 0 give new
								// decimal(15, 0, 0, true, 1) = -1.5m; a scale above 28 makes the
								// constructor throw.
								decimal d=new decimal(lo, mid, hi, ((x & 0x02)!=0), sign);
								table.Rows[(int)r][j] = d;
							}
							break;
						case 14:
							for(uint r=0; r<nRows; r++)
							{
								// Only the tick count is stored, so the result has
								// DateTimeKind.Unspecified; the ulong round trip keeps the same
								// bits, and negative ticks make the constructor throw.
								ulong dt = (ulong)IPAddress.NetworkToHostOrder(br.ReadInt64());
								DateTime t = new DateTime((long)dt);
								table.Rows[(int)r][j] = t;
							}
							break;
						case 15:
							for(uint r=0; r<nRows; r++)
							{
								long l = IPAddress.NetworkToHostOrder(br.ReadInt64());
								TimeSpan span = new TimeSpan(l);
								table.Rows[(int)r][j] = span;
							}
							break;
						case 16:
							for(uint r=0; r<nRows; r++)
							{
								len = IPAddress.NetworkToHostOrder(br.ReadInt32());
								byte[] buffer = br.ReadBytes(Available(br, len));
								table.Rows[(int)r][j] = buffer;
							}
							break;
					}

					// Null flags follow all values of the column and overwrite that row's
					// placeholder; any nonzero byte means DBNull.
					for(uint r=0; r<nRows; r++)
					{
						byte isNull = br.ReadByte();
						if(isNull!=0)
							table.Rows[(int)r][j] = DBNull.Value;
					}
				}
			}
			return dataSet;
		}
		/// <summary>
		/// 反序列化小端字节序数据集（非内存对齐模式）
		/// </summary>
		/// <param name="br"></param>
		/// <returns></returns>
		public static DataSet DeserializeSmall(BinaryReader br)
		{
			// Same layout and steps as DeserializeBig, but every field is taken in BinaryReader's
			// little-endian order with no swapping, and counts are read as unsigned.
			DataSet dataSet = new DataSet();

			uint len = br.ReadUInt32();
			dataSet.DataSetName = new string(br.ReadChars(Available(br, (int)len)));

			uint nTables = br.ReadUInt32();
			for (uint i=0; i<nTables; i++)
			{
				DataTable table = dataSet.Tables.Add();

				len = br.ReadUInt32();
				string sTableName = new string(br.ReadChars(Available(br, (int)len)));
				table.TableName = sTableName;

				uint nRows = br.ReadUInt32();
				uint nColumns = br.ReadUInt32();

				for (uint j=0; j<nColumns; j++)
				{
					DataColumn column = table.Columns.Add();
					uint dataType = br.ReadUInt32();
					switch(dataType)
					{
						case 1:
							column.DataType = typeof(Char);
							break;
						case 2:
							column.DataType = typeof(SByte);
							break;
						case 3:
							column.DataType = typeof(Int16);
							break;
						case 4:
							column.DataType = typeof(Int32);
							break;
						case 5:
							column.DataType = typeof(Int64);
							break;
						case 6:
							column.DataType = typeof(Byte);
							break;
						case 7:
							column.DataType = typeof(UInt16);
							break;
						case 8:
							column.DataType = typeof(UInt32);
							break;
						case 9:
							column.DataType = typeof(UInt64);
							break;
						case 10:
							column.DataType = typeof(Single);
							break;
						case 11:
							column.DataType = typeof(Double);
							break;
						case 12:
							column.DataType = typeof(string);
							break;
						case 13:
							column.DataType = typeof(Decimal);
							break;
						case 14:
							column.DataType = typeof(DateTime);
							break;
						case 15:
							column.DataType = typeof(TimeSpan);
							break;
						case 16:
							column.DataType = typeof(Byte[]);
							break;
					}
					len = br.ReadUInt32();
					column.ColumnName = new string(br.ReadChars(Available(br, (int)len)));
				}
				if(nColumns > 0)
					Available(br, nRows);
				for(uint r=0; r<nRows; r++)
					table.Rows.Add(table.NewRow());
				for (uint j=0; j<nColumns; j++)
				{
					DataColumn column = table.Columns[(int)j];

					// As in DeserializeBig, this second type code, not the column's DataType,
					// selects the value decoder.
					uint type = br.ReadUInt32();
					len = br.ReadUInt32();
					string sName = new string(br.ReadChars(Available(br, (int)len)));
					column.Caption = sName;

					int MaxLength = br.ReadInt32();
					if(type == 12)
						column.MaxLength = MaxLength;

					uint iRows = br.ReadUInt32();
					if(iRows != nRows)
						throw new ApplicationException("错误");

					switch(type)
					{
						case 1:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadChar();
							break;
						case 2:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadSByte();
							break;
						case 3:
							// Integers are taken exactly as stored, with no NetworkToHostOrder
							// step.
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadInt16();
							break;
						case 4:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadInt32();
							break;
						case 5:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadInt64();
							break;
						case(uint)6:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadByte();
							break;
						case 7:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadUInt16();
							break;
						case 8:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadUInt32();
							break;
						case 9:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadUInt64();
							break;
						case 10:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadSingle();
							break;
						case 11:
							for(uint r=0; r<nRows; r++)
								table.Rows[(int)r][(int)j] = br.ReadDouble();
							break;
						case 12:
							for(uint r=0; r<nRows; r++)
							{
								len = br.ReadUInt32();
								table.Rows[(int)r][(int)j] = new string(br.ReadChars(Available(br, (int)len)));
							}
							break;
						case 13:
							for(uint r=0; r<nRows; r++)
							{
								// Same sixteen-byte decimal layout as DeserializeBig, with the
								// four ints in stored order.
								byte x = br.ReadByte();
								byte y = br.ReadByte();
								byte z = br.ReadByte();
								byte sign = br.ReadByte();

								int lo=br.ReadInt32();
								int mid=br.ReadInt32();
								int hi=br.ReadInt32();

								int flags=br.ReadInt32();

								if(flags>0) 
									throw new ApplicationException("Decimal 类型溢出");
								
								decimal d=new decimal(lo, mid, hi, ((x & 0x02)!=0), sign);
								table.Rows[(int)r][(int)j] = d;
							}
							break;
						case 14:
							for(uint r=0; r<nRows; r++)
							{
								ulong dt = br.ReadUInt64();
								DateTime t = new DateTime((long)dt);
								table.Rows[(int)r][(int)j] = t;
							}
							break;
						case 15:
							for(uint r=0; r<nRows; r++)
							{
								long l = br.ReadInt64();
								TimeSpan span = new TimeSpan(l);
								table.Rows[(int)r][(int)j] = span;
							}
							break;
						case 16:
							for(uint r=0; r<nRows; r++)
							{
								len = br.ReadUInt32();
								byte[] buffer = br.ReadBytes(Available(br, (int)len));
								table.Rows[(int)r][(int)j] = buffer;
							}
							break;
					}
					// The null flags replace the placeholders written for null cells, as in
					// DeserializeBig.
					for(uint r=0; r<nRows; r++)
					{
						byte isNull = br.ReadByte();
						if(isNull!=0)
							table.Rows[(int)r][(int)j] = DBNull.Value;
					}
				}
			}
			return dataSet;
		}

		/// <summary>
		/// 反序列化数据集
		/// </summary>
		/// <param name="stream">读访问的流，自动检测大小端字节序</param>
		/// <returns></returns>
		public static DataSet Deserialize(Stream stream, Encoding encoding)
		{
			
			// The reader is not disposed, so the caller's stream stays open; all strings and Char
			// values are decoded with the given encoding.
			BinaryReader br = new BinaryReader(stream, encoding);
			// The version and the byte written as 32 are read only to move past them; their values
			// don't change how the rest is parsed.
			byte ver = br.ReadByte();
			byte rep = br.ReadByte();    //32
			int endian = br.ReadInt32();
			// Any marker other than 0x01020304 read little-endian, including the bytes Serialize
			// itself writes on a little-endian host, goes to DeserializeBig.
			if(endian==SmallEndian)
				return DataSetParser.DeserializeSmall(br);
			else 
				return DataSetParser.DeserializeBig(br);
		}
		/// <summary>
		/// 数据集序列化
		/// </summary>
		/// <param name="dataSet">数据集合</param>
		/// <param name="stream">写访问的流，采用大端字节序</param>
		public static long Serialize(DataSet dataSet, Stream stream, Encoding encoding)
		{
			// The start position is kept so the result is the number of bytes this call wrote;
			// reading Position requires a stream that supports it.
			long position = stream.Position;
			// The writer is not disposed, so the caller's stream stays open after the call.
			BinaryWriter bw = new BinaryWriter(stream, encoding);
			//Binary Format Ver
			byte ver=(Byte)1;
			bw.Write(ver);
			byte rep=(Byte)32;
			bw.Write(rep);
			
			//从主机字节序的整数到网络字节序调整
			bw.Write(IPAddress.HostToNetworkOrder(SmallEndian));
			
			//数据集名称
			bw.Write(IPAddress.HostToNetworkOrder(dataSet.DataSetName.Length));
			// The length counts characters while GetBytes may emit more bytes, e.g. with UTF-8;
			// the readers use ReadChars with the same count, so they stay in step only when
			// decoding with the same encoding.
			bw.Write(encoding.GetBytes(dataSet.DataSetName));
			//表的规格
			int nTables = dataSet.Tables.Count;
			bw.Write(IPAddress.HostToNetworkOrder(nTables));
			
			for(int i=0; i<nTables; i++)
			{
				DataTable table = dataSet.Tables[i];
				// Rows marked deleted have no current values, so they are left out through a
				// private copy whose deletions are committed.
				if(table.Select(null, null, DataViewRowState.Deleted).Length > 0)
				{
					// The copy leaves the caller's table and its pending changes untouched.
					table = table.Copy();
					table.AcceptChanges();
				}
				//表名称
				bw.Write(IPAddress.HostToNetworkOrder(table.TableName.Length));
				bw.Write(encoding.GetBytes(table.TableName));
				//写入数据行数量
				int nRows = table.Rows.Count;
				bw.Write(IPAddress.HostToNetworkOrder(nRows));
				
				//写入列的数量
				int nColumns = table.Columns.Count;
				bw.Write(IPAddress.HostToNetworkOrder(nColumns));

				// Codes chosen in the first pass are kept so the second pass writes the same code
				// and uses the matching value writer.
				ArrayList columnTypes = new ArrayList();
				//写入列
				for(int index=0; index<nColumns; index++)
				{
					DataColumn column = table.Columns[index];

					int dataType=0;
					switch(Type.GetTypeCode(column.DataType))
					{
						case TypeCode.Char:
							dataType = 1;
							break;
						case TypeCode.SByte:
							dataType = 2;
							break;
						case TypeCode.Int16:
							dataType = 3;
							break;
						case TypeCode.Int32:
							dataType = 4;
							break;
						case TypeCode.Int64:
							dataType = 5;
							break;
						case TypeCode.Byte:
							dataType = 6;
							break;
						case TypeCode.UInt16:
							dataType = 7;
							break;
						case TypeCode.UInt32:
							dataType = 8;
							break;
						case TypeCode.UInt64:
							dataType = 9;
							break;
						case TypeCode.Single:
							dataType = 10;
							break;
						case TypeCode.Double:
							dataType = 11;
							break;
						case TypeCode.String:
							dataType = 12;
							break;
						case TypeCode.Decimal:
							dataType = 13;
							break;
						case TypeCode.DateTime:
							dataType = 14;
							break;
						default:
							// TimeSpan, byte arrays and all other types reach here; e.g. a Boolean
							// column gets code 12, its values are written by ToString as "True" or
							// "False", and it reads back as a string column.
							if(column.DataType.Name=="TimeSpan")
								dataType=15;
							else if(column.DataType.Name=="Byte[]")
								dataType =16;
							else 
								dataType = 12;
							break;
					}
					columnTypes.Add(dataType);
					bw.Write(IPAddress.HostToNetworkOrder(dataType));
					//列名
					bw.Write(IPAddress.HostToNetworkOrder(column.ColumnName.Length));
					bw.Write(encoding.GetBytes(column.ColumnName));
				}
				//写入每一列的定义信息以及数据
				for(int c=0; c<nColumns; c++)
				{
					DataColumn column = table.Columns[c];
					int type = (int)columnTypes[c];

					// Per-column header: the type code again, then the caption, MaxLength and the
					// row count that the readers compare against the table's.
					bw.Write(IPAddress.HostToNetworkOrder(type));

					bw.Write(IPAddress.HostToNetworkOrder(column.Caption.Length));
					bw.Write(encoding.GetBytes(column.Caption));
					bw.Write(IPAddress.HostToNetworkOrder((int)column.MaxLength));

					bw.Write(IPAddress.HostToNetworkOrder((int)nRows));

					switch(type)
					{
						case 1:
							// A null cell still gets a placeholder of the column's normal size, so
							// every row has a value slot; the null flags written after the column
							// tell the reader to replace it.
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write((char)0);
								else
								{
									char v = (char)table.Rows[r][c];
									bw.Write(v);
								}
							break;
						case 2:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write((sbyte)0);
								else
								{
									sbyte v = (sbyte)table.Rows[r][c];
									bw.Write(v);
								}
							break;
						case 3:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((short)0));
								else
								{
									short v = (short)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder(v));
								}
							break;
						case 4:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								else
								{
									int v = (int)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder(v));
								}
							break;
						case 5:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((long)0));
								else
								{
									long v = (long)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder(v));
								}
							break;
						case (int)6:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write((byte)0);
								else
								{
									byte v = (byte)table.Rows[r][c];
									bw.Write(v);
								}
							break;
						case 7:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((short)0));
								else
								{
									// The value goes through short so 65535 is written as -1 in
									// network order, which DeserializeBig casts back to ushort.
									ushort v = (ushort)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder((short)v));
								}
							break;
						case 8:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								else
								{
									uint v = (uint)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder((int)v));
								}
							break;
						case 9:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((long)0));
								else
								{
									ulong v = (ulong)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder((long)v));
								}
							break;
						case 10:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write((float)0);
								else
								{
									// Floats and doubles are written in BinaryWriter's own order
									// without HostToNetworkOrder.
									float v = (float)table.Rows[r][c];
									bw.Write(v);
								}
							break;
						case 11:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write((double)0);
								else
								{
									double v = (double)table.Rows[r][c];
									bw.Write(v);
								}
							break;
						case 12:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								else
								{
									// ToString lets columns of unlisted types that were mapped to
									// code 12 be written as text.
									string v = (string)table.Rows[r][c].ToString();
									bw.Write(IPAddress.HostToNetworkOrder(v.Length));
									bw.Write(encoding.GetBytes(v));
								}
							break;
						case 13:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
								{
									// A null decimal takes the same sixteen bytes, all zero, which
									// the reader decodes as 0 before its null flag replaces it.
									bw.Write((byte)0);
									bw.Write((byte)0);
									bw.Write((byte)0);
									bw.Write((byte)0);

									bw.Write(IPAddress.HostToNetworkOrder((int)0));
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								}
								else
								{
									decimal v = (decimal)table.Rows[r][c];
									// GetBits returns lo, mid, hi and a flags word with the sign
									// in bit 31 and the scale in bits 16 to 23; e.g. -1.5m gives
									// 15, 0, 0 and 0x80010000, written as 02, 41, 41, 01, then 15,
									// 0, 0, 0.
									int[] bits = decimal.GetBits(v);

									if((bits[3] & 0x80000000)==0)
										bw.Write((byte)0);
									else
									{
										bw.Write((byte)0x02);
									}

									// Both readers read these two bytes into variables they never
									// use.
									bw.Write((byte)41);
									bw.Write((byte)41);
									byte sign = (byte)((bits[3] & (int)0x00FF0000)>>16);
								 
									bw.Write(sign);

									bw.Write(IPAddress.HostToNetworkOrder(bits[0]));
									bw.Write(IPAddress.HostToNetworkOrder(bits[1]));
									bw.Write(IPAddress.HostToNetworkOrder(bits[2]));

									// The trailing zero keeps the readers' positive-value check on
									// this int from throwing.
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								}
							break;
						case 14:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((long)0));
								else
								{
									DateTime dt = (DateTime)table.Rows[r][c];
									// Only Ticks are written, so DateTime.Kind is not kept across
									// the round trip.
									bw.Write(IPAddress.HostToNetworkOrder(dt.Ticks));
								}
							break;
						case 15:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((long)0));
								else
								{
									TimeSpan span = (TimeSpan)table.Rows[r][c];
									bw.Write(IPAddress.HostToNetworkOrder(span.Ticks));
								}
							break;
						case 16:
							for(int r=0; r<nRows; r++)
								if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
									bw.Write(IPAddress.HostToNetworkOrder((int)0));
								else
								{
									byte[] datas = (byte[])table.Rows[r][c];
									// Unlike strings, this length counts bytes, and the readers
									// pass it straight to ReadBytes.
									bw.Write(IPAddress.HostToNetworkOrder(datas.Length));
									bw.Write(datas);
								}
							break;
					}
					// One flag byte per row after the values, 1 for null and 0 otherwise; the
					// readers rely on these flags, not the placeholders, to restore nulls.
					for(int r=0; r<nRows; r++)
						if(table.Rows[r][c]==System.DBNull.Value || table.Rows[r][c]==null)
							bw.Write((byte)1);
						else
							bw.Write((byte)0);
				}
				columnTypes.Clear();
			}
			// Reading BaseStream flushes the writer, so the difference counts every byte this call
			// wrote.
			return bw.BaseStream.Position - position;
		}
	}
}
