/*
 * Runs a nine-slot card game on a Windows Forms screen. The constructor registers every sub in
 * htSubs, builds the form and its controls in initialize, sizes the game arrays in _globals, then
 * runs __main_app_start to show the form, load 61 images from a data file and blank the tableau.
 * Play goes from the New button (shuffle and deal nine cards) to the nine image buttons, which
 * pick two or three slots. A pick summing to 11, or of ranks 11, 12 and 14 (sum 37), gets fresh
 * cards dealt onto it; any other pick is cleared. The deck, tableau, selection buffer and card
 * counter are fields shared by every sub, and each sub catches its own exceptions and hands them
 * to ShowError.
 */
namespace Dbasic {
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using Dbasic.EnhancedControls;

/// <summary>
/// Holds the whole program. UI controls, streams and game state live in instance fields, and each
/// game sub returns an empty string so it fits the del0 and del1 signatures stored in htSubs.
/// </summary>
public class b4p {
	public CEnhancedForm mainForm;
	public CEnhancedForm shownForm;
	public CEnhancedObject CEnhancedObject;

	/// <summary>
	/// Fixed culture used for every number-to-string conversion and parse in the subs, so a loop
	/// counter written with ToString(cul) always parses back with the same decimal format whatever
	/// the device settings.
	/// </summary>
	public static System.Globalization.CultureInfo cul = new System.Globalization.CultureInfo("en-US", false);

	public static double scaleX = 1;
	public static double scaleY = 1;
	/// <summary>
	/// Multiplier applied to the web browser's X position and width when it is created in
	/// __main_app_start; fixY does the same for Y and height.
	/// </summary>
	public static double fixX = 1;
	public static double fixY = 1;
	public static bool autoScale = false;
	
	/// <summary>
	/// Sub signatures by argument count: del0 takes none, del1 one string, and so on. initialize
	/// stores each sub under one of these types.
	/// </summary>
	public delegate string del0();
	public delegate string del1(string a);
	public delegate string del2(string a, string b);
	public delegate string del3(string a, string b, string c);
	public Color transColor = Color.Violet;
	public SolidBrush foreBrush = new SolidBrush(Color.Violet);

	private Random rnd = new Random();

	/// <summary>
	/// Maps a sub name to its delegate, filled once in initialize; Hashtable.Add throws if the same
	/// name is added twice.
	/// </summary>
	public Hashtable htSubs = new Hashtable();
	/// <summary>
	/// Every control, timer and helper object by name. ShowError, CloseProgram and the runtime
	/// lookups of image buttons all go through this table.
	/// </summary>
	public CHtControls htControls = new CHtControls();

	public string sender = "";
	/// <summary>
	/// Open streams keyed by name. CloseProgram closes every entry, and __main_loaddeck removes its
	/// own entry as soon as the images are read.
	/// </summary>
	public Hashtable htStreams = new Hashtable();

	public System.Collections.CaseInsensitiveComparer caseNotCompare;
	public System.Collections.Comparer caseCompare;
	public CCompareNumbers numbersCompare;
	/// <summary>
	/// Set once the user stops after an error or CloseProgram runs; ShowError then returns true at
	/// once without showing anything.
	/// </summary>
	public bool quitFlag = false;
	private Other Other;
	private object[] localVars;
		public String dateFormat = "MM/dd/yyyy";
		public String timeFormat = "HH:mm";
		public String b4pdir;
		public static String cPPC;
		public System.Text.ASCIIEncoding ae = new System.Text.ASCIIEncoding();
		public System.Threading.Thread tdRunning;
		public Exception lastError = null;
	private string[] var__main_args = null;
	private CEnhancedForm __main_elevensform = null;
	private CEnhancedImageButton __main_helpbutton = null;
	private CEnhancedImageButton __main_imagebutton9 = null;
	private CEnhancedImageButton __main_imagebutton8 = null;
	private CEnhancedImageButton __main_imagebutton7 = null;
	private CEnhancedImageButton __main_imagebutton6 = null;
	private CEnhancedImageButton __main_imagebutton5 = null;
	private CEnhancedImageButton __main_imagebutton4 = null;
	private CEnhancedImageButton __main_imagebutton3 = null;
	private CEnhancedImageButton __main_imagebutton2 = null;
	private CEnhancedImageButton __main_imagebutton1 = null;
	private CEnhancedButton __main_newbutton = null;
	private CEnhancedLabel __main_remainder = null;
	private CEnhancedLabel __main_label1 = null;
	private System.Collections.ArrayList __main_imagelist1 = null;
	private BinaryFile.BinaryFile __main_bin = null;
	private global::WebBrowser.WebBrowser __main_browser = null;
	/// <summary>
	/// Card ids 0..51 in deal order. __main_loaddeck fills it with the identity order and
	/// __main_newbutton_click shuffles it in place.
	/// </summary>
	private int[] var__main_deck = null;
	/// <summary>
	/// Zero-based tableau slots of the current pick, in click order; only the first
	/// var__main_selections entries are meaningful.
	/// </summary>
	private int[] var__main_selected = null;
	/// <summary>
	/// Rank shown in each of the nine slots, 1..12 or 14; a king is stored as 14 rather than 13 so
	/// that jack, queen and king sum to 37.
	/// </summary>
	private int[] var__main_tableau = null;
	/// <summary>
	/// Index of the next card in var__main_deck to deal; 52 means the deck is used up.
	/// </summary>
	private int var__main_nextcard = 0;
	/// <summary>
	/// How many entries of var__main_selected are in use, 0..3.
	/// </summary>
	private int var__main_selections = 0;
	private bool var__main_help = false;
	/// <summary>
	/// Highest index in __main_imagelist1. 61 images (0..60) are loaded, and the image at this
	/// index is drawn on every empty slot.
	/// </summary>
	private int var__main_maximage = 0;
	private int var__main_maxcard = 0;
	private string var__main_ibstr = "";

