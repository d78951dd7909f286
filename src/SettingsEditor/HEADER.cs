using System;
using System.IO;
using System.Text;
using System.Data;

namespace WindowsFormsApplication1
{
	class HEADER
	{
		/// <summary>
		/// Initialization variables before you read or write to file.
		/// </summary>
		internal static int headerNameSize = 0x0D; //0x0D
		internal static string headerName = "UnknownTargetSystem"; //UnknownTargetSystem
		internal static string filePath = null;
		internal static int filePathSize = 0;
		internal static int addressFullSize = 0;
		/// <summary>
		/// It is additional field used when you write
		/// the file data. You cannot change this field.
		/// </summary>
		internal static int tableFullSize = 0;
		internal static long tableSizeWritePosition;
		internal static long tableFrontPosition;
		internal static long tableLastPosition;

		internal void Reader(BinaryReader br, FileStream fs)
		{
			string hex = null;

			//-----------------------------------------------------------------
			// In the xml-file of MAFIA2 begins the string "0*0*0*0*FF" (*)
			// instead "0*0*0*0" of of xml-file of MAFIA2: Definitive Edition
			// So we need to recognize this xml-file is which game?
			//-----------------------------------------------------------------
			byte[] buf = new byte[2];
			// Mode 1 files start with 20 extra bytes, matching the prefix that Writer emits.
			if (binXML.mode == 1)
			{
				buf = br.ReadBytes(16);
				buf = br.ReadBytes(4);
			}

			buf = br.ReadBytes(4);
			Array.Reverse(buf);
			// Lengths are big-endian, and each string is followed by one skipped terminator byte.
			headerNameSize = Convert.ToInt32(System.BitConverter.ToString(buf).Replace("-", ""), 16);
			buf = br.ReadBytes(headerNameSize);
			// Encoding.Default follows the system code page, so non-ASCII text can decode
			// differently between machines.
			headerName = Encoding.Default.GetString(buf);
			buf = br.ReadBytes(1);
			buf = br.ReadBytes(4);
			Array.Reverse(buf);
			hex = System.BitConverter.ToString(buf).Replace("-", "");
			filePathSize = Convert.ToInt32(hex, 16);
			buf = br.ReadBytes(filePathSize);
			filePath = Encoding.Default.GetString(buf).Replace("-", "");
			buf = br.ReadBytes(1);
			buf = br.ReadBytes(1);
			buf = br.ReadBytes(4);
			Array.Reverse(buf);
			hex = System.BitConverter.ToString(buf).Replace("-", "");
			addressFullSize = Convert.ToInt32(hex, 16);
			buf = br.ReadBytes(4);
			Array.Reverse(buf);
			hex = System.BitConverter.ToString(buf).Replace("-", "");
			tableFullSize = Convert.ToInt32(hex, 16);
			buf = br.ReadBytes(1);
			buf = br.ReadBytes(8);
		}
		internal void Writer(string SavePath, BinaryWriter bw, FileStream fs)
		{
			byte[] buf = Encoding.UTF8.GetBytes(SavePath);
			filePathSize = buf.Length;

			//---------------------------------------------------------------------
			// MAFIA2: Definitive Edition, XML-file has another
			// start of the structure - "0*0*0*0*FF"
			// instead of the "0*0*0*0" MAFIA2 XML-file
			//---------------------------------------------------------------------
			if (binXML.mode == 1)
			{
				bw.Write(0);
				bw.Write(0);
				bw.Write(0);
				bw.Write(0);
				// Write(int) emits four bytes each, so this prefix is 20 bytes.
				bw.Write(0xFF);
			}

			// headerNameSize is written as stored, so it must equal the UTF-8 byte length of
			// headerName.
			buf = BitConverter.GetBytes(headerNameSize);
			bw.Write(buf);
			buf = Encoding.UTF8.GetBytes(headerName);
			bw.Write(buf);
			bw.Write((byte)0x00);
			buf = Encoding.UTF8.GetBytes(filePath);
			buf = BitConverter.GetBytes(buf.Length);
			bw.Write(buf);
			buf = Encoding.UTF8.GetBytes(filePath);
			bw.Write(buf);
			bw.Write((byte)0x00);
			bw.Write((byte)0x04);
			buf = BitConverter.GetBytes(addressFullSize);
			bw.Write(buf);
			// Placeholder for the table size, which TABL.Writer patches once the length is known.
			tableSizeWritePosition = fs.Position;
			bw.Write(0);
			bw.Write(4);
			bw.Write(0);
			// String offsets in the table are measured from here.
			tableFrontPosition = fs.Position;
		}
	}
}
