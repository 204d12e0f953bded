using System;
using System.Threading;
using System.Windows.Forms;
using NUnit.Framework;
using MinoVia.localhost;
using MinoVia.Stubs;

namespace MinoVia.Tests
{
	public delegate bool Condition();

	[TestFixture]
	public class MultiPlayerTests
	{
		/// <summary>
		/// A new server per test, so games, chat lines and the online list never carry over, and
		/// game ids start again at 1.
		/// </summary>
		GameServer server;
		Service1 sv;

		[SetUp]
		public void SetUp()
		{
			Helper.Reset();
			server = new GameServer();
			server.Start("http://127.0.0.1:8094/");
			sv = new Service1();
		}

		[TearDown]
		public void TearDown()
		{
			Helper.CloseAll();
			server.Stop();
		}

		/// <summary>
		/// Checks c up to 150 times with Helper.Pump(100) between misses, then once more, so a
		/// condition met during the last pump still passes.
		/// </summary>
		static bool WaitFor(Condition c)
		{
			for (int i = 0; i < 150 && !c(); i++) Helper.Pump(100);
			return c();
		}

		// Opens the lobby from the menu, as a player does, with 4x4 games of 2 rounds.
		MultiPlayer OpenLobby(string sName)
		{
			frmMain m = new frmMain();
			m.Show();
			m.txtName.Text = sName;
			m.nudGrid.Value = 4;
			m.nudRounds.Value = 2;
			// The lobby is read from GlobalInst right after its own click, so two calls give Ann's
			// lobby and then Bob's.
			m.btnMulti.PerformClick();
			Helper.Pump(300);
			return GlobalInst.vfMultiPlayer;
		}

		[Test]
		public void LobbiesCreateJoinAndStartAGame()
		{
			MultiPlayer a = OpenLobby("Ann");
			MultiPlayer b = OpenLobby("Bob");
			a.btnNew.PerformClick();
			Assert.IsTrue(WaitFor(delegate { return b.lstGames.Items.Count == 1; }), "listed in the other lobby");
			// The listing shows 1 player because CreateGame adds the creator at once.
			StringAssert.Contains("Ann's game:  4x4, 2 round(s) of 180 s, 1 player(s)", (string)b.lstGames.Items[0]);
			b.lstGames.SelectedIndex = 0;
			b.btnJoin.PerformClick();
			Assert.IsTrue(WaitFor(delegate { return a.lblGame.Text.IndexOf("2 player(s)") >= 0; }), a.lblGame.Text);
			Assert.IsFalse(b.btnStart.Enabled, "only the creator starts");
			a.btnStart.PerformClick();
			// The server records a start only as bStarted. GetPlayerCount reports it as iActive 1,
			// and GetGames drops the game from its listing.
			Assert.IsTrue(WaitFor(delegate { return a.IsDisposed && b.IsDisposed; }), "both lobbies close");
			Game ga = (Game)Helper.Find(typeof(Game));
			// Hiding Ann's Game lets the next Find return Bob's.
			ga.Hide();
			Game gb = (Game)Helper.Find(typeof(Game));
			Assert.IsNotNull(gb);
			Assert.IsTrue(ga.bMultiPlayer && gb.bMultiPlayer);
			Assert.AreEqual(ga.iGameOID, gb.iGameOID);
			// The player ids must differ, since the server's AddPlayer ignores an id that is
			// already in the game.
			Assert.AreNotEqual(ga.gPlayer, gb.gPlayer);
			Assert.AreEqual(4, gb.arrButtons.GetLength(0));
			Assert.AreEqual(2, gb.iRounds);
		}

		[Test]
		public void CancelledGameDropsOut()
		{
			MultiPlayer a = OpenLobby("Ann");
			MultiPlayer b = OpenLobby("Bob");
			a.btnNew.PerformClick();
			Assert.IsTrue(WaitFor(delegate { return b.lstGames.Items.Count == 1; }));
			b.lstGames.SelectedIndex = 0;
			b.btnJoin.PerformClick();
			a.btnLeave.PerformClick();
			// CancelGame sets bCancelled, which GetPlayerCount reports as iActive -1, and GetGames
			// then leaves the game out of both listings.
			Assert.IsTrue(WaitFor(delegate { return b.iGameOID == 0; }));
			Assert.AreEqual("Multi-Player: The game was cancelled.", Helper.AllModals());
			Assert.IsTrue(WaitFor(delegate { return b.lstGames.Items.Count == 0 && a.lstGames.Items.Count == 0; }));
			Assert.IsTrue(b.btnNew.Enabled);
		}

