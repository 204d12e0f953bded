/*
 * NUnit tests play single-player MinoVia through its forms. They start a Game from the menu, lay
 * known letters over the dealt grid with Helper, click cells and picture buttons, then check the
 * score, word lists, cell colours and the modals Helper records. Because the rows are laid after a
 * round starts, the random deal never decides a result. Other tests cover a refused registration
 * code, lookup of embedded resources by name, and record search in DBTextClass word lists.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;

namespace MinoVia.Tests
{
	[TestFixture]
	public class SinglePlayerTests
	{
		[SetUp]
		public void SetUp()
		{
			Helper.Reset();
		}

		[TearDown]
		public void TearDown()
		{
			Helper.CloseAll();
		}

		// Opens the menu and starts a single-player game from it, as a player does.
		Game StartGame(int iGrid, int iRounds)
		{
			frmMain m = new frmMain();
			m.Show();
			m.txtName.Text = "Ann";
			m.nudGrid.Value = iGrid;
			m.nudRounds.Value = iRounds;
			m.btnSingle.PerformClick();
			Helper.Pump(200);
			// The menu hides rather than closes, and ExitAsksThenGoesBackToTheMenu finds it again
			// later.
			Assert.IsFalse(m.Visible, "the menu hides");
			return (Game)Helper.Find(typeof(Game));
		}

		// Starts a round and lays known words on the dealt grid: CATS, DOG, JUMP and WHI(X).
		void StartRound(Game g)
		{
			// The round starts before the rows are laid, so these letters replace the deal. Each
			// row runs along the first index, e.g. arrButtons[0..3,0] hold C, A, T, S.
			Helper.Click(g, "picStart");
			Helper.SetRow(g, 0, "CATS");
			Helper.SetRow(g, 1, "DOGE");
			Helper.SetRow(g, 2, "JUMP");
			// WHIX makes a four-cell path that is no word.
			Helper.SetRow(g, 3, "WHIX");
		}

		[Test]
		public void MenuOpensAGameWithItsSettings()
		{
			Game g = StartGame(6, 3);
			Assert.IsNotNull(g);
			Assert.IsFalse(g.bMultiPlayer);
			Assert.AreEqual("Ann", g.sPlayerName);
			Assert.AreEqual(6, g.arrButtons.GetLength(0));
			Assert.AreEqual(180, g.iSecondsPerRound);
			Assert.AreEqual(3, g.iRounds);
		}

		[Test]
		public void WordScoresOnceAndIsListed()
		{
			Game g = StartGame(4, 1);
			StartRound(g);
			Label lblScore = (Label)Helper.Get(g, "lblScore");
			ListBox listBox1 = (ListBox)Helper.Get(g, "listBox1");
			// C, A, T along row 0 form a three-letter word, which scores 1.
			Helper.ClickCells(g, new int[] { 0, 0, 1, 0, 2, 0 });
			Assert.AreEqual("1", lblScore.Text);
			Assert.AreEqual(1, listBox1.Items.Count);
			Assert.AreEqual("CAT", listBox1.Items[0]);
			Assert.AreEqual("", ((Label)Helper.Get(g, "lblWord")).Text, "the selection clears");
			Helper.ClickCells(g, new int[] { 0, 0, 1, 0, 2, 0 });
			Assert.AreEqual("1", lblScore.Text, "a word found already does not score again");
			Assert.AreEqual(1, listBox1.Items.Count);
		}

		[Test]
		public void UnregisteredLongWordDoesNotScore()
		{
			Game g = StartGame(4, 1);
			StartRound(g);
			// J, U, M, P along row 2 spell a four-letter word, which is refused with a register
			// prompt.
			Helper.ClickCells(g, new int[] { 0, 2, 1, 2, 2, 2, 3, 2 });
			Assert.AreEqual(1, Helper.Modals.Count);
			StringAssert.StartsWith("Please Register", Helper.AllModals());
			Assert.AreEqual("0", ((Label)Helper.Get(g, "lblScore")).Text);
			// pictureBox3 clears the selection, as BackAndClear shows.
			Helper.Click(g, "pictureBox3");
			Helper.ClickCells(g, new int[] { 0, 3, 1, 3, 2, 3, 3, 3 });
			Assert.AreEqual("WHIX", ((Label)Helper.Get(g, "lblWord")).Text);
			Assert.AreEqual(1, Helper.Modals.Count, "a path that is no word is not told to register");
		}

		[Test]
		public void WrongRegistrationCodeIsRefused()
		{
			frmMain m = new frmMain();
			m.Show();
			m.txtCode1.Text = "ABCD";
			m.txtCode2.Text = "EFGH";
			m.txtCode3.Text = "IJKL";
			m.txtCode4.Text = "MNOP";
			m.btnRegister.PerformClick();
			Assert.AreEqual("Registration Failed.: Please check you registration code.", Helper.AllModals());
			Assert.IsFalse(GlobalInst.settings.bRegistered);
			// The first box holds three letters, one short of the others.
			Assert.IsFalse(Util.CheckRegistered(false, "ABC", "EFGH", "IJKL", "MNOP"), "a short box is refused");
		}

		[Test]
		public void BackAndClear()
		{
			Game g = StartGame(4, 1);
			// pictureBox2 is Back, and before a round it does nothing.
			Helper.Click(g, "pictureBox2");
			Assert.AreEqual(0, Helper.Modals.Count, "Back before a round does nothing");
			StartRound(g);
			Label lblWord = (Label)Helper.Get(g, "lblWord");
			// D then O from row 1 make DO, and Back drops the O.
			Helper.ClickCells(g, new int[] { 0, 1, 1, 1 });
			Helper.Click(g, "pictureBox2");
			Assert.AreEqual("D", lblWord.Text);
			Assert.AreEqual(GlobalInst.colTail, g.arrButtons[0, 1].BackColor);
			Assert.AreEqual(GlobalInst.colGray, g.arrButtons[1, 1].BackColor);
			Helper.Click(g, "pictureBox3");
			Assert.AreEqual("", lblWord.Text);
			Assert.AreEqual(GlobalInst.colGray, g.arrButtons[0, 1].BackColor);
		}

		[Test]
		public void OnlyTouchingUnusedCellsJoinAWord()
		{
			Game g = StartGame(4, 1);
			StartRound(g);
			Label lblWord = (Label)Helper.Get(g, "lblWord");
			Helper.ClickCells(g, new int[] { 0, 0, 2, 0 });
			// Cell (2,0) is two columns from (0,0), so it does not touch.
			Assert.AreEqual("C", lblWord.Text, "a cell two apart is refused");
			Helper.ClickCells(g, new int[] { 0, 0 });
			Assert.AreEqual("C", lblWord.Text, "a cell already used is refused");
			Helper.ClickCells(g, new int[] { 1, 1 });
			// Cell (1,1) touches (0,0) at a corner.
			Assert.AreEqual("CO", lblWord.Text, "a diagonal neighbour joins");
			Helper.Click(g, "pictureBox3");
			Helper.ClickCells(g, new int[] { 0, 1, 1, 1 });
			Assert.AreEqual("0", ((Label)Helper.Get(g, "lblScore")).Text, "two letters never score");
		}

		[Test]
		public void RoundsEndAndGameOverGivesTheTotal()
		{
			Game g = StartGame(4, 2);
			StartRound(g);
			Helper.ClickCells(g, new int[] { 0, 0, 1, 0, 2, 0 });
			// With the round's seconds cut to 1, the pump lets the round time out.
			g.iseconds = 1;
			Helper.Pump(1500);
			Assert.IsFalse(g.bRunning, "time running out ends the round");
			Assert.AreEqual(0, Helper.Modals.Count);
			StartRound(g);
			Assert.AreEqual("0", ((Label)Helper.Get(g, "lblScore")).Text, "a new round starts at 0");
			Helper.ClickCells(g, new int[] { 0, 1, 1, 1, 2, 1 });
			// DOG scores 1, while A, T, then A again adds nothing, so the total of 2 is CAT plus
			// DOG.
			Helper.ClickCells(g, new int[] { 1, 0, 2, 0, 1, 0 });
			Helper.Click(g, "picStop");
			Assert.AreEqual("Game Over: Game Over. Your score was 2.", Helper.AllModals());
			StartRound(g);
			Assert.AreEqual("1 / 2", ((Label)Helper.Get(g, "lblRound")).Text, "the next start begins round 1");
		}

		[Test]
		public void FoundWordLightsUpOutsideARound()
		{
			Game g = StartGame(4, 1);
			StartRound(g);
			Helper.ClickCells(g, new int[] { 0, 0, 1, 0, 2, 0 });
			ListBox listBox1 = (ListBox)Helper.Get(g, "listBox1");
			listBox1.SelectedIndex = 0;
			Assert.AreEqual(GlobalInst.colGray, g.arrButtons[1, 0].BackColor, "no highlight during a round");
			Helper.Click(g, "picStop");
			// Setting -1 then 0 changes the selection again after the round, so the highlight is
			// drawn.
			listBox1.SelectedIndex = -1;
			listBox1.SelectedIndex = 0;
			Assert.AreEqual(GlobalInst.colMissed, g.arrButtons[0, 0].BackColor);
			Assert.AreEqual(GlobalInst.colMissed, g.arrButtons[1, 0].BackColor);
			Assert.AreEqual(GlobalInst.colMissed, g.arrButtons[2, 0].BackColor);
			// CAT's three cells light up, while the S beside them stays gray.
			Assert.AreEqual(GlobalInst.colGray, g.arrButtons[3, 0].BackColor);
			g.arrButtons[0, 3].Text = "QU";
			g.arrButtons[1, 3].Text = "I";
			g.arrButtons[2, 3].Text = "T";
			ListBox lstMissed = (ListBox)Helper.Get(g, "lstMissed");
			lstMissed.Items.Add("QUIT");
			lstMissed.SelectedIndex = 0;
			Assert.AreEqual(GlobalInst.colMissed, g.arrButtons[0, 3].BackColor, "a QU cell is one tile");
			Assert.AreEqual(GlobalInst.colMissed, g.arrButtons[2, 3].BackColor);
			Assert.AreEqual(GlobalInst.colGray, g.arrButtons[0, 0].BackColor);
		}

		[Test]
		public void DealtGridHasVowelsAndQu()
		{
			Game g = StartGame(8, 1);
			int iVowels = 0;
			int iCells = 0;
			for (int n = 0; n < 20; n++)
			{
				// Randomize is called by name 20 times on an 8x8 grid, 1280 cells in all.
				Helper.Call(g, "Randomize");
				foreach (Button b in g.arrButtons)
				{
					// Each cell must be QU or one capital letter other than a bare Q, so the
					// IndexOf below never gets an empty string.
					Assert.IsTrue(b.Text == "QU" || (b.Text.Length == 1 && b.Text != "Q" && Char.IsUpper(b.Text[0])), b.Text);
					if ("AEIOU".IndexOf(b.Text) >= 0) iVowels++;
					iCells++;
				}
			}
			// Vowels must exceed 25% and stay under 45% of the cells; for 1280 cells that means
			// 321 to 575.
			Assert.Greater(iVowels * 100, iCells * 25);
			Assert.Less(iVowels * 100, iCells * 45);
		}

		[Test]
		public void ExitAsksThenGoesBackToTheMenu()
		{
			Game g = StartGame(4, 1);
			// Helper.Answer is the reply to the exit confirmation, and Cancel keeps the Game open.
			Helper.Answer = DialogResult.Cancel;
			((Button)Helper.Get(g, "btnExit")).PerformClick();
			Helper.Pump(100);
			Assert.IsTrue(g.Visible, "Cancel stays in the game");
			Helper.Answer = DialogResult.OK;
			((Button)Helper.Get(g, "btnExit")).PerformClick();
			Helper.Pump(200);
			// Both exit prompts were recorded: the cancelled one and the accepted one.
			Assert.AreEqual(2, Helper.Modals.Count);
			Assert.IsTrue(g.IsDisposed);
			frmMain m = (frmMain)Helper.Find(typeof(frmMain));
			m.btnExit.PerformClick();
			Helper.Pump(200);
			Assert.AreEqual(0, Application.OpenForms.Count, "Exit on the menu ends the program");
		}

		[Test]
		public void ResourcesFindEmbeddedFilesByName()
		{
			Assert.IsNotNull(GlobalInst.resources.Icons["FishRed"], "the game's icon");
			Resources r = new Resources(Assembly.GetExecutingAssembly());
			Assert.AreEqual(126, r.Bitmaps["Start"].Width);
			Assert.IsNotNull(r.Icons["fishred"]);
			Assert.IsNotNull(r.Sounds["beep"]);
			// A name with no embedded file gives null rather than throwing.
			Assert.IsNull(r.Bitmaps["missing"]);
			Assert.IsNull(r.Sounds["missing"]);
			r.Dispose();
		}

		DBTextClass Db(string sRecords, int iSize)
		{
			// The records are iSize characters each, with no separators between them.
			string sFile = Path.GetTempFileName();
			File.WriteAllText(sFile, sRecords);
			return new DBTextClass(sFile, iSize);
		}

		[Test]
		public void WordListLookup()
		{
			DBTextClass db = new DBTextClass(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Word5.dat"), 5);
			// FindRecord gives 0 for a listed word and -1 otherwise.
			Assert.AreEqual(0, db.FindRecord("HOUSE"));
			Assert.AreEqual(-1, db.FindRecord("HOUSX"));
			db.CloseFile();
			// Seven three-letter records in alphabetical order; the hits cover the first, middle
			// and last.
			db = Db("ANTBEECATDOGEELFOXGNU", 3);
			foreach (string s in new string[] { "ANT", "BEE", "DOG", "FOX", "GNU" })
				Assert.AreEqual(0, db.FindRecord(s), s);
			// The misses fall before the first record, between BEE and CAT, and after the last.
			foreach (string s in new string[] { "AAA", "CAB", "ZZZ" })
				Assert.AreEqual(-1, db.FindRecord(s), s);
			db.CloseFile();
			// A single record and then an empty list serve as edge cases.
			db = Db("CAT", 3);
			Assert.AreEqual(0, db.FindRecord("CAT"));
			Assert.AreEqual(-1, db.FindRecord("DOG"));
			db.CloseFile();
			db = Db("", 3);
			Assert.AreEqual(-1, db.FindRecord("CAT"));
			db.CloseFile();
		}
	}
}
