using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using MinoVia.localhost;

namespace MinoVia
{
	/// <summary>
	/// The multi-player lobby: open games, the game this player is in, chat and who is online.
	/// </summary>
	public class MultiPlayer : System.Windows.Forms.Form
	{
		public string sPlayerName;
		public int iGrid;
		public int iRounds;
		public int iSecondsPerRound;
		public int lX;
		public int lY;
		public int lMainWidth;
		public int lMainHeight;
		public System.Guid gPlayer;
		public int iGameOID;
		public bool bCreator;
		public int iChat;
		public bool bStopThread;
		Thread trd;
		public DelegateChat m_DelegateChat;
		public DelegateLaunchGame m_DelegateLaunchGame;
		// Filled by ThreadTask and shown by ShowStatus on the form's thread.
		private string[] arrGameOID = new string[0];
		private string[] arrGameText = new string[0];
		private string sGamesShown = "";
		private string sOnlineShown = "";
		private int iStatusGame;
		private int iStatusActive;
		private int iStatusPlayers;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		public System.Windows.Forms.ListBox lstGames;
		public System.Windows.Forms.Label lblGame;
		public System.Windows.Forms.Button btnNew;
		public System.Windows.Forms.Button btnJoin;
		public System.Windows.Forms.Button btnStart;
		public System.Windows.Forms.Button btnLeave;
		public System.Windows.Forms.Button btnClose;
		public System.Windows.Forms.ListBox lstChat;
		public System.Windows.Forms.ListBox lstOnline;
		public MinoVia.CustomizedTextBox txtChat;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public MultiPlayer()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lstGames = new System.Windows.Forms.ListBox();
			this.lblGame = new System.Windows.Forms.Label();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnJoin = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.btnLeave = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.lstChat = new System.Windows.Forms.ListBox();
			this.lstOnline = new System.Windows.Forms.ListBox();
			this.txtChat = new MinoVia.CustomizedTextBox();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(10, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(200, 20);
			this.label1.Text = "Open Games:";
			// 
			// lstGames
			// 
			this.lstGames.BackColor = System.Drawing.SystemColors.Window;
			this.lstGames.ItemHeight = 16;
			this.lstGames.Location = new System.Drawing.Point(10, 30);
			this.lstGames.Name = "lstGames";
			this.lstGames.Size = new System.Drawing.Size(480, 196);
			this.lstGames.TabIndex = 0;
			// 
			// btnNew
			// 
			this.btnNew.BackColor = System.Drawing.SystemColors.Control;
			this.btnNew.Location = new System.Drawing.Point(500, 30);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(134, 36);
			this.btnNew.TabIndex = 1;
			this.btnNew.Text = "New Game";
			this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
			// 
			// btnJoin
			// 
			this.btnJoin.BackColor = System.Drawing.SystemColors.Control;
			this.btnJoin.Location = new System.Drawing.Point(500, 72);
			this.btnJoin.Name = "btnJoin";
			this.btnJoin.Size = new System.Drawing.Size(134, 36);
			this.btnJoin.TabIndex = 2;
			this.btnJoin.Text = "Join";
			this.btnJoin.Click += new System.EventHandler(this.btnJoin_Click);
			// 
			// btnStart
			// 
			this.btnStart.BackColor = System.Drawing.SystemColors.Control;
			this.btnStart.Location = new System.Drawing.Point(500, 114);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(134, 36);
			this.btnStart.TabIndex = 3;
			this.btnStart.Text = "Start";
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// btnLeave
			// 
			this.btnLeave.BackColor = System.Drawing.SystemColors.Control;
			this.btnLeave.Location = new System.Drawing.Point(500, 156);
			this.btnLeave.Name = "btnLeave";
			this.btnLeave.Size = new System.Drawing.Size(134, 36);
			this.btnLeave.TabIndex = 4;
			this.btnLeave.Text = "Leave";
			this.btnLeave.Click += new System.EventHandler(this.btnLeave_Click);
			// 
			// lblGame
			// 
			this.lblGame.ForeColor = System.Drawing.Color.White;
			this.lblGame.Location = new System.Drawing.Point(10, 232);
			this.lblGame.Name = "lblGame";
			this.lblGame.Size = new System.Drawing.Size(480, 20);
			// 
			// label2
			// 
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(10, 258);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(200, 20);
			this.label2.Text = "Chat (Enter sends):";
			// 
			// lstChat
			// 
			this.lstChat.BackColor = System.Drawing.SystemColors.Window;
			this.lstChat.ItemHeight = 16;
			this.lstChat.Location = new System.Drawing.Point(10, 280);
			this.lstChat.Name = "lstChat";
			this.lstChat.Size = new System.Drawing.Size(340, 196);
			this.lstChat.TabIndex = 5;
			// 
			// txtChat
			// 
			this.txtChat.Location = new System.Drawing.Point(10, 484);
			this.txtChat.MaxLength = 200;
			this.txtChat.Name = "txtChat";
			this.txtChat.Size = new System.Drawing.Size(340, 22);
			this.txtChat.TabIndex = 6;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(360, 258);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(130, 20);
			this.label3.Text = "Online:";
			// 
			// lstOnline
			// 
			this.lstOnline.BackColor = System.Drawing.SystemColors.Window;
			this.lstOnline.ItemHeight = 16;
			this.lstOnline.Location = new System.Drawing.Point(360, 280);
			this.lstOnline.Name = "lstOnline";
			this.lstOnline.Size = new System.Drawing.Size(130, 228);
			this.lstOnline.TabIndex = 7;
			// 
			// btnClose
			// 
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.Location = new System.Drawing.Point(526, 462);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(114, 54);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// MultiPlayer
			// 
			// The caption is set first, so that Mono sizes the form around it.
			this.Text = "ValleNix for Windows - Multi-Player";
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(32)), ((System.Byte)(48)), ((System.Byte)(64)));
			this.ClientSize = new System.Drawing.Size(644, 520);
			this.ControlBox = false;
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lstOnline);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.txtChat);
			this.Controls.Add(this.lstChat);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblGame);
			this.Controls.Add(this.btnLeave);
			this.Controls.Add(this.btnStart);
			this.Controls.Add(this.btnJoin);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.lstGames);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MultiPlayer";
			this.Load += new System.EventHandler(this.MultiPlayer_Load);
			this.Closed += new System.EventHandler(this.MultiPlayer_Closed);
			this.ResumeLayout(false);

		}
		#endregion

		private void MultiPlayer_Load(object sender, System.EventArgs e)
		{
			this.SetDesktopBounds(lX,lY,lMainWidth,lMainHeight);
			m_DelegateChat = new DelegateChat(this.SetChat);
			m_DelegateLaunchGame = new DelegateLaunchGame(this.LaunchGame);
			gPlayer = System.Guid.NewGuid();
			string sRetString = "";
			string sError = null;
			try
			{
				Service1 sv = new Service1();
				if(!sv.TestConnection(GlobalInst.sKey,Application.ProductVersion,ref sRetString))
				{
					sError = "The game server refused the connection. " + sRetString;
				}
			}
			catch(Exception err)
			{
				sError = "The game server cannot be reached. " + err.Message;
			}
			if(sError != null)
			{
				MessageBox.Show(sError,"Multi-Player",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				BackToMain();
				return;
			}
			SetButtons();
			bStopThread = false;
			trd = new Thread(new ThreadStart(this.ThreadTask));
			// As in Game, a background thread does not keep the program alive.
			trd.IsBackground = true;
			trd.Start();
		}

		private void MultiPlayer_Closed(object sender, System.EventArgs e)
		{
			bStopThread = true;
			try
			{
				Service1 sv = new Service1();
				sv.RemoveOnline(GlobalInst.sKey,gPlayer);
			}
			catch(Exception)
			{
			}
		}

		private void BackToMain()
		{
			frmMain frm = new frmMain();
			frm.Show();
			this.Close();
		}

		/// <summary>
		/// Polls the server about once a second for chat, the open games and the state of the
		/// game this player is in, and hands them to the form's thread.
		/// </summary>
		private void ThreadTask()
		{
			Service1 sv = new Service1();
			string[] arrS = null;
			int iCount = 0;
			string[] arrOID = null;
			string[] arrGridSize = null;
			string[] arrRounds = null;
			string[] arrSeconds = null;
			string[] arrPlayers = null;
			string[] arrCreatorName = null;
			int iGridSize = 0;
			int iGameRounds = 0;
			int iGameSeconds = 0;
			while(bStopThread==false)
			{
				try
				{
					int iNewChat = iChat;
					string sOnline = sv.GetChat(GlobalInst.sKey,gPlayer,sPlayerName,"",ref iNewChat,ref arrS);
					this.Invoke(this.m_DelegateChat,new object[] {arrS,iNewChat,"",sOnline});
					sv.GetGames(GlobalInst.sKey,ref iCount,ref arrOID,ref arrGridSize,ref arrRounds,ref arrSeconds,ref arrPlayers,ref arrCreatorName);
					string[] arrText = new string[iCount];
					for(int k=0;k<iCount;k++)
					{
						arrText[k] = "#" + arrOID[k] + "  " + arrCreatorName[k] + "'s game:  " + arrGridSize[k] + "x" + arrGridSize[k] + ", "
							+ arrRounds[k] + " round(s) of " + arrSeconds[k] + " s, " + arrPlayers[k] + " player(s)";
					}
					arrGameOID = arrOID;
					arrGameText = arrText;
					int iGame = iGameOID;
					if(iGame != 0)
					{
						iStatusPlayers = sv.GetPlayerCount(GlobalInst.sKey,iGame,ref iStatusActive,ref iGridSize,ref iGameRounds,ref iGameSeconds);
						if(iStatusActive == 1)
						{
							this.Invoke(this.m_DelegateLaunchGame,new object[] {iGridSize.ToString(),iGameRounds.ToString(),iGameSeconds.ToString()});
							return;
						}
					}
					iStatusGame = iGame;
					this.Invoke(new MethodInvoker(this.ShowStatus));
				}
				catch(Exception)
				{
				}
				System.Threading.Thread.Sleep(1000);
			}
		}

		public void SetChat(string[] arrChat, int iNewChat, string sChat, string sOnline)
		{
			for(int k=0;k<arrChat.Length;k++)
			{
				// Both the poll and SendChat hand lines on, so a line already shown is skipped.
				if(iNewChat - arrChat.Length + k >= iChat)
				{
					lstChat.Items.Add(arrChat[k]);
					lstChat.TopIndex = lstChat.Items.Count - 1;
				}
			}
			if(iNewChat > iChat)
			{
				iChat = iNewChat;
			}
			if(sChat.Length > 0)
			{
				txtChat.Text = "";
			}
			if(sOnline != sOnlineShown)
			{
				sOnlineShown = sOnline;
				lstOnline.Items.Clear();
				lstOnline.Items.AddRange(sOnline.Split(','));
			}
		}

		private void ShowStatus()
		{
			string sGames = String.Join("\n",arrGameText);
			if(sGames != sGamesShown)
			{
				// The list is filled again only when it changed, so the chosen game stays chosen.
				string sSelected = (string)lstGames.SelectedItem;
				sGamesShown = sGames;
				lstGames.Items.Clear();
				lstGames.Items.AddRange(arrGameText);
				if(sSelected != null)
				{
					lstGames.SelectedIndex = lstGames.FindStringExact(sSelected);
				}
			}
			if(iGameOID == 0 || iStatusGame != iGameOID)
			{
				return;
			}
			if(iStatusActive == -1)
			{
				iGameOID = 0;
				bCreator = false;
				SetButtons();
				MessageBox.Show("The game was cancelled.","Multi-Player",MessageBoxButtons.OK);
				return;
			}
			lblGame.Text = "In game #" + iGameOID.ToString() + ": " + iStatusPlayers.ToString() + " player(s)"
				+ (bCreator ? ", press Start when all have joined" : ", waiting for the creator to start");
		}

		private void SetButtons()
		{
			btnNew.Enabled = iGameOID == 0;
			btnJoin.Enabled = iGameOID == 0;
			btnStart.Enabled = bCreator;
			btnLeave.Enabled = iGameOID != 0;
			if(iGameOID == 0)
			{
				lblGame.Text = "Not in a game: create one or choose one to join.";
			}
		}

		public void LaunchGame(string sGrid, string sRounds, string sSecondsPerRound)
		{
			bStopThread = true;
			Game frm = new Game();
			frm.bMultiPlayer = true;
			frm.iGameOID = iGameOID;
			frm.gPlayer = gPlayer;
			frm.sPlayerName = sPlayerName;
			frm.iGrid = int.Parse(sGrid);
			frm.iRounds = int.Parse(sRounds);
			frm.iSecondsPerRound = int.Parse(sSecondsPerRound);
			frm.lX = this.DesktopLocation.X;
			frm.lY = this.DesktopLocation.Y;
			frm.lMainWidth = this.Width;
			frm.lMainHeight = this.Height;
			frm.Show();
			this.Close();
		}

		public void SendChat()
		{
			if(txtChat.Text.Length == 0)
			{
				return;
			}
			try
			{
				Service1 sv = new Service1();
				int iNewChat = iChat;
				string[] arrS = null;
				string sOnline = sv.GetChat(GlobalInst.sKey,gPlayer,sPlayerName,txtChat.Text,ref iNewChat,ref arrS);
				SetChat(arrS,iNewChat,txtChat.Text,sOnline);
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}

		private void btnNew_Click(object sender, System.EventArgs e)
		{
			try
			{
				Service1 sv = new Service1();
				iGameOID = sv.CreateGame(GlobalInst.sKey,gPlayer,iGrid,iRounds,iSecondsPerRound,sPlayerName);
				bCreator = true;
				SetButtons();
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}

		private void btnJoin_Click(object sender, System.EventArgs e)
		{
			int iIndex = lstGames.SelectedIndex;
			if(iIndex < 0 || iIndex >= arrGameOID.Length)
			{
				return;
			}
			try
			{
				Service1 sv = new Service1();
				sv.AddPlayer(GlobalInst.sKey,int.Parse(arrGameOID[iIndex]),gPlayer,sPlayerName);
				iGameOID = int.Parse(arrGameOID[iIndex]);
				bCreator = false;
				SetButtons();
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}

		private void btnStart_Click(object sender, System.EventArgs e)
		{
			try
			{
				Service1 sv = new Service1();
				sv.LaunchGame(GlobalInst.sKey,iGameOID);
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}

		private void btnLeave_Click(object sender, System.EventArgs e)
		{
			try
			{
				Service1 sv = new Service1();
				// The creator's leaving cancels the game for everyone in it.
				if(bCreator)
				{
					sv.CancelGame(GlobalInst.sKey,iGameOID);
				}
				else
				{
					sv.RemovePlayer(GlobalInst.sKey,iGameOID,gPlayer);
				}
				iGameOID = 0;
				bCreator = false;
				SetButtons();
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			if(iGameOID != 0)
			{
				btnLeave_Click(sender,e);
			}
			BackToMain();
		}
	}
}
