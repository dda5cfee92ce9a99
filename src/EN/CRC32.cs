namespace EN
{
	/// <summary>
	/// Standard CRC-32 (reflected polynomial 0xEDB88320, as in zlib) over a byte range.
	/// </summary>
	public static class CRC32
	{
		private static readonly uint[] table_ = BuildTable();

		private static uint[] BuildTable()
		{
			uint[] table = new uint[256];
			for(uint n = 0; n < 256; n++)
			{
				uint c = n;
				for(int k = 0; k < 8; k++)
					c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
				table[n] = c;
			}
			return table;
		}

		public static uint Compute(byte[] buf, int offset, int count)
		{
			uint crc = 0xFFFFFFFF;
			for(int i = offset; i < offset + count; i++)
				crc = table_[(crc ^ buf[i]) & 0xFF] ^ (crc >> 8);
			return crc ^ 0xFFFFFFFF;
		}
	}
}