		[Test]
		public void ChatReachesTheOtherLobby()
		{
			MultiPlayer a = OpenLobby("Ann");
			MultiPlayer b = OpenLobby("Bob");
			a.txtChat.Text = "hello";
			a.SendChat();
			Assert.AreEqual("", a.txtChat.Text);
			Assert.AreEqual(1, a.lstChat.Items.Count);
			// GetChat adds each caller to the online list, so Ann sees two names only after Bob's
			// lobby has polled.
			Assert.IsTrue(WaitFor(delegate { return b.lstChat.Items.Count == 1 && a.lstOnline.Items.Count == 2; }));
			Assert.AreEqual("Ann: hello", b.lstChat.Items[0]);
			// Enter in Bob's chat box, the lobby that GlobalInst names, sends his line.
			b.txtChat.Text = "hi";
			// ProcessCmdKey is protected, so the test builds an Enter key message and passes it to
			// that method by reflection.
			Message m = Message.Create(b.txtChat.Handle, 256, new IntPtr((int)Keys.Enter), IntPtr.Zero);
			object[] args = new object[] { m, Keys.Enter };
			typeof(CustomizedTextBox).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b.txtChat, args);
			// Ann's box has been empty since her first send, so this call posts no line.
			a.SendChat();
			Assert.IsTrue(WaitFor(delegate { return a.lstChat.Items.Count == 2; }));
			Assert.AreEqual("Bob: hi", a.lstChat.Items[1]);
			// GetChat returns the lines from the caller's iChat onward plus the new count. With
			// two lines, a poll passing 2 gets none, so this pause lets polls run and shows that
			// no line is posted or listed twice.
			Helper.Pump(1500);
			Assert.AreEqual(2, a.lstChat.Items.Count, "an empty line is not sent, nor a line shown twice");
			Assert.AreEqual(2, b.lstChat.Items.Count);
		}

		[Test]
		public void UnreachableServerIsReported()
		{
			server.Stop();
			MultiPlayer a = OpenLobby("Ann");
			StringAssert.StartsWith("Multi-Player: The game server cannot be reached.", Helper.AllModals());
			Assert.IsTrue(WaitFor(delegate { return a.IsDisposed; }));
			Assert.IsNotNull(Helper.Find(typeof(frmMain)), "back to the menu");
			server.Start("http://127.0.0.1:8094/");
		}

		// Opens a multi-player Game as the lobby does once the game has started.
		Game Launch(int iGameOID, Guid gPlayer, string sName, int iRounds, int iSeconds)
		{
			// The lobby is never shown and is given only the ids and the name. The size goes to
			// LaunchGame as "4", so every Game opened here is 4x4.
			MultiPlayer lobby = new MultiPlayer();
			lobby.iGameOID = iGameOID;
			lobby.gPlayer = gPlayer;
			lobby.sPlayerName = sName;
			lobby.LaunchGame("4", iRounds.ToString(), iSeconds.ToString());
			Helper.Pump(200);
			// The Game is found by player id because two Games can be open at once; the result is
			// null if none opened.
			foreach (Form f in Application.OpenForms)
				if (f is Game && ((Game)f).gPlayer == gPlayer) return (Game)f;
			return null;
		}

		// A started game of Ann, who plays in a Game, and Bob, the other program.
		Game StartWithOther(OtherPlayer bob, int iRounds, int iSeconds)
		{
			Guid gAnn = Guid.NewGuid();
			// CreateGame adds Ann as creator first, so she heads the server's player list ahead of
			// Bob.
			bob.iGameOID = sv.CreateGame(GlobalInst.sKey, gAnn, 4, iRounds, iSeconds, "Ann");
			sv.AddPlayer(GlobalInst.sKey, bob.iGameOID, bob.gPlayer, "Bob");
			sv.LaunchGame(GlobalInst.sKey, bob.iGameOID);
			return Launch(bob.iGameOID, gAnn, "Ann", iRounds, iSeconds);
		}

		// Both ready up and play a round: Ann clicks CAT, Bob scores iScore and posts sWords.
		void PlayRound(Game ga, OtherPlayer bob, int iScore, string sWords)
		{
			bob.iScore = iScore;
			bob.sWords = sWords;
			Helper.Click(ga, "picReady");
			// Bob's thread calls SetReady until no player is unready, then calls GameGo to start
			// the round.
			new Thread(new ThreadStart(bob.PlayRound)).Start();
			Assert.IsTrue(WaitFor(delegate { return ga.bRunning; }));
			Helper.SetRow(ga, 0, "CATS");
			// Index pairs whose first index runs along the row that SetRow laid, spelling CAT,
			// which is worth 1.
			Helper.ClickCells(ga, new int[] { 0, 0, 1, 0, 2, 0 });
			Assert.IsTrue(WaitFor(delegate { return ((Control)Helper.Get(ga, "picReady")).Visible || Helper.Modals.Count > 0; }));
		}

