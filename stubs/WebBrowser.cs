//Stand-in for the WebBrowser library of Basic4ppc, with only what Elevens calls.
//A browser is a renderer and Mono's own WebBrowser control draws nothing, so this one
//shows the text of a local page, its tags left out.
namespace WebBrowser {
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;

public class WebBrowser : TextBox {
	public WebBrowser(Control parent, int left, int top, int width, int height) {
		Multiline = true;
		ReadOnly = true;
		ScrollBars = ScrollBars.Vertical;
		BackColor = System.Drawing.Color.White;
		SetBounds(left, top, width, height);
		parent.Controls.Add(this);
	}

	//url: the path of a local page.
	public void Navigate(string url) {
		Lines = Regex.Replace(File.ReadAllText(url), "<[^>]*>", "").Trim().Split('\n');
	}
}

}
