using System;
using System.IO;
using System.Text;

namespace SybeVo.Windows.Forms
{
	/// <summary>
	/// The names stored inside a TrueType font file (its 'name' table), for one face of the
	/// file: a .ttf holds one face, a .ttc collection several.
	/// </summary>
	public class FontNameID
	{
		private const int NAME_FAMILY = 1;

		private string familyName;

		private FontNameID(string familyName)
		{
			this.familyName = familyName;
		}

		/// <summary>The family name (name ID 1), in English where the file has it.</summary>
		public string FamilyName {
			get { return familyName; }
		}

		/// <summary>
		/// Reads the names of every face in a .ttf or .ttc file.
		/// </summary>
		internal static FontNameID[] Read(string path)
		{
			using( BinaryReader reader = new BinaryReader(File.OpenRead(path)) ){
				uint[] offsets;
				if( ReadUInt32(reader) == 0x74746366 ){	// 'ttcf'
					ReadUInt32(reader);	// version
					offsets = new uint[ReadUInt32(reader)];
					for( int i = 0; i < offsets.Length; i++ ){
						offsets[i] = ReadUInt32(reader);
					}
				}
				else{
					offsets = new uint[] { 0 };
				}

				FontNameID[] ids = new FontNameID[offsets.Length];
				for( int i = 0; i < offsets.Length; i++ ){
					ids[i] = new FontNameID(ReadName(reader, offsets[i], NAME_FAMILY));
				}
				return ids;
			}
		}

		/// <summary>
		/// Finds the name table of the face whose table directory starts at offset, and returns
		/// the name with the given ID: Windows English first, then any Windows or Unicode entry,
		/// then a Macintosh one.
		/// </summary>
		private static string ReadName(BinaryReader reader, uint offset, int nameID)
		{
			reader.BaseStream.Position = offset + 4;
			int numTables = ReadUInt16(reader);
			reader.BaseStream.Position += 6;
			uint table = 0;
			for( int i = 0; i < numTables; i++ ){
				uint tag = ReadUInt32(reader);
				ReadUInt32(reader);	// checksum
				uint tableOffset = ReadUInt32(reader);
				ReadUInt32(reader);	// length
				if( tag == 0x6E616D65 ){	// 'name'
					table = tableOffset;
				}
			}
			if( table == 0 ){
				throw new InvalidDataException("no name table: " + ((FileStream)reader.BaseStream).Name);
			}

			reader.BaseStream.Position = table + 2;
			int count = ReadUInt16(reader);
			uint strings = table + (uint)ReadUInt16(reader);
			string found = null;
			int rank = 0;
			for( int i = 0; i < count; i++ ){
				int platform = ReadUInt16(reader);
				ReadUInt16(reader);	// encoding
				int language = ReadUInt16(reader);
				int id = ReadUInt16(reader);
				int length = ReadUInt16(reader);
				int start = ReadUInt16(reader);
				if( id != nameID ){
					continue;
				}
				int r = platform == 3 && language == 0x409 ? 3 : platform == 3 || platform == 0 ? 2 : platform == 1 ? 1 : 0;
				if( r <= rank ){
					continue;
				}
				long next = reader.BaseStream.Position;
				reader.BaseStream.Position = strings + start;
				byte[] bytes = reader.ReadBytes(length);
				reader.BaseStream.Position = next;
				found = r > 1 ? Encoding.BigEndianUnicode.GetString(bytes) : Encoding.GetEncoding("iso-8859-1").GetString(bytes);
				rank = r;
			}
			return found;
		}

		private static int ReadUInt16(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(2);
			return (b[0] << 8) | b[1];
		}

		private static uint ReadUInt32(BinaryReader reader)
		{
			byte[] b = reader.ReadBytes(4);
			return ((uint)b[0] << 24) | ((uint)b[1] << 16) | ((uint)b[2] << 8) | b[3];
		}
	}
}