		[Test]
		public void RoundIsSharedAndMissedWordsAreListed()
		{
			OtherPlayer bob = new OtherPlayer();
			Game ga = StartWithOther(bob, 2, 5);
			// SetReady counts the players who are not ready, and only Bob is.
			Helper.Click(ga, "picReady");
			Label lblWaiting = (Label)Helper.Get(ga, "lblWaiting");
			Assert.IsTrue(WaitFor(delegate { return lblWaiting.Text == "Waiting for 1 Player(s)"; }));
			Helper.Pump(1000);
			// Nobody has called GameGo yet, so the server's iRound is still 0 and no round runs.
			Assert.IsFalse(ga.bRunning, "the round waits for Bob");
			bob.sWords = "CAT,DOG,DOG";
			new Thread(new ThreadStart(bob.PlayRound)).Start();
			Assert.IsTrue(WaitFor(delegate { return ga.bRunning; }));
			string[] arrGrid = new string[0];
			// The server deals once per iRound key and keeps that grid. Asking for key 0 therefore
			// gives the letters Ann's Game is expected to show, with cell k at arrButtons[k/4,
			// k%4].
			sv.GetGrid(GlobalInst.sKey, bob.iGameOID, 0, 4, ref arrGrid);
			for (int k = 0; k < 16; k++)
				Assert.AreEqual(arrGrid[k], ga.arrButtons[k / 4, k % 4].Text, "the server's grid");
			Control picWinning = (Control)Helper.Get(ga, "picWinning");
			Control picLosing = (Control)Helper.Get(ga, "picLosing");
			// At 0 to 0 with no leader yet, GetGameStatus takes the first listed player, Ann, and
			// keeps her until someone scores more.
			Assert.IsTrue(WaitFor(delegate { return picWinning.Visible; }), "Ann leads first");
			bob.iScore = 5;
			Assert.IsTrue(WaitFor(delegate { return picLosing.Visible && !picWinning.Visible; }), "Bob takes the lead");
			Helper.SetRow(ga, 0, "CATS");
			Helper.ClickCells(ga, new int[] { 0, 0, 1, 0, 2, 0 });
			Helper.Pump(1000);
			// Ann's 1 does not beat Bob's 5, so the lead stays with Bob.
			Assert.IsTrue(picLosing.Visible && !picWinning.Visible, "a lead unchanged keeps its mark");
			Assert.AreEqual("Bob", ((Label)Helper.Get(ga, "lblTopName")).Text);
			Assert.IsTrue(WaitFor(delegate { return ((Control)Helper.Get(ga, "picReady")).Visible; }), "the ready light comes back");
			ListBox lstMissed = (ListBox)Helper.Get(ga, "lstMissed");
			// GetWords joins every posted list, so DOG arrives twice along with CAT. A single
			// entry means Ann's own words and repeats are dropped.
			Assert.AreEqual(1, lstMissed.Items.Count, "not Ann's own CAT, and DOG once");
			Assert.AreEqual("DOG", lstMissed.Items[0]);
			Assert.AreEqual(0, Helper.Modals.Count, "no summary before the last round");
			Helper.SetRow(ga, 1, "DOGE");
			lstMissed.SelectedIndex = 0;
			Assert.AreEqual(GlobalInst.colMissed, ga.arrButtons[0, 1].BackColor, "a missed word lights up");
		}

		[Test]
		public void SummaryShowsEveryRoundAndTheTotals()
		{
			OtherPlayer bob = new OtherPlayer();
			Game ga = StartWithOther(bob, 2, 3);
			PlayRound(ga, bob, 5, "CAT");
			((Button)Helper.Get(ga, "btnSummary")).PerformClick();
			// GetGameStatus stores each reported score under the current round, capped at 5. After
			// round one the summary reads Ann 1 1 and Bob 5 5, each player's round score followed
			// by the total.
			Assert.AreEqual("Game Summary: Ann 1 1 Bob 5 5", Helper.AllModals());
			Helper.Modals.Clear();
			// An empty post counts as posted but adds no word.
			PlayRound(ga, bob, 3, "");
			Assert.IsTrue(WaitFor(delegate { return Helper.Modals.Count > 0; }), "the summary opens after the last round");
			// The totals are Ann 1+1 = 2 and Bob 5+3 = 8.
			Assert.AreEqual("Game Summary: Ann 1 1 2 Bob 5 3 8", Helper.AllModals());
		}

