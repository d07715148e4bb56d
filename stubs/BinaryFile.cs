//Stand-in for the BinaryFile library of Basic4ppc, with only what Elevens calls.
//Its own format: each image is the bytes of an image file after their count as a little-endian Int32.
namespace BinaryFile {
using System.Drawing;
using System.IO;

public class BinaryFile {
	private BinaryReader reader;

	//b: the library's flag; the images read here do not use it.
	public BinaryFile(Stream stream, bool b) {
		reader = new BinaryReader(stream);
	}

	public Image RetrieveImage() {
		return new Bitmap(new MemoryStream(reader.ReadBytes(reader.ReadInt32())));
	}
}

}