	/// <summary>
	/// Everything, including the message loop, runs inside the constructor, so the program ends
	/// when the constructor returns.
	/// </summary>
	static void Main(string[] args) {
		new b4p(args);
	}
	
	/// <summary>
	/// Attaches a sub to a control event at run time: enhanced controls handle it themselves, and
	/// any other object goes through CEnhancedObject.
	/// </summary>
	private void AddRuntimeEvent(string name, string eventName, string subName) {
		if (htControls[name] is IEnhancedControl) {
			((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
		}
		else {
			CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName);
		}
	}
	
	/// <summary>
	/// String equality in which "" and "0" also count as equal in either order, so an unset value
	/// matches zero.
	/// </summary>
	public bool CompareEqual(String lSide, String rSide) {
		if (lSide == "" && rSide == "0"  ||  lSide == "0" && rSide == "") {
			return true;
		}
		return lSide == rSide;
	}

	/// <summary>
	/// Same as CompareEqual but one-sided: only a left "" matches a right "0". The game code
	/// compares numbers converted with ToString, which are never empty, so it behaves as plain
	/// equality there.
	/// </summary>
	public bool LCompareEqual(String lSide, String rSide) {
		if (lSide == "" && rSide == "0") {
			return true;
		}
		return lSide == rSide;
	}

	/// <summary>
	/// Mirror of LCompareEqual: only a left "0" matches a right "".
	/// </summary>
	public bool RCompareEqual(String lSide, String rSide) {
		if (lSide == "0" && rSide == "") {
			return true;
		}
		return lSide == rSide;
	}

	/// <summary>
	/// Reports an exception from a sub and asks whether to go on. Returns true when the program is
	/// stopping (already quitting, or the user chose No) and false when play continues.
	/// </summary>
	public bool ShowError(Exception ex, String subName) {
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
		if (quitFlag) {
			return true;
		}
		// Timers that were running are stopped while the dialog is up and kept in this list, so
		// only those are restarted on Yes and timers that were already off stay off.
		System.Collections.ArrayList htTimers = new System.Collections.ArrayList();
		foreach (DictionaryEntry de in htControls) {
			object o = de.Value;
			if (o is System.Windows.Forms.Timer  &&  ((System.Windows.Forms.Timer)o).Enabled ) {
				((System.Windows.Forms.Timer)o).Enabled = false;
				htTimers.Add(o);
			}
		}
		if (MessageBox.Show("An error occurred on sub " + subName + ".\r\n\r\n" + ex.Message + "\r\nContinue?", "Basic4ppc", MessageBoxButtons.YesNo, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1) == DialogResult.No) {
			// Set before closing the main form so that any error raised while the form shuts down
			// returns at once instead of showing another dialog.
			quitFlag = true;
			if (mainForm != null) {
				mainForm.Close();
			}
			return true;
		}
		else {
			foreach (System.Windows.Forms.Timer t in htTimers) {
				t.Enabled = true;
			}
		}
		return false;
	}

	/// <summary>
	/// Shuts everything down: closes all streams, closes each form except mainForm, stops timers,
	/// disposes each disposable control, then empties both tables.
	/// </summary>
	public void CloseProgram() {
		quitFlag = true;
		shownForm = null;
		if (CEnhancedObject.htShemotAzamim != null) {
			CEnhancedObject.htShemotAzamim.Clear();
		}
		foreach (DictionaryEntry de in htStreams) {
			((IStream)de.Value).Close();
		}
		htStreams.Clear();
		foreach (DictionaryEntry de in htControls) {
			object o = de.Value;
			if (o is CEnhancedForm  &&  o != mainForm) {
				((CEnhancedForm)o).Close();
			}
			else if (o is System.Windows.Forms.Timer) {
				((System.Windows.Forms.Timer)o).Enabled = false;
			}
			// Dispose errors are swallowed so one failing control does not stop the rest from
			// being released.
			try {
				if (o != null  &&  o is  IDisposable) {
					((IDisposable)o).Dispose();
				}
			}
			catch {
			}
		}
		htControls.Clear();
		GC.Collect();
		System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
	}
	/// <summary>
	/// Startup order matters: CEnhancedObject and Other must exist before initialize builds
	/// controls, initialize must register controls before __main_app_start looks them up, and
	/// _globals must size the arrays before __main_loaddeck fills the deck.
	/// </summary>
	public b4p(string[] args) {
		try {
			CEnhancedObject = new CEnhancedObject(this);
			this.Other = new Other(this);
			dateFormat = "MM/dd/yyyy";
			timeFormat = "HH:mm";
			// Records the thread that builds the UI.
			tdRunning = System.Threading.Thread.CurrentThread;
			// CodeBase is a URI, so the directory comes back with a "file:" prefix that is
			// stripped below to give a plain folder path for the data and sound files.
			b4pdir = System.IO.Path.GetDirectoryName( System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase );
			cPPC = "true";
			if (b4pdir.StartsWith("file:")) {
				b4pdir = b4pdir.Remove(0, 5).TrimStart('\\');
				// cPPC stays "true" only on Windows CE, or when the path did not start with
				// "file:"; the help sub reads it when it builds its page address.
				if (System.Environment.OSVersion.Platform != System.PlatformID.WinCE) {
					cPPC = "false";
				}
			}
			// Publishes these values in named thread-local slots on the UI thread, where helper
			// classes can read them back with GetData.
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("cPPC"), bool.Parse(cPPC));
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("optimized"), true);
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("b4p"), this);
			System.Threading.Thread.SetData(System.Threading.Thread.GetNamedDataSlot("version"), 6.9);
			var__main_args = args;

			autoScale = true;
			initialize();

			_globals();
			__main_app_start();