		[Test]
		public void LostServerEndsTheRoundWithItsError()
		{
			Guid gAnn = Guid.NewGuid();
			int iGameOID = sv.CreateGame(GlobalInst.sKey, gAnn, 4, 2, 30, "Ann");
			sv.LaunchGame(GlobalInst.sKey, iGameOID);
			Game ga = Launch(iGameOID, gAnn, "Ann", 2, 30);
			Helper.Click(ga, "picReady");
			Assert.IsTrue(WaitFor(delegate { return ga.bRunning; }));
			server.Stop();
			Assert.IsTrue(WaitFor(delegate { return Helper.Modals.Count > 0; }), "the failure is shown");
			StringAssert.StartsWith("Error:", Helper.AllModals());
			Assert.IsFalse(ga.bRunning);
			Assert.IsTrue(((Control)Helper.Get(ga, "picReady")).Visible, "the ready light comes back");
			Assert.IsFalse(((Control)Helper.Get(ga, "picRunning")).Visible);
			ga.Close();
			Assert.IsTrue(ga.IsDisposed, "the player still leaves");
			// One modal shows the round's error and the other appears on closing.
			Assert.AreEqual(2, Helper.Modals.Count, "and is told the server is gone");
			server.Start("http://127.0.0.1:8094/");
		}

		[Test]
		public void PlayerWhoLeavesIsNoLongerWaitedFor()
		{
			Guid gAnn = Guid.NewGuid();
			Guid gBob = Guid.NewGuid();
			int iGameOID = sv.CreateGame(GlobalInst.sKey, gAnn, 4, 2, 3, "Ann");
			sv.AddPlayer(GlobalInst.sKey, iGameOID, gBob, "Bob");
			sv.LaunchGame(GlobalInst.sKey, iGameOID);
			Game ga = Launch(iGameOID, gAnn, "Ann", 2, 3);
			Game gb = Launch(iGameOID, gBob, "Bob", 2, 3);
			((Button)Helper.Get(gb, "btnExit")).PerformClick();
			Helper.Pump(200);
			Assert.IsTrue(gb.IsDisposed);
			int iActive = 0, iGrid = 0, iRounds = 0, iSeconds = 0;
			Assert.AreEqual(1, sv.GetPlayerCount(GlobalInst.sKey, iGameOID, ref iActive, ref iGrid, ref iRounds, ref iSeconds));
			Helper.Click(ga, "picReady");
			Assert.IsTrue(WaitFor(delegate { return ga.bRunning; }));
			Assert.AreEqual("Waiting for 0 Player(s)", ((Label)Helper.Get(ga, "lblWaiting")).Text);
			Assert.IsTrue(WaitFor(delegate { return ((Control)Helper.Get(ga, "picReady")).Visible; }), "the round ends without Bob");
			// With only Ann left, GetWords waits on no one else.
			Assert.AreEqual(0, ((ListBox)Helper.Get(ga, "lstMissed")).Items.Count, "no words, no missed words");
		}
	}

	/// <summary>
	/// The other player: a second program in real play, here a thread calling the server in the
	/// order that Game does.
	/// </summary>
	public class OtherPlayer
	{
		public Guid gPlayer = Guid.NewGuid();
		public int iGameOID;
		/// <summary>
		/// The score is sent on every status call, so a test may change it mid-round.
		/// </summary>
		public int iScore;
		public string sWords = "";

		public void PlayRound()
		{
			Service1 sv = new Service1();
			int iReady = 1;
			while (iReady > 0)
			{
				sv.SetReady(GlobalInst.sKey, iGameOID, gPlayer, ref iReady);
				Thread.Sleep(200);
			}
			// GameGo starts a round only when none is running, so a second call from Ann's side
			// changes nothing.
			sv.GameGo(GlobalInst.sKey, iGameOID);
			int iRounds = 0, iRound = 0, iTime = 1, iTopScore = 0;
			string sTopName = "", sTopOID = "";
			// The server reports 0 seconds once the round's end time has passed.
			while (iTime > 0)
			{
				sv.GetGameStatus(GlobalInst.sKey, iGameOID, gPlayer, iScore, ref iRounds, ref iRound, ref iTime, ref iTopScore, ref sTopName, ref sTopOID);
				Thread.Sleep(200);
			}
			// Ends the round if it is still running, then posts the words.
			sv.GameStop(GlobalInst.sKey, iGameOID);
			sv.PostWords(GlobalInst.sKey, iGameOID, gPlayer, sWords);
		}
	}
}
