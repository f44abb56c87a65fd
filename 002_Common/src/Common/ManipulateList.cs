/*
 * Stores values of T as fixed-size marshaled records inside a caller-owned byte array of number
 * slots, each size bytes long. SetT and SetItems write through ToByteArray, and GetT and GetItems
 * read back through PtrToStructure. m_Records tracks how many leading slots count as filled, and
 * ToBytes uses it to trim unfilled slots from a marshaled object's bytes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Common
{
	[Serializable]
	[StructLayout(LayoutKind.Sequential, Pack=1)]
	public class ManipulateList<T>
	{
		/// <summary>
		/// Count of slots in use: one past the highest index written by SetT, or the array length
		/// given to SetItems.
		/// </summary>
		public int m_Records;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitByteArray(ref byte[] byteArray, int size, int number)
		{
			byteArray = new byte[size * number];
		}

		/// <summary>
		/// A slot starts at index*size bytes, so index 3 with size 75 reads bytes 225 to 299; the
		/// copy goes through unmanaged memory under a lock on the array.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetT(int index, ref byte[] byteArray, int size, int number)
		{
			if (index < 0 || index >= number)
			{
				throw new IndexOutOfRangeException();
			}
			int offset = index * size;
			Type type = typeof(T);
			IntPtr buffer = IntPtr.Zero;
			bool lockTaken = false;
			object obj;
			T t;
			try
			{
				Monitor.Enter(byteArray, ref lockTaken);
                buffer = Marshal.AllocCoTaskMem(size);
				Marshal.Copy(byteArray, offset, buffer, size);
				obj = Activator.CreateInstance(type, true);
				obj = Marshal.PtrToStructure(buffer, type);
				Marshal.FreeCoTaskMem(buffer);
				t = (T)obj;
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(byteArray);
				}
			}
			return t;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetT(int index, ref byte[] byteArray, object obj, int size, int number)
		{
			// A null value leaves both the array and the count unchanged.
			if (obj == null)
			{
				return;
			}
			if (!(obj is T))
			{
				throw new InvalidCastException();
			}
			if (index >= 0)
			{
				if (index < number)
				{
					this.ToByteArray(ref byteArray, index, size, obj);
					// The count only grows: writing index 5 when it is 2 makes it 6, and slots 2
					// to 4 keep whatever bytes they held.
					if (this.m_Records < index + 1)
					{
						this.m_Records = index + 1;
					}
					return;
				}
			}
			throw new IndexOutOfRangeException();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T[] GetItems(ref byte[] byteArray, int size, int number)
		{
			T[] tArray = new T[this.m_Records];
			for (int i = 0; i < this.m_Records; i++)
			{
				tArray[i] = this.GetT(i, ref byteArray, size, number);
			}
			return tArray;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetItems(T[] tArray, ref byte[] byteArray, int size, int number)
		{
			// Every path reallocates a zeroed array of size*number bytes, so earlier contents are
			// dropped; null or empty input leaves zero records.
			if (tArray != null)
			{
				if (tArray.Length <= 0)
				{
					this.m_Records = 0;
					this.InitByteArray(ref byteArray, size, number);
					return;
				}
				this.m_Records = tArray.Length;
				this.InitByteArray(ref byteArray, size, number);
				for (int i = 0; i < tArray.Length; i++)
				{
					this.ToByteArray(ref byteArray, i, size, tArray[i]);
				}
				return;
			}
			this.m_Records = 0;
			this.InitByteArray(ref byteArray, size, number);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ToByteArray(ref byte[] byteArray, int index, int size, object objectValue)
		{
			IntPtr buffer;
			int offset = index * size;
			bool lockTaken = false;
			byte[] lockedArray = null;
			try
			{
				Monitor.Enter(lockedArray = byteArray, ref lockTaken);
                buffer = Marshal.AllocCoTaskMem(size);
				Marshal.StructureToPtr(objectValue, buffer, false);
				Marshal.Copy(buffer, byteArray, offset, size);
				Marshal.FreeCoTaskMem(buffer);
			}
			finally
			{
				if (lockTaken)
				{
					Monitor.Exit(lockedArray);
				}
			}
		}

		/// <summary>
		/// Bytes taken by unfilled slots: number 10, 4 records and size 75 give 450.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UnWantedByte(int number, int size)
		{
			int records = this.m_Records;
			return(number - records) * size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] ToBytes(object obj, int number, int size)
		{
			byte[] bytes;
			IntPtr buffer;
			int filledLength;
			byte[] filled;
			try
			{
				bytes = new byte[Marshal.SizeOf(obj)];
				buffer = Marshal.AllocCoTaskMem(Marshal.SizeOf(obj));
				Marshal.StructureToPtr(obj, buffer, false);
				Marshal.Copy(buffer, bytes, 0, Marshal.SizeOf(obj));
				Marshal.FreeCoTaskMem(buffer);
				// Cuts the unfilled slots' bytes from the end of the object's marshaled image; a
				// 754-byte image with 450 unwanted bytes keeps only its first 304.
				filledLength = Marshal.SizeOf(obj) - this.UnWantedByte(number, size);
				filled = new byte[filledLength];
				Array.Copy(bytes, 0, filled, 0, filledLength);
			}
			catch (Exception exception)
			{
				throw exception;
			}
			return filled;
		}
	}
}