				// The message loop starts only if something set shownForm during start-up;
				// otherwise the constructor just returns and the program ends.
				if (shownForm != null) {
					Application.Run(shownForm);
				}
			
		}
		catch (Exception ex) {
			// Any exception during start-up lands here, since the subs catch their own errors and
			// only failures outside them propagate.
			MessageBox.Show("Error loading program.\n" + ex.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
		}
	}

	/// <summary>
	/// Sizes the game arrays: 52 deck entries, up to 3 picked slots and 9 tableau slots.
	/// </summary>
	private string _globals() {
		var__main_deck = new int[52];
		var__main_selected = new int[3];
		var__main_tableau = new int[9];
		var__main_maximage = 60;
		var__main_ibstr = "ImageButton";
		return "";
	}

	/// <summary>
	/// Creates the hidden help browser, shows the main form, loads the card images and blanks the
	/// tableau; the buttons stay disabled until New is pressed.
	/// </summary>
	private string __main_app_start() {
		try {
			// If a browser was registered before, its entry in htShemotAzamim is removed before a
			// new one replaces it under the same key.
			if (htControls["__main_browser"]  != null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_browser"]);
			}
			// The browser covers the form from (0,0) at 240 by 266, scaled by fixX and fixY.
			__main_browser = new global::WebBrowser.WebBrowser((System.Windows.Forms.Control) CEnhancedObject.GetControlStringOrRef("main", "ElevensForm"), (int) (0 * fixX), (int) (0 * fixY), (int) (240 * fixX), (int) (266 * fixY) ) ;
			htControls["__main_browser"] = __main_browser;
			CEnhancedObject.htShemotAzamim[__main_browser] = "__main_browser";
			__main_browser.Visible = bool.Parse("false".ToLower(cul));
			var__main_help = bool.Parse("false");
			__main_elevensform.show();
			__main_loaddeck();
			__main_cleartable();
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_app_start");
			return "";
		}
	}

