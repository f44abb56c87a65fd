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
		public int m_Records;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitByteArray(ref byte[] byteArray, int size, int number)
		{
			byteArray = new byte[size * number];
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public T GetT(int index, ref byte[] byteArray, int size, int number)
		{
			// Valid slots run from 0 to number - 1, so an index of number or above throws.
			if (index < 0 || index >= number)
			{
				throw new IndexOutOfRangeException();
			}
			int num = index * size;
			Type type = typeof(T);
			IntPtr zero = IntPtr.Zero;
			bool _Used = false;
			object obj;
			T t;
			try
			{
				Monitor.Enter(byteArray, ref _Used);
                zero = Marshal.AllocCoTaskMem(size);
				// Copies only this record's bytes. For example, index 2 with size 75 reads bytes
				// 150 to 224.
				Marshal.Copy(byteArray, num, zero, size);
				obj = Activator.CreateInstance(type, true);
				obj = Marshal.PtrToStructure(zero, type);
				Marshal.FreeCoTaskMem(zero);
				t = (T)obj;
			}
			finally
			{
				if (_Used)
				{
					Monitor.Exit(byteArray);
				}
			}
			return t;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetT(int index, ref byte[] byteArray, object obj, int size, int number)
		{
			// A null object leaves the buffer and the count unchanged.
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
					// The count only grows, so writing a lower slot never shrinks it.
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
			// Returns only slots below m_Records, not the full capacity.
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
			if (tArray != null)
			{
				if (tArray.Length <= 0)
				{
					this.m_Records = 0;
					this.InitByteArray(ref byteArray, size, number);
					return;
				}
				this.m_Records = tArray.Length;
				// The buffer is always reallocated at full capacity, so earlier contents are
				// dropped.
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
			IntPtr size_;
			int num = index * size;
			bool _Used = false;
			byte[] numArray = null;
			try
			{
				Monitor.Enter(numArray = byteArray, ref _Used);
                size_ = Marshal.AllocCoTaskMem(size);
				Marshal.StructureToPtr(objectValue, size_, false);
				Marshal.Copy(size_, byteArray, num, size);
				Marshal.FreeCoTaskMem(size_);
			}
			finally
			{
				if (_Used)
				{
					Monitor.Exit(numArray);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int UnWantedByte(int number, int size)
		{
			int num = this.m_Records;
			// Returns the bytes taken by unused slots. For example, number 10, 4 records and size
			// 75 give 450.
			return(number - num) * size;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public byte[] ToBytes(object obj, int number, int size)
		{
			byte[] numArray;
			IntPtr zero;
			int num;
			byte[] numArray1;
			try
			{
				numArray = new byte[Marshal.SizeOf(obj)];
				zero = Marshal.AllocCoTaskMem(Marshal.SizeOf(obj));
				Marshal.StructureToPtr(obj, zero, false);
				Marshal.Copy(zero, numArray, 0, Marshal.SizeOf(obj));
				Marshal.FreeCoTaskMem(zero);
				// Cuts the unused tail from the marshalled object, so only the filled records are
				// returned.
				num = Marshal.SizeOf(obj) - this.UnWantedByte(number, size);
				numArray1 = new byte[num];
				Array.Copy(numArray, 0, numArray1, 0, num);
			}
			catch (Exception exception)
			{
				throw exception;
			}
			return numArray1;
		}
	}
}
