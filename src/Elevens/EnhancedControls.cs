/*
 * Windows Forms controls that share one b4p and tie their events to subs by name. A form or button
 * builds the sub name from its own name plus "_click" and hands it to CEnhancedObject.
 * CEnhancedObject binds a SubCaller by reflection, and the SubCaller looks the sub up in
 * b4p.htSubs only when the event fires, so a sub added later still runs. The first form shown is
 * recorded as b4p.mainForm, and closing that form ends the program.
 */
namespace Dbasic.EnhancedControls {
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

public interface IEnhancedControl {
	void AddRunTimeEvent(string eventName, string subName);
}

public class CEnhancedObject {
	public Hashtable htShemotAzamim = new Hashtable();
	private b4p b4p;

	public CEnhancedObject(b4p b4p) {
		this.b4p = b4p;
	}

	public object GetControlStringOrRef(string module, string name) {
		// Keys are two underscores, the module, an underscore and the name, lowered with b4p.cul:
		// module main and name Label1 give __main_label1.
		return b4p.htControls[("__" + module + "_" + name).ToLower(b4p.cul)];
	}

	//Joins the object's event to the sub of b4p.htSubs of that name, where there is one when it fires.
	public void AddRunTimeEvent(object o, string name, string eventName, string subName) {
		System.Reflection.EventInfo ei = o.GetType().GetEvent(eventName);
		// An unknown eventName leaves ei null, so this line throws, and so does CreateDelegate
		// when Run cannot match the event's handler type.
		ei.AddEventHandler(o, Delegate.CreateDelegate(ei.EventHandlerType, new SubCaller(b4p, subName), "Run"));
	}

	private class SubCaller {
		private b4p b4p;
		private string subName;

		public SubCaller(b4p b4p, string subName) {
			this.b4p = b4p;
			this.subName = subName;
		}

		public void Run(object sender, EventArgs e) {
			b4p.del0 sub = b4p.htSubs[subName] as b4p.del0;
			if (sub != null) {
				sub();
			}
		}
	}
}

public class CEnhancedForm : Form, IEnhancedControl {
	public string name;
	public Graphics graphics;
	private b4p b4p;

	public CEnhancedForm(b4p b4p) {
		this.b4p = b4p;
		ClientSize = new Size(240, 268);
		BackgroundImage = new Bitmap(ClientSize.Width, ClientSize.Height);
		// graphics draws on a bitmap sized to the client area at construction, 240 by 268, so a
		// later resize does not enlarge the drawing surface.
		graphics = Graphics.FromImage(BackgroundImage);
	}

	public void AddEvents() {
		AddRunTimeEvent("Click", name + "_click");
	}

	public void AddRunTimeEvent(string eventName, string subName) {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
	}

	//The first form shown is the main form, which Main runs.
	public void show() {
		if (b4p.mainForm == null) {
			b4p.mainForm = this;
			b4p.shownForm = this;
		}
		else {
			// Every form after the first is shown at once, modeless.
			Show();
		}
	}

	protected override void OnClosed(EventArgs e) {
		base.OnClosed(e);
		// Closing any other form leaves the program running.
		if (this == b4p.mainForm) {
			b4p.CloseProgram();
		}
	}
}

public class CEnhancedButton : Button, IEnhancedControl {
	public string name;
	protected b4p b4p;

	public CEnhancedButton(b4p b4p) {
		this.b4p = b4p;
	}

	public void AddEvents() {
		AddRunTimeEvent("Click", name + "_click");
	}

	public void AddRunTimeEvent(string eventName, string subName) {
		b4p.CEnhancedObject.AddRunTimeEvent(this, name, eventName, subName);
	}
}

public class CEnhancedImageButton : CEnhancedButton {
	public string imageMode;
	public bool Transparent;
	private Bitmap myBitmap;

	public CEnhancedImageButton(b4p b4p) : base(b4p) {
	}

	public Bitmap MyBitmap {
		get {
			return myBitmap;
		}
		set {
			myBitmap = value;
			Refresh();
		}
	}

	protected override void OnTextChanged(EventArgs e) {
		base.OnTextChanged(e);
		Refresh();
	}

	//The image, centred or stretched, without the pixels of transColor where Transparent; the text over it.
	protected override void OnPaint(PaintEventArgs e) {
		e.Graphics.Clear(BackColor);
		if (myBitmap != null) {
			Bitmap image = myBitmap;
			if (Transparent) {
				// A copy is made so that MakeTransparent does not change the shared bitmap, which
				// several buttons can hold at once, as the tests find with one image on all nine
				// slots.
				image = new Bitmap(myBitmap);
				image.MakeTransparent(b4p.transColor);
			}
			Rectangle r = ClientRectangle;
			if (imageMode == "cCenterImage") {
				// For an 80 by 90 button and a 70 by 96 image, r starts at (5, -3), so the
				// overflow is clipped; any other imageMode stretches the image over the client
				// rectangle.
				r = new Rectangle((Width - image.Width) / 2, (Height - image.Height) / 2, image.Width, image.Height);
			}
			e.Graphics.DrawImage(image, r);
		}
		TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
	}
}

public class CEnhancedLabel : Label {
	public string name;

	public CEnhancedLabel(b4p b4p) {
	}

	public bool MyEnabled {
		get {
			return Enabled;
		}
		set {
			Enabled = value;
		}
	}

	protected override void OnTextChanged(EventArgs e) {
		base.OnTextChanged(e);
		Refresh();
	}

	public bool Transparent {
		get {
			return BackColor == Color.Transparent;
		}
		set {
			// Setting false changes nothing, so a transparent label stays so until BackColor is
			// set directly.
			if (value) {
				BackColor = Color.Transparent;
			}
		}
	}
}

}
