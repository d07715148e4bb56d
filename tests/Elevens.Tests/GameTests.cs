/*
 * xUnit tests that run the whole game on the test thread and drive it through its controls. Play
 * starts b4p as Main would, and a WinForms timer ticking inside the game's message loop runs each
 * test's job once the window is up, then closes the main form. Helpers read b4p's private fields
 * by reflection. Deal swaps the game's Random for a StackedDeck, so a test chooses which ranks
 * land in the nine slots. Parallelization is off, so only one game and its forms exist at a time.
 */
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Dbasic;
using Dbasic.EnhancedControls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Elevens.Tests {

public class GameTests {
	//Starts the game as Main does, runs job once its window is up, then closes the window.
	//An error dialog fails the test and is closed, so that nothing waits for a click.
	private static b4p Play(Action<b4p> job) {
		b4p game = null;
		string dialog = null;
		Exception failure = null;
		System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer();
		watchdog.Interval = 100;
		watchdog.Tick += delegate {
			foreach (Form f in Application.OpenForms) {
				if (!(f is CEnhancedForm)) {
					// The ?? keeps the first dialog's title, and returning after the close leaves
					// the job for a later tick.
					dialog = dialog ?? "error dialog: " + f.Text;
					f.Close();
					return;
				}
			}
			if (game == null) {
				// The constructor has not returned yet, so the game is read from the thread's
				// named slot "b4p".
				game = (b4p) Thread.GetData(Thread.GetNamedDataSlot("b4p"));
				try {
					job(game);
				}
				catch (Exception ex) {
					failure = ex;
				}
				// Closing the main form ends the game's loop; this runs after a failed job too, so
				// the test cannot hang.
				game.mainForm.Close();
			}
		};
		watchdog.Start();
		// The timer only ticks while a message loop runs on this thread, and the asserts below
		// need the job done, so this call returns only after the main form has closed.
		new b4p(new string[0]);
		watchdog.Dispose();
		Assert.True(dialog == null, dialog);
		Assert.True(game != null, "the window did not come up");
		if (failure != null) {
			// Wrapping keeps the job's message and passes the original exception as the inner one.
			throw new Exception(failure.Message, failure);
		}
		return game;
	}

	[Fact]
	public void StartShowsTheTable() {
		Play(game => {
			Form form = game.mainForm;
			Assert.Same(form, game.shownForm);
			Assert.True(form.Visible);
			Assert.Equal("Elevens", form.Text);
			Assert.Equal(new Size(240, 268), form.ClientSize);
			ArrayList images = (ArrayList) game.htControls["__main_imagelist1"];
			// Images 0 to 51 are the cards, and image 60 fills every slot before the first deal.
			Assert.Equal(61, images.Count);
			for (int i = 1; i <= 9; i++) {
				Assert.Same(images[60], Slot(game, i).MyBitmap);
			}
			Assert.Equal("Cards To Go", Text(game, "__main_label1"));
			Assert.Equal(" 52 ", Text(game, "__main_remainder"));
			Assert.Equal("New", Text(game, "__main_newbutton"));
			Assert.NotNull(((CEnhancedImageButton) game.htControls["__main_helpbutton"]).MyBitmap);
		});
	}

	[Fact]
	public void ClosingTheWindowEndsTheProgram() {
		b4p game = Play(started => {
		});
		Assert.True(game.quitFlag);
		Assert.Null(game.shownForm);
		Assert.Empty(game.htControls);
	}

	[Fact]
	public void NewDealsNineCards() {
		Play(game => {
			Field(game, "rnd").SetValue(game, new Random(1));
			Click(game, "__main_newbutton");
			Assert.Equal("43", Text(game, "__main_remainder"));
			ArrayList images = (ArrayList) game.htControls["__main_imagelist1"];
			for (int i = 1; i <= 9; i++) {
				Assert.True(Slot(game, i).Enabled);
				int image = images.IndexOf(Slot(game, i).MyBitmap);
				Assert.InRange(image, 0, 51);
				// Image i has rank i % 13 + 1, except the last of each thirteen, which the tableau
				// stores as 14: image 12 gives 14 and image 13 gives 1.
				Assert.Equal(image % 13 == 12 ? 14 : image % 13 + 1, Tableau(game)[i - 1]);
			}
		});
	}

	[Fact]
	public void APairOfElevenIsDealtOver() {
		Play(game => {
			Deal(game, 1, 10, 2, 2, 2, 3, 3, 3, 4, 5, 6);
			Pick(game, 1);
			Assert.Equal("Selected", Slot(game, 1).Text);
			Pick(game, 2);
			Assert.Equal("41", Text(game, "__main_remainder"));
			// The table is 1, 10, 2, 2, 2, 3, 3, 3, 4; picking 1 and 10 refills slots 1 and 2 with
			// the next cards, 5 and 6, and 43 remaining drops to 41.
			Assert.Equal(new[] { 5, 6, 2 }, new ArraySegment<int>(Tableau(game), 0, 3));
			Assert.Equal("", Slot(game, 1).Text);
		});
	}

	[Fact]
	public void AJackQueenAndKingAreDealtOver() {
		Play(game => {
			Deal(game, 11, 12, 13, 2, 2, 2, 3, 3, 3, 4, 5, 6);
			Pick(game, 1, 2);
			Assert.Equal("Selected", Slot(game, 2).Text);
			Pick(game, 3);
			Assert.Equal("40", Text(game, "__main_remainder"));
			// The king is stored as 14; the three picks are refilled with 4, 5 and 6, leaving 40.
			Assert.Equal(new[] { 4, 5, 6, 2 }, new ArraySegment<int>(Tableau(game), 0, 4));
		});
	}

	[Theory]
	[InlineData(1, 2)]
	[InlineData(3, 4)]
	[InlineData(5, 6, 7)]
	public void AWrongPickIsCleared(params int[] slots) {
		Play(game => {
			// The table is 2, 3, 11, 11, 12, 14, 5, 4, 4: slots 1 and 2 sum to 5, slots 3 and 4
			// are two jacks, and slots 5 to 7 are a queen, a king and a 5, so none is a move.
			Deal(game, 2, 3, 11, 11, 12, 13, 5, 4, 4);
			int[] table = (int[]) Tableau(game).Clone();
			Pick(game, slots);
			Assert.Equal("Stop.wav", LastSound(game));
			Assert.Equal("", Slot(game, slots[0]).Text);
			Assert.Equal("43", Text(game, "__main_remainder"));
			Assert.Equal(table, Tableau(game));
		});
	}

	[Fact]
	public void APickedCardClickedAgainIsUnpicked() {
		Play(game => {
			Deal(game, 1, 10, 5, 2, 2, 3, 3, 4, 4);
			// Slot 3 clicked twice is picked and then unpicked, so only the pair 1 and 10 is
			// taken: 43 less 2 leaves 41.
			Pick(game, 3, 3);
			Assert.Equal("", Slot(game, 3).Text);
			Pick(game, 1, 2);
			Assert.Equal("41", Text(game, "__main_remainder"));
		});
	}

	[Fact]
	public void UnpickingTheFirstOfTwoPicksKeepsTheSecond() {
		Play(game => {
			Deal(game, 13, 10, 1, 2, 2, 3, 3, 4, 4, 5, 6);
			// After the king is unpicked, the 10 and the ace make eleven; slots 2 and 3 take 5 and
			// 6, and the king, stored as 14, stays.
			Pick(game, 1, 2, 1, 3);
			Assert.Equal("41", Text(game, "__main_remainder"));
			Assert.Equal(new[] { 14, 5, 6 }, new ArraySegment<int>(Tableau(game), 0, 3));
		});
	}

	[Theory]
	[InlineData("doh.wav", 2, 2, 2, 3, 3, 3, 4, 4, 4)]
	[InlineData("Deal.wav", 11, 12, 13, 2, 2, 2, 3, 3, 3)]
	[InlineData("Deal.wav", 2, 2, 2, 3, 3, 3, 4, 5, 6)]
	public void AStuckTableSoundsDoh(string sound, params int[] ranks) {
		Play(game => {
			Deal(game, ranks);
			Assert.Equal(sound, LastSound(game));
		});
	}

	[Fact]
	public void DealingTheLastCardWins() {
		Play(game => {
			Field(game, "rnd").SetValue(game, new Random(13));
			// Seed 13 with the first move Move finds must empty the deck; the InRange check stops
			// the loop after 21 games.
			for (int games = 0; Text(game, "__main_remainder") != "0"; games++) {
				Assert.InRange(games, 0, 20);
				Click(game, "__main_newbutton");
				// A move's picks can empty the deck, so the inner loop also stops at 0.
				for (int[] move = Move(Tableau(game)); move != null && Text(game, "__main_remainder") != "0"; move = Move(Tableau(game))) {
					Pick(game, move);
				}
			}
			Assert.Equal("TADA.wav", LastSound(game));
			// A click after the win must leave slot 1 disabled and unpicked.
			Pick(game, 1);
			Assert.False(Slot(game, 1).Enabled);
			Assert.Equal("", Slot(game, 1).Text);
		});
	}

	[Fact]
	public void HelpShowsTheRulesOverTheTableAndHidesThem() {
		Play(game => {
			Control browser = (Control) game.htControls["__main_browser"];
			Control help = (Control) game.htControls["__main_helpbutton"];
			Click(game, "__main_helpbutton");
			Assert.True(browser.Visible);
			Assert.Equal(new Rectangle(0, 0, 240, 266), browser.Bounds);
			Assert.Contains("make eleven", browser.Text);
			Assert.DoesNotContain("<", browser.Text);
			// A lower child index is nearer the front, so the help button stays over the browser
			// and can be clicked again to hide it.
			Assert.True(game.mainForm.Controls.GetChildIndex(help) < game.mainForm.Controls.GetChildIndex(browser));
			Click(game, "__main_helpbutton");
			Assert.False(browser.Visible);
		});
	}

	//Gives b4p's shuffle the swaps that put cards of these ranks (1 ace to 13 king, each in the
	//next suit of its rank) on top of the deck, then clicks New.
	private static void Deal(b4p game, params int[] ranks) {
		int[] top = new int[ranks.Length];
		for (int i = 0; i < ranks.Length; i++) {
			// Each repeat of a rank moves 13 on, to the next suit: ranks 2, 2, 2 give card numbers
			// 1, 14 and 27.
			top[i] = ranks[i] - 1;
			for (int j = 0; j < i; j++) {
				if (ranks[j] == ranks[i]) {
					top[i] += 13;
				}
			}
		}
		// StackedDeck keeps the game's own deck array and searches it at every draw.
		Field(game, "rnd").SetValue(game, new StackedDeck((int[]) Field(game, "var__main_deck").GetValue(game), top));
		Click(game, "__main_newbutton");
	}

	private class StackedDeck : Random {
		private int[] deck;
		private int[] top;
		private int position;

		public StackedDeck(int[] deck, int[] top) {
			this.deck = deck;
			this.top = top;
		}

		public override int Next(int minValue, int maxValue) {
			position++;
			// The k-th call returns where card top[k-1] now lies in the deck, and past the stack
			// it returns k-1; for top {0, 12} the calls give the index of card 0, that of card 12,
			// then 2, with minValue and maxValue ignored.
			return position <= top.Length ? Array.IndexOf(deck, top[position - 1]) : position - 1;
		}
	}

	//A pair that makes eleven, else a jack, a queen and a king, as slot numbers; null where there is none.
	private static int[] Move(int[] table) {
		for (int i = 0; i < 9; i++) {
			for (int j = i + 1; j < 9; j++) {
				if (table[i] + table[j] == 11) {
					return new[] { i + 1, j + 1 };
				}
			}
		}
		// Kings are stored as 14, so the lookup is for 11, 12 and 14, and a missing card gives
		// slot 0.
		int[] move = { Array.IndexOf(table, 11) + 1, Array.IndexOf(table, 12) + 1, Array.IndexOf(table, 14) + 1 };
		// The result is null unless all three cards were found.
		return Array.IndexOf(move, 0) < 0 ? move : null;
	}

	private static void Click(b4p game, string name) {
		((Button) game.htControls[name]).PerformClick();
	}

	private static void Pick(b4p game, params int[] slots) {
		foreach (int i in slots) {
			Slot(game, i).PerformClick();
		}
	}

	private static FieldInfo Field(object o, string name) {
		// An unknown name or a public field gives null, and the callers then throw.
		return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
	}

	private static int[] Tableau(b4p game) {
		return (int[]) Field(game, "var__main_tableau").GetValue(game);
	}

	private static string LastSound(b4p game) {
		object other = Field(game, "Other").GetValue(game);
		// player keeps the last SoundPlayer made, so this is the file name of the latest Sound
		// call.
		return Path.GetFileName(((System.Media.SoundPlayer) Field(other, "player").GetValue(other)).SoundLocation);
	}

	private static CEnhancedImageButton Slot(b4p game, int i) {
		return (CEnhancedImageButton) game.htControls["__main_imagebutton" + i];
	}

	private static string Text(b4p game, string name) {
		return ((Control) game.htControls[name]).Text;
	}
}

}
