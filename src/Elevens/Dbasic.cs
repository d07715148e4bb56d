/*
 * Supports the runtime with control-name building, bitmap loading from a file path, a Bitmap or an
 * embedded resource, and sound playback through one player at a time. The remaining types are a
 * Hashtable, an empty class, and a FileStream that also counts as an IStream.
 */
namespace Dbasic {
using System.Collections;
using System.Drawing;
using System.IO;

public class Other {
	private System.Media.SoundPlayer player;

	public Other(b4p b4p) {
	}

	public string FixRuntimeControlName(string name, string module) {
		// For module main and name x the result is _main_x.
		return "_" + module + "_" + name;
	}

	public Bitmap GetBitmapFromString(object o) {
		if (o is Bitmap) {
			return (Bitmap) o;
		}
		// Anything else is taken as a file path through its string form.
		return new Bitmap(o.ToString());
	}

	public Bitmap GetBitmapFromResource(string name) {
		return new Bitmap(typeof(b4p).Assembly.GetManifestResourceStream(name));
	}

	//Plays the file while the caller goes on; a new sound stops the one playing.
	public void Sound(string file) {
		if (player != null) {
			player.Stop();
		}
		player = new System.Media.SoundPlayer(file);
		player.Play();
	}
}

public class CHtControls : Hashtable {
}

public class CCompareNumbers {
}

public interface IStream {
	void Close();
}

public class CStreamRandom : FileStream, IStream {
	public CStreamRandom(string path, FileMode mode, FileAccess access) : base(path, mode, access) {
	}
}

}