	/// <summary>
	/// Reads the card images from Deck58x82x61.dat in the program folder into __main_imagelist1,
	/// then puts the deck in order 0..51.
	/// </summary>
	private string __main_loaddeck() {
		string var__main_i = "";
		try {
			__main_imagelist1.Clear();
			// Hashtable.Add throws if "_main_c1" is already in use; the entry is removed again
			// once the images are read.
			htStreams.Add("_main_c1", new CStreamRandom(System.IO.Path.Combine(b4pdir, "Deck58x82x61.dat"), System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite));
			if (htControls["__main_bin"]  != null) {
				CEnhancedObject.htShemotAzamim.Remove(htControls["__main_bin"]);
			}
			__main_bin = new BinaryFile.BinaryFile((System.IO.Stream) htStreams["_main_c1"], bool.Parse("true".ToLower(cul)));
			htControls["__main_bin"] = __main_bin;
			CEnhancedObject.htShemotAzamim[__main_bin] = "__main_bin";
			var__main_i = 0.ToString(cul);
			// Inclusive loop bound: with var__main_maximage at 60 this reads 61 images, indices 0
			// through 60, one RetrieveImage call each from the open stream.
			double var__main_loopTo = var__main_maximage;
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				__main_imagelist1.Add(Other.GetBitmapFromString(__main_bin.RetrieveImage()));
			}
			// The stream is closed and dropped as soon as the images are in memory, so the data
			// file is not held open during play.
			if (htStreams.Contains("_main_c1")) {
				((IStream)(htStreams["_main_c1"])).Close();
				htStreams.Remove("_main_c1");
				GC.Collect();
			}
			// Identity fill: deck[k] = k for k = 0..51. A card id picks its face image by index
			// and its rank by id % 13 + 1.
			var__main_i = 0.ToString(cul);
			double var__main_loopTo1 = var__main_deck.GetLength(0)-1;
			for(double var__main_idx1=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx1<=var__main_loopTo1;var__main_idx1+=1) {
				var__main_i = var__main_idx1.ToString(cul);
				 var__main_deck[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))] = (int) (var__main_i==""?0:double.Parse(var__main_i, cul));
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_loaddeck");
			return "";
		}
	}

	/// <summary>
	/// Puts the image at index var__main_maximage on all nine slot buttons, then clears the
	/// selection state.
	/// </summary>
	private string __main_cleartable() {
		string var__main_i = "";
		try {
			var__main_i = 1.ToString(cul);
			double var__main_loopTo = 9;
			// The button is found by building its name at run time from var__main_ibstr plus the
			// slot number 1..9, so the names registered in initialize must follow that numbering.
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				 ((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).MyBitmap = Other.GetBitmapFromString(__main_imagelist1[var__main_maximage]);
			}
			__main_clearselections();
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_cleartable");
			return "";
		}
	}

	/// <summary>
	/// Blanks the Text of all nine buttons, which is where a slot's picked state is kept, and
	/// resets the pick count to 0.
	/// </summary>
	private string __main_clearselections() {
		string var__main_i = "";
		try {
			var__main_i = 1.ToString(cul);
			double var__main_loopTo = 9;
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				 ((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).Text = "";
			}
			var__main_selections = 0;
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_clearselections");
			return "";
		}
	}

	/// <summary>
	/// Starts a new game: blanks the table, shuffles the deck, deals one card to each of the nine
	/// slots and enables them, then checks whether any move exists.
	/// </summary>
	private string __main_newbutton_click() {
		string var__main_i = "";
		string var__main_j = "";
		int var__main_temp = 0;
		try {
			__main_cleartable();
			Other.Sound(System.IO.Path.Combine(b4pdir, "Shuffle.wav"));
			// The counter label is set to "52" here and each dealt card subtracts one from it, so
			// its text must stay a number.
			__main_remainder.Text = 52.ToString(cul);
			System.Threading.Thread.Sleep(500);
			var__main_i = 0.ToString(cul);
			// For each position 0..51, swaps the card there with one at a random position 0..51;
			// rnd.Next's upper bound is exclusive, so j never reaches 52.
			double var__main_loopTo = var__main_deck.GetLength(0)-1;
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				var__main_j = rnd.Next(0, var__main_deck.GetLength(0)).ToString(cul);
				var__main_temp = var__main_deck[(int)(var__main_j==""?0:double.Parse(var__main_j, cul))];
				var__main_deck[(int)(var__main_j==""?0:double.Parse(var__main_j, cul))] = var__main_deck[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))];
				var__main_deck[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))] = var__main_temp;
			}
			var__main_nextcard = 0;
			var__main_i = 1.ToString(cul);
			// Upper bound is the tableau length (9) because dealcard takes the 1-based slot
			// number, which also names the button.
			double var__main_loopTo1 = var__main_tableau.GetLength(0);
			for(double var__main_idx1=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx1<=var__main_loopTo1;var__main_idx1+=1) {
				var__main_i = var__main_idx1.ToString(cul);
				__main_dealcard(var__main_i);
				((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).Enabled = bool.Parse("true".ToLower(cul));
			}
			// Reports the case where the freshly dealt nine already allow no move.
			__main_checkforstuck();
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_newbutton_click");
			return "";
		}
	}

	/// <summary>
	/// Deals the next card from the deck to slot var__main_i, which is 1-based, updating the rank,
	/// the button image, the counter label and var__main_nextcard. The caller must make sure
	/// var__main_nextcard is below 52.
	/// </summary>
	private string __main_dealcard(string var__main_i) {
		string var__main_pos = "";
		try {
			// Converts the 1-based slot number to an array index: slot "3" gives position 2.
			var__main_pos = ((var__main_i==""?0:double.Parse(var__main_i, cul)) - 1).ToString(cul);
			Other.Sound(System.IO.Path.Combine(b4pdir, "Deal.wav"));
			// Rank is card id % 13 + 1. Example: id 25 gives 25 % 13 + 1 = 13, which the next step
			// changes to 14; id 10 gives 11, a jack.
			var__main_tableau[(int)(var__main_pos==""?0:double.Parse(var__main_pos, cul))] = var__main_deck[var__main_nextcard]%13+1;
			// A king is stored as 14 so that no king can take part in a pair summing to 11, and
			// jack, queen and king give 11 + 12 + 14 = 37.
			if (LCompareEqual(var__main_tableau[(int)(var__main_pos==""?0:double.Parse(var__main_pos, cul))].ToString(cul), "13")) {
				var__main_tableau[(int)(var__main_pos==""?0:double.Parse(var__main_pos, cul))] = 14;
			}
			((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).MyBitmap = Other.GetBitmapFromString(__main_imagelist1[var__main_deck[var__main_nextcard]]);
			// Parses the label's current text and writes back one less, so after a full deal the
			// label shows 52 - 9 = 43.
			__main_remainder.Text = (double.Parse(__main_remainder.Text, cul) - 1).ToString(cul);
			var__main_nextcard = var__main_nextcard+1;
			// The pause, together with the deal sound, makes each card appear one at a time as it
			// is dealt.
			System.Threading.Thread.Sleep(250);
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_dealcard");
			return "";
		}
	}

	/// <summary>
	/// Each of the nine click handlers passes its own slot number, as a string, to
	/// __main_selectcard.
	/// </summary>
	private string __main_imagebutton1_click() {
		try {
			__main_selectcard("1");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton1_click");
			return "";
		}
	}

	private string __main_imagebutton2_click() {
		try {
			__main_selectcard("2");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton2_click");
			return "";
		}
	}

	private string __main_imagebutton3_click() {
		try {
			__main_selectcard("3");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton3_click");
			return "";
		}
	}

	private string __main_imagebutton4_click() {
		try {
			__main_selectcard("4");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton4_click");
			return "";
		}
	}

	private string __main_imagebutton5_click() {
		try {
			__main_selectcard("5");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton5_click");
			return "";
		}
	}

	private string __main_imagebutton6_click() {
		try {
			__main_selectcard("6");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton6_click");
			return "";
		}
	}

	private string __main_imagebutton7_click() {
		try {
			__main_selectcard("7");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton7_click");
			return "";
		}
	}

	private string __main_imagebutton8_click() {
		try {
			__main_selectcard("8");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton8_click");
			return "";
		}
	}

	private string __main_imagebutton9_click() {
		try {
			__main_selectcard("9");
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_imagebutton9_click");
			return "";
		}
	}

	/// <summary>
	/// Toggles slot var__main_i: a blank button is marked "Selected" and added to the pick, and a
	/// marked one is cleared and taken out.
	/// </summary>
	private string __main_selectcard(string var__main_i) {
		try {
			if (((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).Text == "") {
				((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).Text = "Selected";
				__main_checkselections((int) (var__main_i==""?0:double.Parse(var__main_i, cul)));
			}
			else {
				((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_i, "main")).ToLower(cul)]).Text = "";
				__main_removeselection((int) (var__main_i==""?0:double.Parse(var__main_i, cul)));
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_selectcard");
			return "";
		}
	}

	/// <summary>
	/// Records slot var__main_this (1-based) in the pick and judges the pick once it is complete.
	/// Example: 4 + 7 = 11 gets new cards; 5 + 8 = 13 is rejected; jack + queen = 23 waits for a
	/// third card, and 11 + 12 + 14 = 37 gets new cards.
	/// </summary>
	private string __main_checkselections(int var__main_this) {
		try {
			var__main_selected[var__main_selections] = var__main_this-1;
			var__main_selections = var__main_selections+1;
			// A pair below 23 is judged at once. Every pair with a sum of 23 or more (jack +
			// queen, jack + king, two queens and so on) falls through and waits for a third card.
			if (LCompareEqual(var__main_selections.ToString(cul), "2")  &&  var__main_tableau[var__main_selected[0]] + var__main_tableau[var__main_selected[1]] < 23) {
				if (LCompareEqual((var__main_tableau[var__main_selected[0]] + var__main_tableau[var__main_selected[1]]).ToString(cul), "11")) {
					__main_dealtoselections();
				}
				else {
					__main_error();
				}
			}
			else if (LCompareEqual(var__main_selections.ToString(cul), "3")) {
				// Three cards are accepted only when they sum to 37, which with ranks 1..12 and 14
				// can only be jack + queen + king.
				if (LCompareEqual((var__main_tableau[var__main_selected[0]] + var__main_tableau[var__main_selected[1]] + var__main_tableau[var__main_selected[2]]).ToString(cul), "37")) {
					__main_dealtoselections();
				}
				else {
					__main_error();
				}
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_checkselections");
			return "";
		}
	}

	/// <summary>
	/// Deals a new card onto each picked slot in pick order. If that empties the deck, it disables
	/// every slot and plays the end sound; otherwise it clears the pick and checks for a dead
	/// table.
	/// </summary>
	private string __main_dealtoselections() {
		string var__main_i = "";
		string var__main_j = "";
		try {
			var__main_i = 1.ToString(cul);
			double var__main_loopTo = var__main_selections;
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				// var__main_selected holds 0-based slots, and dealcard takes 1-based ones, hence
				// the +1.
				__main_dealcard((var__main_selected[(int)(var__main_i==""?0:double.Parse(var__main_i, cul)-1)]+1).ToString(cul));
				// Checked after every single card, so the game can end partway through a pick,
				// before all of its slots have received new cards.
				if (LCompareEqual(var__main_nextcard.ToString(cul), "52")) {
					var__main_j = 1.ToString(cul);
					double var__main_loopTo1 = 9;
					for(double var__main_idx1=var__main_j==""?0:double.Parse(var__main_j, cul);
							var__main_idx1<=var__main_loopTo1;var__main_idx1+=1) {
						var__main_j = var__main_idx1.ToString(cul);
						 ((CEnhancedImageButton)htControls[("_" + Other.FixRuntimeControlName(var__main_ibstr + var__main_j, "main")).ToLower(cul)]).Enabled = bool.Parse("false".ToLower(cul));
					}
					Other.Sound(System.IO.Path.Combine(b4pdir, "TADA.wav"));
					__main_clearselections();
					// Returning here skips the stuck check below, because no cards are left to
					// deal.
					return "";
				}
			}
			__main_clearselections();
			__main_checkforstuck();
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_dealtoselections");
			return "";
		}
	}

	/// <summary>
	/// Rejects the current pick: plays the error sound and unmarks all slots.
	/// </summary>
	private string __main_error() {
		try {
			Other.Sound(System.IO.Path.Combine(b4pdir, "Stop.wav"));
			__main_clearselections();
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_error");
			return "";
		}
	}

	/// <summary>
	/// Takes slot var__main_this (1-based) out of the pick. If two are picked and the first is
	/// removed, the second moves down to index 0, so var__main_selected stays packed from index 0.
	/// </summary>
	private string __main_removeselection(int var__main_this) {
		try {
			var__main_this = var__main_this-1;
			if (LCompareEqual(var__main_selections.ToString(cul), "2")  &&  CompareEqual(var__main_selected[0].ToString(cul), var__main_this.ToString(cul))) {
				var__main_selected[0] = var__main_selected[1];
			}
			var__main_selections = var__main_selections-1;
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_removeselection");
			return "";
		}
	}

	private string __main_checkforstuck() {
		string var__main_i = "";
		string var__main_j = "";
		string var__main_highest = "";
		string var__main_hasjacks = "";
		string var__main_hasqueens = "";
		string var__main_haskings = "";
		try {
			// The rank flags are kept as the strings "true" and "false" and compared in lower case
			// below.
			var__main_hasjacks = "false";
			var__main_hasqueens = "false";
			var__main_haskings = "false";
			// Last tableau index, 8, used as the upper bound of both scans.
			var__main_highest = (var__main_tableau.GetLength(0)-1).ToString(cul);
			var__main_i = 0.ToString(cul);
			double var__main_loopTo = var__main_highest==""?0:double.Parse(var__main_highest, cul);
			for(double var__main_idx=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx<=var__main_loopTo;var__main_idx+=1) {
				var__main_i = var__main_idx.ToString(cul);
				if (LCompareEqual(var__main_tableau[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))].ToString(cul), "11")) {
					var__main_hasjacks = bool.Parse("true".ToLower(cul)).ToString(cul);
				}
				else if (LCompareEqual(var__main_tableau[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))].ToString(cul), "12")) {
					var__main_hasqueens = bool.Parse("true".ToLower(cul)).ToString(cul);
				}
				else if (LCompareEqual(var__main_tableau[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))].ToString(cul), "14")) {
					var__main_haskings = bool.Parse("true".ToLower(cul)).ToString(cul);
				}
			}
			// If a jack, a queen and a king are all showing, a 37 pick is available, so the table
			// is not stuck.
			if (var__main_hasjacks.ToLower(cul) == "true"  &&  var__main_hasqueens.ToLower(cul) == "true"  &&  var__main_haskings.ToLower(cul) == "true") {
				return "";
			}
			// Checks every unordered pair of slots i < j (36 pairs for nine slots) for a sum of 11
			// and returns at the first one found.
			var__main_i = 0.ToString(cul);
			double var__main_loopTo1 = (var__main_highest==""?0:double.Parse(var__main_highest, cul))-1;
			for(double var__main_idx1=var__main_i==""?0:double.Parse(var__main_i, cul);
					var__main_idx1<=var__main_loopTo1;var__main_idx1+=1) {
				var__main_i = var__main_idx1.ToString(cul);
				var__main_j = ((var__main_i==""?0:double.Parse(var__main_i, cul)) + 1).ToString(cul);
				double var__main_loopTo2 = var__main_highest==""?0:double.Parse(var__main_highest, cul);
				for(double var__main_idx2=var__main_j==""?0:double.Parse(var__main_j, cul);
						var__main_idx2<=var__main_loopTo2;var__main_idx2+=1) {
					var__main_j = var__main_idx2.ToString(cul);
					if (LCompareEqual((var__main_tableau[(int)(var__main_i==""?0:double.Parse(var__main_i, cul))] + var__main_tableau[(int)(var__main_j==""?0:double.Parse(var__main_j, cul))]).ToString(cul), "11")) {
						return "";
					}
				}
			}
			// Reached only when there is neither a jack-queen-king set nor a pair summing to 11.
			Other.Sound(System.IO.Path.Combine(b4pdir, "doh.wav"));
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_checkforstuck");
			return "";
		}
	}

	/// <summary>
	/// Toggles the help page. When it is hidden, it loads Elevens.html from the program folder and
	/// brings the browser, then the help button, to the front so the button can still close it;
	/// when it is shown, it hides the browser.
	/// </summary>
	private string __main_helpbutton_click() {
		string var__main_url = "";
		string var__main_b4pdir = "";
		try {
			if ((!(var__main_help.ToString().ToLower(cul).ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
				var__main_b4pdir = "file://";
				if ((!(cPPC.ToLower(cul) == "true")).ToString(cul).ToLower(cul).ToLower(cul) == "true") {
					var__main_b4pdir += "/";
				}
				__main_browser.Navigate(var__main_url + b4pdir + "/Elevens.html");
				__main_browser.BringToFront();
				__main_browser.Visible = bool.Parse("true".ToLower(cul));
				// Raised after the browser, because the browser fills the form and would otherwise
				// cover the button.
				__main_helpbutton.BringToFront();
				var__main_help = bool.Parse("true");
			}
			else {
				__main_browser.Visible = bool.Parse("false".ToLower(cul));
				var__main_help = bool.Parse("false");
			}
			return "";
		}
		catch (Exception ex) {
			ShowError(ex, "_main_helpbutton_click");
			return "";
		}
	}

	/// <summary>
	/// Builds the sub table, then the form and its controls; each control is added to the form and
	/// registered in htControls under the same name it is later looked up by.
	/// </summary>
	private void initialize() {
		#region Sub List
		// Registers each sub under its own name, using del1 for the subs that take one string
		// argument (selectcard and dealcard) and del0 for the rest.
		htSubs.Add("__main_helpbutton_click", new del0(__main_helpbutton_click));
		htSubs.Add("__main_checkforstuck", new del0(__main_checkforstuck));
		htSubs.Add("__main_error", new del0(__main_error));
		htSubs.Add("__main_dealtoselections", new del0(__main_dealtoselections));
		htSubs.Add("__main_selectcard", new del1(__main_selectcard));
		htSubs.Add("__main_imagebutton9_click", new del0(__main_imagebutton9_click));
		htSubs.Add("__main_imagebutton8_click", new del0(__main_imagebutton8_click));
		htSubs.Add("__main_imagebutton7_click", new del0(__main_imagebutton7_click));
		htSubs.Add("__main_imagebutton6_click", new del0(__main_imagebutton6_click));
		htSubs.Add("__main_imagebutton5_click", new del0(__main_imagebutton5_click));
		htSubs.Add("__main_imagebutton4_click", new del0(__main_imagebutton4_click));
		htSubs.Add("__main_imagebutton3_click", new del0(__main_imagebutton3_click));
		htSubs.Add("__main_imagebutton2_click", new del0(__main_imagebutton2_click));
		htSubs.Add("__main_imagebutton1_click", new del0(__main_imagebutton1_click));
		htSubs.Add("__main_dealcard", new del1(__main_dealcard));
		htSubs.Add("__main_newbutton_click", new del0(__main_newbutton_click));
		htSubs.Add("__main_clearselections", new del0(__main_clearselections));
		htSubs.Add("__main_cleartable", new del0(__main_cleartable));
		htSubs.Add("__main_loaddeck", new del0(__main_loaddeck));
		htSubs.Add("__main_app_start", new del0(__main_app_start));
		#endregion
		
		#region Control Init
		// The form is created first because every later control is added to its Controls
		// collection.
		__main_elevensform = new CEnhancedForm(this);
		__main_elevensform.name = "__main_elevensform";
		__main_elevensform.Text = "Elevens";
		__main_elevensform.BackColor = Color.FromArgb(-16744448);
		__main_elevensform.graphics.FillRectangle(new SolidBrush(__main_elevensform.BackColor), 0, 0, __main_elevensform.Width, __main_elevensform.Height);
		__main_elevensform.AddEvents();
		htControls.Add("__main_elevensform", __main_elevensform);
		
		__main_helpbutton = new CEnhancedImageButton(this);
		__main_helpbutton.name = "__main_helpbutton";
		__main_helpbutton.Left = 195;
		__main_helpbutton.Top = 110;
		__main_helpbutton.Width = 32;
		__main_helpbutton.Height = 32;
		__main_helpbutton.Text = "";
		__main_helpbutton.BackColor = Color.FromArgb(-2830136);
		__main_helpbutton.ForeColor = Color.FromArgb(-16777216);
		__main_helpbutton.imageMode   = "cCenterImage";
		__main_helpbutton.Transparent = true;
		__main_helpbutton.Enabled = true;
		__main_helpbutton.Visible = true;
		// The help icon is loaded from a resource embedded in the assembly instead of from the
		// program folder.
		__main_helpbutton.MyBitmap = Other.GetBitmapFromResource("b4p.help_32.png");
		__main_helpbutton.Font = new Font(__main_helpbutton.Font.Name, 9f, __main_helpbutton.Font.Style);
		__main_helpbutton.AddEvents();
		__main_elevensform.Controls.Add(__main_helpbutton);
		htControls.Add("__main_helpbutton", __main_helpbutton);
		
		// The nine slot buttons are 58 by 82 and sit on a 3 by 3 grid with columns at Left 2, 65
		// and 129 and rows at Top 2, 92 and 183. They are numbered 1 to 9 left to right from the
		// top row, and this one sits bottom right.
		__main_imagebutton9 = new CEnhancedImageButton(this);
		__main_imagebutton9.name = "__main_imagebutton9";
		__main_imagebutton9.Left = 129;
		__main_imagebutton9.Top = 183;
		__main_imagebutton9.Width = 58;
		__main_imagebutton9.Height = 82;
		__main_imagebutton9.Text = "";
		__main_imagebutton9.BackColor = Color.FromArgb(-657956);
		__main_imagebutton9.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton9.imageMode   = "cCenterImage";
		__main_imagebutton9.Transparent = false;
		// Slot buttons start disabled; __main_newbutton_click enables them after dealing.
		__main_imagebutton9.Enabled = false;
		__main_imagebutton9.Visible = true;
		__main_imagebutton9.Font = new Font(__main_imagebutton9.Font.Name, 8f, __main_imagebutton9.Font.Style);
		__main_imagebutton9.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton9);
		htControls.Add("__main_imagebutton9", __main_imagebutton9);
		
		__main_imagebutton8 = new CEnhancedImageButton(this);
		__main_imagebutton8.name = "__main_imagebutton8";
		__main_imagebutton8.Left = 65;
		__main_imagebutton8.Top = 183;
		__main_imagebutton8.Width = 58;
		__main_imagebutton8.Height = 82;
		__main_imagebutton8.Text = "";
		__main_imagebutton8.BackColor = Color.FromArgb(-657956);
		__main_imagebutton8.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton8.imageMode   = "cCenterImage";
		__main_imagebutton8.Transparent = false;
		__main_imagebutton8.Enabled = false;
		__main_imagebutton8.Visible = true;
		__main_imagebutton8.Font = new Font(__main_imagebutton8.Font.Name, 8f, __main_imagebutton8.Font.Style);
		__main_imagebutton8.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton8);
		htControls.Add("__main_imagebutton8", __main_imagebutton8);
		
		__main_imagebutton7 = new CEnhancedImageButton(this);
		__main_imagebutton7.name = "__main_imagebutton7";
		__main_imagebutton7.Left = 2;
		__main_imagebutton7.Top = 183;
		__main_imagebutton7.Width = 58;
		__main_imagebutton7.Height = 82;
		__main_imagebutton7.Text = "";
		__main_imagebutton7.BackColor = Color.FromArgb(-657956);
		__main_imagebutton7.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton7.imageMode   = "cCenterImage";
		__main_imagebutton7.Transparent = false;
		__main_imagebutton7.Enabled = false;
		__main_imagebutton7.Visible = true;
		__main_imagebutton7.Font = new Font(__main_imagebutton7.Font.Name, 8f, __main_imagebutton7.Font.Style);
		__main_imagebutton7.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton7);
		htControls.Add("__main_imagebutton7", __main_imagebutton7);
		
		__main_imagebutton6 = new CEnhancedImageButton(this);
		__main_imagebutton6.name = "__main_imagebutton6";
		__main_imagebutton6.Left = 129;
		__main_imagebutton6.Top = 92;
		__main_imagebutton6.Width = 58;
		__main_imagebutton6.Height = 82;
		__main_imagebutton6.Text = "";
		__main_imagebutton6.BackColor = Color.FromArgb(-657956);
		__main_imagebutton6.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton6.imageMode   = "cCenterImage";
		__main_imagebutton6.Transparent = false;
		__main_imagebutton6.Enabled = false;
		__main_imagebutton6.Visible = true;
		__main_imagebutton6.Font = new Font(__main_imagebutton6.Font.Name, 8f, __main_imagebutton6.Font.Style);
		__main_imagebutton6.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton6);
		htControls.Add("__main_imagebutton6", __main_imagebutton6);
		
		__main_imagebutton5 = new CEnhancedImageButton(this);
		__main_imagebutton5.name = "__main_imagebutton5";
		__main_imagebutton5.Left = 65;
		__main_imagebutton5.Top = 92;
		__main_imagebutton5.Width = 58;
		__main_imagebutton5.Height = 82;
		__main_imagebutton5.Text = "";
		__main_imagebutton5.BackColor = Color.FromArgb(-657956);
		__main_imagebutton5.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton5.imageMode   = "cCenterImage";
		__main_imagebutton5.Transparent = false;
		__main_imagebutton5.Enabled = false;
		__main_imagebutton5.Visible = true;
		__main_imagebutton5.Font = new Font(__main_imagebutton5.Font.Name, 8f, __main_imagebutton5.Font.Style);
		__main_imagebutton5.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton5);
		htControls.Add("__main_imagebutton5", __main_imagebutton5);
		
		__main_imagebutton4 = new CEnhancedImageButton(this);
		__main_imagebutton4.name = "__main_imagebutton4";
		__main_imagebutton4.Left = 2;
		__main_imagebutton4.Top = 92;
		__main_imagebutton4.Width = 58;
		__main_imagebutton4.Height = 82;
		__main_imagebutton4.Text = "";
		__main_imagebutton4.BackColor = Color.FromArgb(-657956);
		__main_imagebutton4.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton4.imageMode   = "cCenterImage";
		__main_imagebutton4.Transparent = false;
		__main_imagebutton4.Enabled = false;
		__main_imagebutton4.Visible = true;
		__main_imagebutton4.Font = new Font(__main_imagebutton4.Font.Name, 8f, __main_imagebutton4.Font.Style);
		__main_imagebutton4.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton4);
		htControls.Add("__main_imagebutton4", __main_imagebutton4);
		
		__main_imagebutton3 = new CEnhancedImageButton(this);
		__main_imagebutton3.name = "__main_imagebutton3";
		__main_imagebutton3.Left = 129;
		__main_imagebutton3.Top = 2;
		__main_imagebutton3.Width = 58;
		__main_imagebutton3.Height = 82;
		__main_imagebutton3.Text = "";
		__main_imagebutton3.BackColor = Color.FromArgb(-657956);
		__main_imagebutton3.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton3.imageMode   = "cCenterImage";
		__main_imagebutton3.Transparent = false;
		__main_imagebutton3.Enabled = false;
		__main_imagebutton3.Visible = true;
		__main_imagebutton3.Font = new Font(__main_imagebutton3.Font.Name, 8f, __main_imagebutton3.Font.Style);
		__main_imagebutton3.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton3);
		htControls.Add("__main_imagebutton3", __main_imagebutton3);
		
		__main_imagebutton2 = new CEnhancedImageButton(this);
		__main_imagebutton2.name = "__main_imagebutton2";
		__main_imagebutton2.Left = 65;
		__main_imagebutton2.Top = 2;
		__main_imagebutton2.Width = 58;
		__main_imagebutton2.Height = 82;
		__main_imagebutton2.Text = "";
		__main_imagebutton2.BackColor = Color.FromArgb(-657956);
		__main_imagebutton2.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton2.imageMode   = "cCenterImage";
		__main_imagebutton2.Transparent = false;
		__main_imagebutton2.Enabled = false;
		__main_imagebutton2.Visible = true;
		__main_imagebutton2.Font = new Font(__main_imagebutton2.Font.Name, 8f, __main_imagebutton2.Font.Style);
		__main_imagebutton2.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton2);
		htControls.Add("__main_imagebutton2", __main_imagebutton2);
		
		// Slot 1, the top-left corner of the grid.
		__main_imagebutton1 = new CEnhancedImageButton(this);
		__main_imagebutton1.name = "__main_imagebutton1";
		__main_imagebutton1.Left = 2;
		__main_imagebutton1.Top = 2;
		__main_imagebutton1.Width = 58;
		__main_imagebutton1.Height = 82;
		__main_imagebutton1.Text = "";
		__main_imagebutton1.BackColor = Color.FromArgb(-657956);
		__main_imagebutton1.ForeColor = Color.FromArgb(-16777216);
		__main_imagebutton1.imageMode   = "cCenterImage";
		__main_imagebutton1.Transparent = false;
		__main_imagebutton1.Enabled = false;
		__main_imagebutton1.Visible = true;
		__main_imagebutton1.Font = new Font(__main_imagebutton1.Font.Name, 8f, __main_imagebutton1.Font.Style);
		__main_imagebutton1.AddEvents();
		__main_elevensform.Controls.Add(__main_imagebutton1);
		htControls.Add("__main_imagebutton1", __main_imagebutton1);
		
		// The New button starts each game.
		__main_newbutton = new CEnhancedButton(this);
		__main_newbutton.name = "__main_newbutton";
		__main_newbutton.Left = 189;
		__main_newbutton.Top = 210;
		__main_newbutton.Width = 46;
		__main_newbutton.Height = 40;
		__main_newbutton.Text = "New";
		__main_newbutton.BackColor = Color.FromArgb(-2830136);
		__main_newbutton.ForeColor = Color.FromArgb(-16777216);
		__main_newbutton.Enabled = true;
		__main_newbutton.Visible = true;
		__main_newbutton.Font = new Font(__main_newbutton.Font.Name, 9f, __main_newbutton.Font.Style);
		__main_newbutton.AddEvents();
		__main_elevensform.Controls.Add(__main_newbutton);
		htControls.Add("__main_newbutton", __main_newbutton);
		
		// Cards-left counter. Its text is parsed as a number on every deal after
		// __main_newbutton_click sets it to "52".
		__main_remainder = new CEnhancedLabel(this);
		__main_remainder.name = "__main_remainder";
		__main_remainder.Left = 200;
		__main_remainder.Top = 45;
		__main_remainder.Width = 35;
		__main_remainder.Height = 25;
		__main_remainder.Text = " 52 ";
		__main_remainder.BackColor = Color.FromArgb(-16744448);
		__main_remainder.ForeColor = Color.FromArgb(-256);
		__main_remainder.MyEnabled = true;
		__main_remainder.Visible = true;
		__main_remainder.Transparent = false;
		__main_remainder.Font = new Font(__main_remainder.Font.Name, 9f, __main_remainder.Font.Style);
		__main_elevensform.Controls.Add(__main_remainder);
		htControls.Add("__main_remainder", __main_remainder);
		
		__main_label1 = new CEnhancedLabel(this);
		__main_label1.name = "__main_label1";
		__main_label1.Left = 195;
		__main_label1.Top = 10;
		__main_label1.Width = 40;
		__main_label1.Height = 40;
		__main_label1.Text = "Cards To Go";
		__main_label1.BackColor = Color.FromArgb(-16744448);
		__main_label1.ForeColor = Color.FromArgb(-256);
		__main_label1.MyEnabled = true;
		__main_label1.Visible = true;
		__main_label1.Transparent = false;
		__main_label1.Font = new Font(__main_label1.Font.Name, 9f, __main_label1.Font.Style);
		__main_elevensform.Controls.Add(__main_label1);
		htControls.Add("__main_label1", __main_label1);
		
		// The image list has no visual form; it is registered in htControls only so it can be
		// found by name like the controls.
		__main_imagelist1 = new System.Collections.ArrayList();
		htControls.Add("__main_imagelist1", __main_imagelist1);
		#endregion
		
	}

}

}
