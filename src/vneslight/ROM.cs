/*
 * Reads a NES file from the app's isolated storage, checks its header mark and splits it into
 * program and graphics banks using the counts in the header. It also picks the mapper from the
 * mapper number in the header.
 */
using System.IO;
using System.IO.IsolatedStorage;

namespace vneslight
{
	public class ROM
	{
		/// <summary>
		/// Starts empty, so isValid is false until a load succeeds.
		/// </summary>
		private byte[] data = new byte[0];
		public byte[] prgRom = new byte[0];
		public byte[] chrRom = new byte[0];
		
		public void load(string fileName)
		{
			using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
			{
				using (var s = store.OpenFile(fileName, FileMode.Open))
				{
					data = new byte[s.Length];
					s.ReadExactly(data);
				}
			}
			if (!isValid())
				return;
			// After the 16-byte header: 16 KB program banks, then 8 KB graphics banks.
			prgRom = data[16..(16 + data[4] * 0x4000)];
			// If the file is shorter than the header counts claim, these range slices throw.
			chrRom = data[(16 + prgRom.Length)..(16 + prgRom.Length + data[5] * 0x2000)];
		}
		
		public bool isValid()
		{
			return data.Length >= 16 && data[0] == 'N' && data[1] == 'E' && data[2] == 'S' && data[3] == 0x1A;
		}
		
		public int getMapperType()
		{
			// The low nibble comes from byte 6 and the high nibble from byte 7. For example, 0xC0
			// and 0x80 give 0x0C | 0x80 = 140.
			return (data[6] >> 4) | (data[7] & 0xF0);
		}
		
		public MapperDefault createMapper()
		{
			return getMapperType() == 140 ? new Mapper140() : new MapperDefault();
		}
	}
}
