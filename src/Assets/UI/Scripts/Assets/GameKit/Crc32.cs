/*
 * Computes a CRC-32 over a byte range, one byte per step, through a 256-entry table built once
 * when the type loads.
 */
namespace GameKit
{
	// Standard CRC-32 (IEEE 802.3, reflected polynomial 0xEDB88320).
	public static class Crc32
	{
		private static readonly uint[] _Table = BuildTable();

		private static uint[] BuildTable()
		{
			uint[] table = new uint[256];
			for (uint i = 0; i < 256; i++)
			{
				uint c = i;
				for (int k = 0; k < 8; k++)
				{
					c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
				}
				table[i] = c;
			}
			return table;
		}

		public static uint CalCRC32(byte[] data, int offset, int length)
		{
			// The value starts at all ones and is inverted at the end, so a zero length returns 0.
			uint crc = 0xFFFFFFFFu;
			for (int i = offset; i < offset + length; i++)
			{
				crc = _Table[(crc ^ data[i]) & 0xFF] ^ (crc >> 8);
			}
			return crc ^ 0xFFFFFFFFu;
		}
	}
}
