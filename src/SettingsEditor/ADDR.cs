/*
 * Reads and writes the address section: a tree of units, each holding offsets of a name and a
 * value string in the string table, then option units and nested leaf units. Reading resolves each
 * offset through TABL.Reader_2 and builds nested ArrayLists whose first element is a string array
 * of name, value and a True/False flag. Writing walks the same tree after TABL.Writer has replaced
 * each string array with a long array of offsets, so it must run second.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Data;

namespace WindowsFormsApplication1
{
	class ADDR
	{
		/// <summary>
		/// Set by Init; the static Reader_2 uses it, so Init must run before any read.
		/// </summary>
		private static TABL classTABL = null;
		internal static int offset_TablName = 0;

		internal void Init()
		{
			classTABL = new TABL();
		}
		internal ArrayList Reader(ArrayList array, BinaryReader br, FileStream fs)
		{
			byte[] buf = new byte[1];

			buf = br.ReadBytes(4);
			buf = br.ReadBytes(4);
			buf = br.ReadBytes(4);
			Reader_2(array, br, fs);

			return array;
		}
		internal static ArrayList Reader_2(ArrayList array, BinaryReader br, FileStream fs)
		{
			// A list holding only its string array is a nested leaf already filled by its parent,
			// so the recursion below skips it, while the empty option placeholders pass and get
			// read.
			if (array.Count == 1) return array;

			byte[] buf = new byte[1];
			int hex = 0;
			int Offset_1 = 0;
			bool flag = false;

			 string[] sArray;

			 buf = br.ReadBytes(4);
			 Array.Reverse(buf);
			 // Reversing the bytes and parsing their hex text decodes a little-endian int: file
			 // bytes 10 00 00 00 give "00000010", which is 16.
			 hex = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);

			 sArray = new string[3];
			 sArray[0] = classTABL.Reader_2(hex, br, fs);

			 buf = br.ReadBytes(4);
			 Array.Reverse(buf);
			 hex = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);

			 sArray[1] = classTABL.Reader_2(hex, br, fs);
			 sArray[2] = "True";

			//---------------------------------------------------------------------
			// Unit has an arraylist "String Name" and arraylist "Attribute"
			//---------------------------------------------------------------------
			 array.Add(sArray);

			//---------------------------------------------------------------------
			// Unit has an arraylist "Option"
			//---------------------------------------------------------------------
			 buf = br.ReadBytes(4);
			 // The skipped four bytes hold the value Writer_2 writes from slot 3; this read is the
			 // option count, and each option gets an empty list that the recursion fills later.
			 buf = br.ReadBytes(4);
			 Array.Reverse(buf);
			 hex = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);
			 if(hex > 0)
			 {
				 for (int i = 0; i < hex; i++)
				 {
					 buf = br.ReadBytes(4);
					 ArrayList arraySon = new ArrayList();
					 array.Add(arraySon);
				}
				flag = true;
			 }

			//---------------------------------------------------------------------
			// Unit has an arraylist "Nested Unit"
			//---------------------------------------------------------------------
			 buf = br.ReadBytes(4);
			 Array.Reverse(buf);
			 hex = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);

		 // Nested units are leaves: each becomes a list holding only a string array flagged False,
		 // with no counts read for it.
		 if(hex > 0)
		 {
			for (int i = 0; i < hex; i++)
			{
				ArrayList arraySon = new ArrayList();
				string[] sArrayChild = new string[3];

				 buf = br.ReadBytes(4);
				 Array.Reverse(buf);
				 Offset_1 = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);

				 sArrayChild[0] = classTABL.Reader_2(Offset_1, br, fs);

				//---------------------------------------------------------------------
				// This is the Child class can read the offset_2 (another place in xml-file)
				//---------------------------------------------------------------------
				 buf = br.ReadBytes(4);
				 Array.Reverse(buf);
				 Offset_1 = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);

				 sArrayChild[1] = classTABL.Reader_2(Offset_1, br, fs);
				 sArrayChild[2] = "False";

				//---------------------------------------------------------------------
				// Unit Child has an arraylist "String Name" and arraylist "Attribute"
				//---------------------------------------------------------------------
				arraySon.Add(sArrayChild);
				array.Add(arraySon);
			}
		 }

			 // Options are read depth-first in list order, after this unit's nested units, the
			 // same order in which Writer_2 emits them.
			 if (flag == true)
			 {
				 for (int i = 0; i < array.Count; i++)
				 {
					 if (array[i].GetType() == typeof(System.Collections.ArrayList))
					 {
						 Reader_2((System.Collections.ArrayList)array[i], br, fs);
					 }
				 }
			 }
			return array;
		}
		internal void Writer(ArrayList array, BinaryWriter bw, FileStream fs)
		{
			ArrayList arr = (ArrayList)array[0];
			bw.Write(0);
			bw.Write(1);
			bw.Write(1);
			bw.Write(0);

			Writer_2(arr, bw, fs);
		}

		internal ArrayList Writer_2(ArrayList array, BinaryWriter bw, FileStream fs)
		{
			List<int> cChild = new List<int>();
			List<int> cClass  = new List<int>();
			// Slots 0 and 1 are the name and value offsets.
			long[] arrFirst  = (long[])array[0];
			byte[] buf       = BitConverter.GetBytes(Convert.ToInt32(arrFirst[0]));
			bw.Write(buf);
			buf              = BitConverter.GetBytes(Convert.ToInt32(arrFirst[1]));
			bw.Write(buf);
			buf              = BitConverter.GetBytes(Convert.ToInt32(arrFirst[3]));
			bw.Write(buf);
			for (int i = 1; i < array.Count; i++)
			{
				if (array[i].GetType() == typeof(System.Collections.ArrayList))
				{
					ArrayList arrSub                = (ArrayList)array[i];
					long[] a = (long[])arrSub[0];
					// Slot 2 is 1 for a True unit, an option that gets its own record written
					// later, and 0 for a nested leaf written inline as two offsets.
					if (a[2] == 1)
					{
						cChild.Add(i);				// Make Child array
					}
					else
					{
						cClass.Add(i);				// Make Class array
					}
				}
			}
			buf = BitConverter.GetBytes(cChild.Count);
			bw.Write(buf);
			for(int i=0; i<cChild.Count; i++)
			{
				ArrayList arrSub                = (ArrayList)array[cChild[i]];
				long[] a = (long[])arrSub[0];
				buf = BitConverter.GetBytes(Convert.ToInt32(a[3]));
				bw.Write(buf);
			}
			buf            = BitConverter.GetBytes(cClass.Count);
			bw.Write(buf);
			for(int i=0; i<cClass.Count; i++)
			{
				ArrayList arrSub                = (ArrayList)array[cClass[i]];
				long[] a = (long[])arrSub[0];
				buf = BitConverter.GetBytes( Convert.ToInt32(a[0]) );
				bw.Write(buf);
				buf = BitConverter.GetBytes( Convert.ToInt32(a[1]) );
				bw.Write(buf);
			}
			for(int i=0; i<cChild.Count; i++)
			{
				ArrayList arrSub                = (ArrayList)array[cChild[i]];
				Writer_2(arrSub, bw, fs);
			}
			return array;
		}
	}
}
