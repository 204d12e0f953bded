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
			StringAssert.Contains("Ann's game:  4x4, 2 round(s) of 180 s, 1 player(s)", (string)b.lstGames.Items[0]);
			b.lstGames.SelectedIndex = 0;
			b.btnJoin.PerformClick();
			Assert.IsTrue(WaitFor(delegate { return a.lblGame.Text.IndexOf("2 player(s)") >= 0; }), a.lblGame.Text);
			Assert.IsFalse(b.btnStart.Enabled, "only the creator starts");
			a.btnStart.PerformClick();
			Assert.IsTrue(WaitFor(delegate { return a.IsDisposed && b.IsDisposed; }), "both lobbies close");
			Game ga = (Game)Helper.Find(typeof(Game));
			ga.Hide();
			Game gb = (Game)Helper.Find(typeof(Game));
			Assert.IsNotNull(gb);
			Assert.IsTrue(ga.bMultiPlayer && gb.bMultiPlayer);
			Assert.AreEqual(ga.iGameOID, gb.iGameOID);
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
			Assert.IsTrue(WaitFor(delegate { return b.lstChat.Items.Count == 1 && a.lstOnline.Items.Count == 2; }));
			Assert.AreEqual("Ann: hello", b.lstChat.Items[0]);
			// Enter in Bob's chat box, the lobby that GlobalInst names, sends his line.
			b.txtChat.Text = "hi";
			Message m = Message.Create(b.txtChat.Handle, 256, new IntPtr((int)Keys.Enter), IntPtr.Zero);
			object[] args = new object[] { m, Keys.Enter };
			typeof(CustomizedTextBox).GetMethod("ProcessCmdKey", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(b.txtChat, args);
			a.SendChat();
			Assert.IsTrue(WaitFor(delegate { return a.lstChat.Items.Count == 2; }));
			Assert.AreEqual("Bob: hi", a.lstChat.Items[1]);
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
	}
}
