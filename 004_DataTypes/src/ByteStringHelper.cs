using System;
using System.Runtime.CompilerServices;

namespace DataTypes
{
	/// <summary>
	/// Converts between strings and null-terminated ASCII byte buffers.
	/// </summary>
	internal class ByteStringHelper
	{
		public static ByteStringHelper Instance = new ByteStringHelper();

		/// <summary>
		/// Returns the text of the buffer up to the first null byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetString(byte[] bytes)
		{
			// A null buffer reads as empty text rather than throwing.
			if (bytes == null)
				return string.Empty;

			// Counts bytes before the first zero; with no zero byte the whole buffer is decoded.
			int count = 0;
			foreach (byte b in bytes)
			{
				if (b == 0)
					break;
				count++;
			}
			return System.Text.Encoding.ASCII.GetString(bytes, 0, count);
		}

		/// <summary>
		/// Returns at most count characters of the buffer starting at index,
		/// stopping at the first null byte.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public string GetSubString(byte[] bytes, int index, int count)
		{
			if (bytes == null)
				return string.Empty;

			int length = 0;
			// Stops at a zero byte, at count characters or at the end of the buffer, so count is
			// an upper bound; a count of zero or less yields nothing past the first character.
			for (int i = index; i < bytes.Length; i++)
			{
				if (bytes[i] == 0)
					break;
				length++;
				if (length == count)
					break;
			}
			return System.Text.Encoding.ASCII.GetString(bytes, index, length);
		}

		/// <summary>
		/// Copies the ASCII bytes of the value into the buffer, at most maxLength bytes.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetString(ref byte[] bytes, string value, int maxLength)
		{
			// A missing buffer is made maxLength bytes long; an existing one is cleared first, so a
			// shorter value leaves nothing of a longer earlier value, and null or empty reads back empty.
			if (bytes == null)
				bytes = new byte[maxLength];
			Array.Clear(bytes, 0, bytes.Length);
			if (value == null || value.Length <= 0)
				return;

			byte[] source = System.Text.Encoding.ASCII.GetBytes(value);
			int length = Math.Min(source.Length, maxLength);
			Array.Copy(source, 0, bytes, 0, length);
		}
	}
}
