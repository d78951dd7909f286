/*
 * Handles the string table: reading records where it begins and resolves offsets into
 * zero-terminated strings, and writing lays out every unit's strings, stores their offsets and
 * patches the table length into the header.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;

namespace WindowsFormsApplication1
{
	class TABL
	{
		internal static long startOffset = 0;

		internal void Reader_1(BinaryReader br, FileStream fs)
		{
			//---------------------------------------------------------------------
			// startOffset - after reading of HEADER, the position of offset
			//				 set to the beginning of the Property Clause
			//---------------------------------------------------------------------
			startOffset = fs.Position;

			// Jumps past the table so the address section is read next; the four bytes after it
			// are skipped.
			fs.Position = fs.Position + (HEADER.tableFullSize-1);

			byte[] buf = br.ReadBytes(4);
		}
		internal string Reader_2(int AddrOffset, BinaryReader br, FileStream fs)
		{
			long currOffset = 0;
			byte[] buf = new byte[1];
			string s = null;
			int letterCode = 1;
			bool stringEnd = false;

			currOffset = fs.Position; // in order not to lose the offset current

			fs.Position = startOffset;
			try
			{
				// Offsets count from one byte before startOffset, so an AddrOffset of 9 starts at
				// startOffset + 8; bytes are appended until a zero byte, and an exception returns
				// what was collected, or null if the seek failed.
				fs.Seek( Convert.ToInt64(AddrOffset) -1, SeekOrigin.Current);
				stringEnd = true;
				s = "";
				do
				{
					stringEnd = true;
					buf = br.ReadBytes(1);
					letterCode = Convert.ToInt32(System.BitConverter.ToString(buf), 16);
					if (letterCode > 0)
					{
						s += Encoding.Default.GetString(buf);
						stringEnd = false;
					}
				} while (!stringEnd);
			}
			catch {}
			fs.Position = currOffset;
			return s;
		}
		internal void Writer(ArrayList array, BinaryWriter bw, FileStream fs)
		{
			Writer_2(array, bw, fs);		// Recursive

			bw.Write((byte)0x00);
			bw.Write(0);
			bw.Write(0);

			HEADER.tableLastPosition = fs.Position;
			// Stores the table length in the placeholder HEADER.Writer left, then returns to the
			// end for the address section.
			fs.Position = HEADER.tableSizeWritePosition;
			byte[] buf = BitConverter.GetBytes( Convert.ToInt32(HEADER.tableLastPosition - HEADER.tableFrontPosition) );
			bw.Write(buf);
			fs.Position = HEADER.tableLastPosition;
		}
		internal ArrayList Writer_2(ArrayList array, BinaryWriter bw, FileStream fs)
		{
			long[] a  = null;

			byte[] buf;
			for (int i = 0; i < array.Count; i++)
			{
				if (array[i].GetType() == typeof(System.String[]))
				{
					a = new long[4];
					// A zero byte and two ints precede each string; the zero byte also ends the
					// previous string, which is written without a terminator.
					bw.Write((byte)0x00);
					bw.Write(0x04);
					bw.Write(0);

					string[] arr1  = (string[])array[0];
				
					a[0] = fs.Position - HEADER.tableFrontPosition;
					buf = Encoding.UTF8.GetBytes(arr1[0]);
					bw.Write(buf);

					if (arr1[1] != "")
					{
						bw.Write((byte)0x00);
						bw.Write(0x04);
						bw.Write(0);
						a[1] = fs.Position - HEADER.tableFrontPosition;
						buf = Encoding.UTF8.GetBytes(arr1[1]);
						bw.Write(buf);
					}
					if (arr1[2] == "True")
					{
						a[2] = 1;
					}
					else if (arr1[2] == "False")
					{
						a[2] = 0;
					}
					a[3] = Convert.ToInt32(arr1[3]);

					// Swaps the string array for the offsets, which ADDR.Writer_2 reads; an empty
					// value keeps offset 0.
					array.Insert(0, a);
					array.RemoveAt(1);
				}
				else if (array[i].GetType() == typeof(System.Collections.ArrayList))
				{
					ArrayList arr = (ArrayList)array[i];
					Writer_2(arr, bw, fs);
				}
			}
			return array;
		}
	}
}
