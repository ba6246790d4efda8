/*
 * Stores 16-bit values in a byte array in a fixed byte order and reads them back from one cursor
 * that writes and reads share. putShort grows the array and raises the count of written bytes, and
 * that count bounds readShort, so values put are read back only after goTo moves the cursor back.
 */
using System;
using System.Buffers.Binary;

namespace vneslight
{
	public class ByteBuffer
	{
		public const int BO_BIG_ENDIAN = 0;
		public const int BO_LITTLE_ENDIAN = 1;
		
		private byte[] buf;
		/// <summary>
		/// Any value other than BO_BIG_ENDIAN is treated as little-endian.
		/// </summary>
		private int byteOrder;
		private int curPos;
		/// <summary>
		/// Bytes written so far, the highest cursor reached by putShort; the constructor's capacity
		/// does not count.
		/// </summary>
		private int size;
		
		public ByteBuffer(int size, int byteOrder)
		{
			buf = new byte[size];
			this.byteOrder = byteOrder;
		}
		
		public void putShort(short value)
		{
			if (curPos + 2 > buf.Length)
				Array.Resize(ref buf, (curPos + 2) * 2);
			if (byteOrder == BO_BIG_ENDIAN)
				BinaryPrimitives.WriteInt16BigEndian(buf.AsSpan(curPos), value);
			else
				BinaryPrimitives.WriteInt16LittleEndian(buf.AsSpan(curPos), value);
			curPos += 2;
			size = Math.Max(size, curPos);
		}
		
		public void goTo(int position)
		{
			curPos = position;
		}
		
		// Reading past the last value put throws.
		public short readShort()
		{
			var span = buf.AsSpan(curPos, size - curPos);
			short value = byteOrder == BO_BIG_ENDIAN ? BinaryPrimitives.ReadInt16BigEndian(span) : BinaryPrimitives.ReadInt16LittleEndian(span);
			curPos += 2;
			return value;
		}
	}
}
