/*
 * Runs one word-grid game in a window: a square of letter tiles is built on load, the player
 * clicks a chain of tiles to spell a word, and each chain of 3 to 8 letters is looked up in a word
 * file for its length and scored. In single-player mode a one-second timer counts each round down,
 * and the start and stop images begin and end rounds. In multiplayer mode a background thread
 * polls Service1, first for ready players and then for time, round and leader. It hands every
 * result to the UI thread through the four delegates created in Game_Load, and when the round ends
 * the form swaps word lists with the server. The caller must set the public fields (grid size,
 * position, mode, game and player ids) before the form loads, because Game_Load reads them. After
 * a round, picking a word in either list traces it on the grid with a backtracking search.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;


using MinoVia.localhost;

namespace MinoVia
{
	public class Game : System.Windows.Forms.Form
	{
		[DllImport("winmm.dll", SetLastError=true)]
		static extern bool PlaySound(string pszSound, IntPtr hMod, SoundFlags sf);

		/// <summary>
		/// Flag values combine with bitwise OR; some share bits, for example SND_RESOURCE contains
		/// the 0x0004 bit of SND_MEMORY, so a mask test for SND_MEMORY also matches it.
		/// </summary>
		[FlagsAttribute]
		public enum SoundFlags : int
		{
			SND_SYNC = 0x0000,  /* play synchronously (default) */
			SND_ASYNC = 0x0001,  /* play asynchronously */
			SND_NODEFAULT = 0x0002,  /* silence (!default) if sound not found */
			SND_MEMORY = 0x0004,  /* pszSound points to a memory file */
			SND_LOOP = 0x0008,  /* loop the sound until next sndPlaySound */
			SND_NOSTOP = 0x0010,  /* don't stop any currently playing sound */
			SND_NOWAIT = 0x00002000, /* don't wait if the driver is busy */
			SND_ALIAS = 0x00010000, /* name is a registry alias */
			SND_ALIAS_ID = 0x00110000, /* alias is a predefined ID */
			SND_FILENAME = 0x00020000, /* name is file name */
			SND_RESOURCE = 0x00040004  /* name is resource name or atom */
		}
		/// <summary>
		/// Side length of the square grid; Game_Load sizes arrButtons to iGrid by iGrid and picks
		/// the tile pitch for sizes 4 to 8.
		/// </summary>
		public int iGrid;
		/// <summary>
		/// Seconds left in the round: the single-player timer decrements it, and in multiplayer
		/// each server poll overwrites it.
		/// </summary>
		public int iseconds;
		/// <summary>
		/// Per-round score, reset at each round start; iscoretot keeps adding across rounds and is
		/// reset only by Stop after the last round.
		/// </summary>
		public int iscore;
		public int iscoretot;
		public int iSecondsPerRound;
		public int iRounds;
		public int iRound;
		/// <summary>
		/// The first index is the column (x position), the second the row (y position).
		/// </summary>
		public System.Windows.Forms.Button[,] arrButtons;
		/// <summary>
		/// Top-left corner passed to SetDesktopBounds in Game_Load, together with lMainWidth and
		/// lMainHeight.
		/// </summary>
		public int lX;
		public int lY;
		public int lMainX;
		public int lMainY;
		public int lMainHeight;
		public int lMainWidth;
		/// <summary>
		/// Chooses between the local timer flow and the server-polled flow in Game_Load, Randomize
		/// and Game_Closed.
		/// </summary>
		public bool bMultiPlayer;
		/// <summary>
		/// Game_Closed sets this so ThreadTask leaves its loops; ImReady clears it before starting
		/// a new thread.
		/// </summary>
		public bool bStopThread;
		/// <summary>
		/// True while a round accepts tile clicks; picStart_Click sets it in single-player mode,
		/// ThreadTask after GameGo in multiplayer.
		/// </summary>
		public bool bRunning;
		/// <summary>
		/// Together with gPlayer, identifies this game and player in every Service1 call.
		/// </summary>
		public int iGameOID;
		public string sPlayerName;
		Thread trd;
		public System.Guid gPlayer;
		/// <summary>
		/// These wrap the SetGameStatus, SetReadyStatus, SetFinishedStatus and Randomize methods so
		/// the background thread can run them on the UI thread with Invoke.
		/// </summary>
		public DelegateGameStatus m_DelegateGameStatus;
		public DelegateReadyStatus m_DelegateReadyStatus;
		public DelegateFinishedStatus m_DelegateFinishedStatus;
		public DelegateRandomize m_DelegateRandomize;
		/// <summary>
		/// One dictionary per word length; Game_Load opens each from WordN.dat beside the
		/// executable, and CloseFiles closes them.
		/// </summary>
		private DBTextClass word3;
		private DBTextClass word4;
		private DBTextClass word5;
		private DBTextClass word6;
		private DBTextClass word7;
		private DBTextClass word8;
		private System.Windows.Forms.Button btnExit;
		/// <summary>
		/// Buttons of the current chain in click order; it stays null until a round starts, which
		/// makes btnLetter_Click ignore earlier clicks.
		/// </summary>
		public System.Collections.ArrayList wordList;
		private System.Windows.Forms.Label lblWord;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Timer timer1;
		private System.Windows.Forms.Label lblTime;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblScore;
		private System.Windows.Forms.Label lblRound;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblTopName;
		private System.Windows.Forms.Label lblTopScore;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox picStart;
		private System.Windows.Forms.PictureBox picStop;
		private System.Windows.Forms.PictureBox picReady;
		private System.Windows.Forms.Label lblWaiting;
		private System.Windows.Forms.PictureBox picWaiting;
		private System.Windows.Forms.PictureBox picRunning;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ListBox lstMissed;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Button btnSummary;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.PictureBox picWinning;
		private System.Windows.Forms.PictureBox picLosing;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Builds only the designer controls; the grid and word files wait for Load so the fields
		/// the caller sets afterwards take effect.
		/// </summary>
		public Game()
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(Game));
			this.btnExit = new System.Windows.Forms.Button();
			this.lblWord = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lblScore = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.lblTime = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblRound = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lblTopName = new System.Windows.Forms.Label();
			this.lblTopScore = new System.Windows.Forms.Label();
			this.lblName = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.picReady = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.picStart = new System.Windows.Forms.PictureBox();
			this.picStop = new System.Windows.Forms.PictureBox();
			this.lblWaiting = new System.Windows.Forms.Label();
			this.picWaiting = new System.Windows.Forms.PictureBox();
			this.picRunning = new System.Windows.Forms.PictureBox();
			this.label7 = new System.Windows.Forms.Label();
			this.lstMissed = new System.Windows.Forms.ListBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.btnSummary = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
			this.picWinning = new System.Windows.Forms.PictureBox();
			this.picLosing = new System.Windows.Forms.PictureBox();
			this.SuspendLayout();
			// 
			// btnExit
			// 
			this.btnExit.Image = ((System.Drawing.Image)(resources.GetObject("btnExit.Image")));
			this.btnExit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnExit.Location = new System.Drawing.Point(526, 462);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(114, 54);
			this.btnExit.TabIndex = 0;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// lblWord
			// 
			this.lblWord.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(255)), ((System.Byte)(128)));
			this.lblWord.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblWord.Location = new System.Drawing.Point(122, 322);
			this.lblWord.Name = "lblWord";
			this.lblWord.Size = new System.Drawing.Size(178, 23);
			this.lblWord.TabIndex = 5;
			// 
			// listBox1
			// 
			this.listBox1.ItemHeight = 16;
			this.listBox1.Location = new System.Drawing.Point(342, 32);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(142, 292);
			this.listBox1.TabIndex = 6;
			this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Location = new System.Drawing.Point(344, 350);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(116, 16);
			this.label1.TabIndex = 7;
			this.label1.Text = "Score:";
			// 
			// lblScore
			// 
			this.lblScore.BackColor = System.Drawing.Color.Transparent;
			this.lblScore.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblScore.ForeColor = System.Drawing.Color.White;
			this.lblScore.Location = new System.Drawing.Point(344, 370);
			this.lblScore.Name = "lblScore";
			this.lblScore.Size = new System.Drawing.Size(116, 38);
			this.lblScore.TabIndex = 8;
			// 
			// timer1
			// 
			this.timer1.Interval = 1000;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// lblTime
			// 
			this.lblTime.BackColor = System.Drawing.Color.Transparent;
			this.lblTime.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTime.ForeColor = System.Drawing.Color.White;
			this.lblTime.Location = new System.Drawing.Point(218, 370);
			this.lblTime.Name = "lblTime";
			this.lblTime.Size = new System.Drawing.Size(116, 38);
			this.lblTime.TabIndex = 9;
			this.lblTime.Text = "0:00";
			// 
			// label3
			// 
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.ForeColor = System.Drawing.Color.White;
			this.label3.Location = new System.Drawing.Point(152, 382);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 23);
			this.label3.TabIndex = 10;
			this.label3.Text = "Time Left:";
			// 
			// lblRound
			// 
			this.lblRound.BackColor = System.Drawing.Color.Transparent;
			this.lblRound.Font = new System.Drawing.Font("Tahoma", 19.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblRound.ForeColor = System.Drawing.Color.White;
			this.lblRound.Location = new System.Drawing.Point(218, 408);
			this.lblRound.Name = "lblRound";
			this.lblRound.Size = new System.Drawing.Size(120, 38);
			this.lblRound.TabIndex = 11;
			this.lblRound.Text = "0";
			// 
			// label4
			// 
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Location = new System.Drawing.Point(152, 420);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(48, 23);
			this.label4.TabIndex = 12;
			this.label4.Text = "Round:";
			// 
			// lblTopName
			// 
			this.lblTopName.BackColor = System.Drawing.Color.Transparent;
			this.lblTopName.ForeColor = System.Drawing.Color.White;
			this.lblTopName.Location = new System.Drawing.Point(530, 382);
			this.lblTopName.Name = "lblTopName";
			this.lblTopName.TabIndex = 14;
			// 
			// lblTopScore
			// 
			this.lblTopScore.BackColor = System.Drawing.Color.Transparent;
			this.lblTopScore.ForeColor = System.Drawing.Color.White;
			this.lblTopScore.Location = new System.Drawing.Point(568, 350);
			this.lblTopScore.Name = "lblTopScore";
			this.lblTopScore.Size = new System.Drawing.Size(70, 23);
			this.lblTopScore.TabIndex = 15;
			// 
			// lblName
			// 
			this.lblName.BackColor = System.Drawing.Color.Transparent;
			this.lblName.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblName.ForeColor = System.Drawing.Color.White;
			this.lblName.Location = new System.Drawing.Point(406, 426);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(232, 22);
			this.lblName.TabIndex = 17;
			this.lblName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Location = new System.Drawing.Point(466, 350);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(98, 23);
			this.label2.TabIndex = 18;
			this.label2.Text = "Winning Score:";
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Location = new System.Drawing.Point(466, 382);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 23);
			this.label5.TabIndex = 19;
			this.label5.Text = "Winning:";
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Font = new System.Drawing.Font("Tahoma", 10.2F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Location = new System.Drawing.Point(140, 472);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(210, 38);
			this.label6.TabIndex = 20;
			this.label6.Text = "ValleNix for Windows v3";
			this.label6.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// picReady
			// 
			this.picReady.BackColor = System.Drawing.Color.Transparent;
			this.picReady.Image = ((System.Drawing.Image)(resources.GetObject("picReady.Image")));
			this.picReady.Location = new System.Drawing.Point(4, 388);
			this.picReady.Name = "picReady";
			this.picReady.Size = new System.Drawing.Size(126, 126);
			this.picReady.TabIndex = 21;
			this.picReady.TabStop = false;
			this.picReady.Click += new System.EventHandler(this.picReady_Click);
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Location = new System.Drawing.Point(64, 308);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(50, 46);
			this.pictureBox2.TabIndex = 22;
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Click += new System.EventHandler(this.pictureBox2_Click);
			// 
			// pictureBox3
			// 
			this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Location = new System.Drawing.Point(10, 308);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(50, 46);
			this.pictureBox3.TabIndex = 23;
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Click += new System.EventHandler(this.pictureBox3_Click);
			// 
			// picStart
			// 
			this.picStart.BackColor = System.Drawing.Color.Transparent;
			this.picStart.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picStart.BackgroundImage")));
			this.picStart.Location = new System.Drawing.Point(4, 388);
			this.picStart.Name = "picStart";
			this.picStart.Size = new System.Drawing.Size(126, 126);
			this.picStart.TabIndex = 24;
			this.picStart.TabStop = false;
			this.picStart.Click += new System.EventHandler(this.picStart_Click);
			// 
			// picStop
			// 
			this.picStop.BackColor = System.Drawing.Color.Transparent;
			this.picStop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picStop.BackgroundImage")));
			this.picStop.Location = new System.Drawing.Point(4, 388);
			this.picStop.Name = "picStop";
			this.picStop.Size = new System.Drawing.Size(126, 126);
			this.picStop.TabIndex = 25;
			this.picStop.TabStop = false;
			this.picStop.Visible = false;
			this.picStop.Click += new System.EventHandler(this.picStop_Click);
			// 
			// lblWaiting
			// 
			this.lblWaiting.BackColor = System.Drawing.Color.Transparent;
			this.lblWaiting.ForeColor = System.Drawing.Color.White;
			this.lblWaiting.Location = new System.Drawing.Point(152, 448);
			this.lblWaiting.Name = "lblWaiting";
			this.lblWaiting.Size = new System.Drawing.Size(170, 20);
			this.lblWaiting.TabIndex = 26;
			// 
			// picWaiting
			// 
			this.picWaiting.BackColor = System.Drawing.Color.Transparent;
			this.picWaiting.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picWaiting.BackgroundImage")));
			this.picWaiting.Location = new System.Drawing.Point(4, 388);
			this.picWaiting.Name = "picWaiting";
			this.picWaiting.Size = new System.Drawing.Size(126, 126);
			this.picWaiting.TabIndex = 27;
			this.picWaiting.TabStop = false;
			this.picWaiting.Visible = false;
			// 
			// picRunning
			// 
			this.picRunning.BackColor = System.Drawing.Color.Transparent;
			this.picRunning.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("picRunning.BackgroundImage")));
			this.picRunning.Location = new System.Drawing.Point(4, 388);
			this.picRunning.Name = "picRunning";
			this.picRunning.Size = new System.Drawing.Size(126, 126);
			this.picRunning.TabIndex = 28;
			this.picRunning.TabStop = false;
			this.picRunning.Visible = false;
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Location = new System.Drawing.Point(342, 6);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 16);
			this.label7.TabIndex = 29;
			this.label7.Text = "Your Words:";
			// 
			// lstMissed
			// 
			this.lstMissed.ItemHeight = 16;
			this.lstMissed.Location = new System.Drawing.Point(492, 32);
			this.lstMissed.Name = "lstMissed";
			this.lstMissed.Size = new System.Drawing.Size(142, 292);
			this.lstMissed.TabIndex = 30;
			this.lstMissed.SelectedIndexChanged += new System.EventHandler(this.lstMissed_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Location = new System.Drawing.Point(494, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(124, 30);
			this.label8.TabIndex = 31;
			this.label8.Text = "Missed Words (Multi-Player Only)";
			// 
			// label9
			// 
			this.label9.BackColor = System.Drawing.Color.Transparent;
			this.label9.ForeColor = System.Drawing.Color.White;
			this.label9.Location = new System.Drawing.Point(342, 328);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(206, 20);
			this.label9.TabIndex = 32;
			this.label9.Text = "Click word in list to high-light";
			// 
			// btnSummary
			// 
			this.btnSummary.Image = ((System.Drawing.Image)(resources.GetObject("btnSummary.Image")));
			this.btnSummary.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnSummary.Location = new System.Drawing.Point(360, 462);
			this.btnSummary.Name = "btnSummary";
			this.btnSummary.Size = new System.Drawing.Size(156, 54);
			this.btnSummary.TabIndex = 33;
			this.btnSummary.Text = "Game Summary";
			this.btnSummary.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnSummary.Click += new System.EventHandler(this.btnSummary_Click);
			// 
			// label10
			// 
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.ForeColor = System.Drawing.Color.White;
			this.label10.Location = new System.Drawing.Point(6, 368);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(156, 16);
			this.label10.TabIndex = 34;
			this.label10.Text = "Click Light When Ready";
			// 
			// picWinning
			// 
			this.picWinning.BackColor = System.Drawing.Color.Transparent;
			this.picWinning.Image = ((System.Drawing.Image)(resources.GetObject("picWinning.Image")));
			this.picWinning.Location = new System.Drawing.Point(612, 326);
			this.picWinning.Name = "picWinning";
			this.picWinning.Size = new System.Drawing.Size(24, 30);
			this.picWinning.TabIndex = 35;
			this.picWinning.TabStop = false;
			this.picWinning.Visible = false;
			// 
			// picLosing
			// 
			this.picLosing.BackColor = System.Drawing.Color.Transparent;
			this.picLosing.Image = ((System.Drawing.Image)(resources.GetObject("picLosing.Image")));
			this.picLosing.Location = new System.Drawing.Point(610, 326);
			this.picLosing.Name = "picLosing";
			this.picLosing.Size = new System.Drawing.Size(24, 30);
			this.picLosing.TabIndex = 36;
			this.picLosing.TabStop = false;
			this.picLosing.Visible = false;
			// 
			// Game
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = new System.Drawing.Size(644, 520);
			this.ControlBox = false;
			this.Controls.Add(this.picLosing);
			this.Controls.Add(this.picWinning);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.btnSummary);
			this.Controls.Add(this.label9);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.lstMissed);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.lblWaiting);
			this.Controls.Add(this.picRunning);
			this.Controls.Add(this.picWaiting);
			this.Controls.Add(this.picStart);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.picReady);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.lblName);
			this.Controls.Add(this.lblTopScore);
			this.Controls.Add(this.lblTopName);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblRound);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.lblTime);
			this.Controls.Add(this.lblScore);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.listBox1);
			this.Controls.Add(this.lblWord);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.picStop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Game";
			this.Text = "ValleNix for Windows";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.Game_Closing);
			this.Load += new System.EventHandler(this.Game_Load);
			this.Closed += new System.EventHandler(this.Game_Closed);
			this.Activated += new System.EventHandler(this.Game_Activated);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Empty handler.
		/// </summary>
		private void Game_Activated(object sender, System.EventArgs e)
		{
		}
		/// <summary>
		/// Runs on the UI thread on each status poll from ThreadTask. Every value arrives as a
		/// string; sStatus "1" means this player just lost the lead and "2" that it just gained it,
		/// and any other value leaves the lead indicators as they were.
		/// </summary>
		public void SetGameStatus(
			string sTopName,
			string sTopScore,
			string sSecondsLeft,
			string sRound,
			string sRounds,
			string sStatus)
		{
			if(sStatus == "1")
			{
				PlayLostWin();
				picLosing.Visible = true;
				picWinning.Visible = false;
				lblTopName.ForeColor = Color.Red;
			}
			else if(sStatus == "2")
			{
				PlayGainedWin();
				picLosing.Visible = false;
				picWinning.Visible = true;
				lblTopName.ForeColor = Color.LightGreen;
			}
			lblTopName.Text = sTopName;
			lblTopScore.Text = sTopScore;
			lblRound.Text = sRound + "/" + sRounds;
			// The seconds value comes from an int's ToString in ThreadTask, so it parses.
			iseconds = int.Parse(sSecondsLeft);
			ShowTime();
			picReady.Visible = false;
			picWaiting.Visible = false;
			picRunning.Visible = true;
		}
		/// <summary>
		/// Runs on the UI thread after a multiplayer round, so the form stays blocked while it
		/// posts words and waits for the other players' lists.
		/// </summary>
		public void SetFinishedStatus()
		{
			string sWords = "";
			PlayEndRound();
			Service1 sv = new Service1();
	
			// Joins the found words with commas, e.g. CAT and DOG give "CAT,DOG"; an empty list
			// gives "".
			for(int k=0;k<listBox1.Items.Count;k++)
			{
				if(k==0)
				{
					sWords = listBox1.Items[0].ToString();
				}
				else
				{
					sWords = sWords + "," + listBox1.Items[k].ToString();
				}
			}
			sv.PostWords(GlobalInst.sKey,iGameOID,gPlayer,sWords);
			int ik=0;
			bool bResult = false;
			// Up to 25 tries 500 ms apart, about 12.5 seconds; GetWords overwrites sWords through
			// ref with the server's word list.
			do
			{
				bResult=sv.GetWords(GlobalInst.sKey,iGameOID,gPlayer,false,ref sWords);
				System.Threading.Thread.Sleep(500);
				ik++;
			}while(ik<25 && bResult==false);
			if(bResult==false)
			{
				// After the tries run out, one more call with the last flag set to true fills
				// sWords.
				sv.GetWords(GlobalInst.sKey,iGameOID,gPlayer,true,ref sWords);
			}
			char[] c = {','};
			string[] sArr = sWords.Split(c);
			lstMissed.Items.Clear();
			for(int k=0;k<sArr.Length;k++)
			{
				// Shows only words this player did not find, each once; a round with no words
				// gives one empty entry, which is not a word.
				if(sArr[k].Length>0 && listBox1.FindStringExact(sArr[k])==-1 && lstMissed.FindStringExact(sArr[k])==-1)
				{
					lstMissed.Items.Add(sArr[k]);
				}
			}					
			picWaiting.Visible = false;
			picRunning.Visible = false;
			// After the last round the summary opens modally; otherwise the ready light returns
			// for the next round.
			if(iRound==iRounds)
			{
				PlayEndGame();
				GameSummary fmSummary = new GameSummary();
				fmSummary.lMainHeight=this.Height;
				fmSummary.lMainWidth=this.Width;
				fmSummary.lMainX=this.DesktopLocation.X;
				fmSummary.lMainY=this.DesktopLocation.Y;
				fmSummary.lX=this.DesktopLocation.X;
				fmSummary.lY=this.DesktopLocation.Y;
				fmSummary.iGameOID=iGameOID;
				fmSummary.gPlayer=gPlayer;
				fmSummary.iRounds=iRounds;
				fmSummary.iRound=iRound;
				fmSummary.ShowDialog();
			}
			else
			{
				picReady.Visible = true;
			}
		}
		/// <summary>
		/// sEnabled must be exactly "true" to show the ready light; any other value hides it and
		/// leaves the waiting and running images unchanged.
		/// </summary>
		public void SetReadyStatus(
			string sEnabled,
			string sReady)
		{
			if(sEnabled=="true")
			{
				picReady.Visible = true;
				picWaiting.Visible = false;
				picRunning.Visible = false;
			}
			else
			{
				picReady.Visible = false;
			}
			lblWaiting.Text = sReady;
		}
		/// <summary>
		/// Everything runs inside one try, so an exception partway shows its message and the steps
		/// after it do not run.
		/// </summary>
		private void Game_Load(object sender, System.EventArgs e)
		{
			try
			{
				this.Icon = GlobalInst.resources.Icons["FishRed"];
				m_DelegateGameStatus = new DelegateGameStatus(this.SetGameStatus);
				m_DelegateReadyStatus = new DelegateReadyStatus(this.SetReadyStatus);
				m_DelegateFinishedStatus = new DelegateFinishedStatus(this.SetFinishedStatus);
				m_DelegateRandomize = new DelegateRandomize(this.Randomize);
				lblName.Text = sPlayerName;
				this.SetDesktopBounds(lX,lY,lMainWidth,lMainHeight);
				int i,j;
				// h is the tile pitch in pixels, 40 for sizes outside 4 to 8; e.g. iGrid 5 gives h
				// 58, tiles 53 px square at 10, 68, 126 and so on, and the last tile ends at 10 +
				// 4*58 + 53 = 295.
				int h = 40;
				arrButtons = new System.Windows.Forms.Button[iGrid,iGrid];
				if(iGrid==4)
				{
					h = 73;
				}
				else if(iGrid==5)
				{
					h = 58;
				}
				else if(iGrid==6)
				{
					h = 48;
				}
				else if(iGrid==7)
				{
					h = 41;
				}
				else if(iGrid==8)
				{
					h = 37;
				}
				System.Drawing.Font fButton = new System.Drawing.Font("Tahoma", 12F);
				for(i=0;i<iGrid;i++)
				{
					for(j=0;j<iGrid;j++)
					{
						arrButtons[i,j] = new System.Windows.Forms.Button();
						arrButtons[i,j].Location = new System.Drawing.Point(10 + i * h,10 + j * h);
						arrButtons[i,j].Name = "btn" + i.ToString() + j.ToString();
						arrButtons[i,j].Font = fButton;
						arrButtons[i,j].TabIndex = 0;
						arrButtons[i,j].Text = "";
						arrButtons[i,j].Width=h-5;
						arrButtons[i,j].Height=h-5;
						// The Tag holds the tile's grid position and a toggle marking it as part
						// of the chain; every later change to toggle writes the value back into
						// Tag.
						sButton s = new sButton();
						s.x = i;
						s.y = j;
						arrButtons[i,j].Tag = s;
						arrButtons[i,j].Click +=new System.EventHandler(this.btnLetter_Click);
						this.Controls.Add(arrButtons[i,j]);
					}
				}
 				string sPath = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.ExecutablePath)+"\\";
				word3 = new DBTextClass(sPath + "Word3.dat",3);
				word4 = new DBTextClass(sPath + "Word4.dat",4);
				word5 = new DBTextClass(sPath + "Word5.dat",5);
				word6 = new DBTextClass(sPath + "Word6.dat",6);
				word7 = new DBTextClass(sPath + "Word7.dat",7);
				word8 = new DBTextClass(sPath + "Word8.dat",8);
				lblRound.Text = iRound.ToString();
				// Multiplayer rounds start from the ready light and single-player rounds from the
				// start image.
				if(bMultiPlayer==true)
				{
					btnSummary.Visible=true;
					picReady.Visible = true;
					picStart.Visible = false;
					picStop.Visible = false;
				}
				else
				{
					btnSummary.Visible=false;
					picReady.Visible = false;
					picStart.Visible = true;
				}
			}
			catch(Exception err)
			{	
				MessageBox.Show(err.Message);
			}
		}
		/// <summary>
		/// Concatenates the tile texts in chain order, so a two-letter tile adds two letters and
		/// the word length counts letters, not tiles.
		/// </summary>
		private void SetWord()
		{
			int i;
			string sWord="";
			for(i=0;i<wordList.Count;i++)
			{
				sWord+=((System.Windows.Forms.Button)wordList[i]).Text;
			}
			lblWord.Text = sWord;
		}
		/// <summary>
		/// Fills every tile and resets its toggle and colour. Single-player draws letters locally;
		/// multiplayer loads the grid for this round from the server.
		/// </summary>
		private void Randomize()
		{
			int[] consonants = {66,67,68,70,71,72,74,75,76,77,78,80,81,82,83,84,86,87,88,89,90};
			int[] vowels = {65, 69, 73, 79, 85};

			int iVowel;
			int iLetter;
			int i,j, r;
			sButton s;
			System.Random rnd; 
			if(bMultiPlayer==false)
			{
				rnd = new Random();
				for(i=0;i<iGrid;i++)
				{
					for(j=0;j<iGrid;j++)
					{
						arrButtons[i,j].Font = GlobalInst.fLarge;
						s = (sButton)arrButtons[i,j].Tag;
						// rnd.Next(100) yields 0 to 99, so percVowel 30 makes values 0 to 29
						// vowels, 30% of tiles.
						if(rnd.Next(100) < GlobalInst.settings.percVowel)
						{
							iVowel = vowels[rnd.Next(vowels.Length)];
							arrButtons[i,j].Text = Convert.ToChar(iVowel).ToString();
						}
						else
						{
							iLetter = consonants[rnd.Next(consonants.Length)];
							// This one consonant code gets a "U" appended and the small font,
							// making a two-letter tile.
							if(iLetter == 81)
							{
								arrButtons[i,j].Text = Convert.ToChar(iLetter).ToString() + "U";
								arrButtons[i,j].Font = GlobalInst.fSmall;
							}
							else
							{
								arrButtons[i,j].Text = Convert.ToChar(iLetter).ToString();
							}
						}
						s.toggle = false;
						arrButtons[i,j].Tag = s;
						arrButtons[i,j].BackColor = GlobalInst.colGray;
					}
				}
			}
			else
			{
				Service1 sv = new Service1();
				string[] str = new string[1];
				// GetGrid fills str with iGrid*iGrid strings; tile (i,j) takes entry i*iGrid+j,
				// e.g. with iGrid 4 tile (1,2) takes entry 6.
				sv.GetGrid(GlobalInst.sKey,iGameOID,iRound,iGrid,ref str);
				for(i=0;i<iGrid;i++)
				{
					for(j=0;j<iGrid;j++)
					{
						s = (sButton)arrButtons[i,j].Tag;
						r = i * iGrid + j;
						arrButtons[i,j].Text = str[r];
						if(arrButtons[i,j].Text=="QU")
						{
							arrButtons[i,j].Font = GlobalInst.fSmall;
						}
						else
						{
							arrButtons[i,j].Font = GlobalInst.fLarge;
						}
						s.toggle = false;
						arrButtons[i,j].Tag = s;
						arrButtons[i,j].BackColor = GlobalInst.colGray;
					}
				}
			}
		}
		/// <summary>
		/// Called from Game_Closed in both modes.
		/// </summary>
		private void CloseFiles()
		{
			word3.CloseFile();
			word4.CloseFile();
			word5.CloseFile();
			word6.CloseFile();
			word7.CloseFile();
			word8.CloseFile();
		}
		/// <summary>
		/// Opens a new main menu before closing; Game_Closed then stops any polling thread and
		/// closes the word files.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Util.PlayButtonClick();
			if(MessageBox.Show("Press 'OK' to cancel current game and exit to main menu.",
				"Quit?",MessageBoxButtons.OKCancel,MessageBoxIcon.Question)==DialogResult.OK)
			{
				frmMain frm = new frmMain();
				frm.Show();
				this.Close();
			}
		}
		/// <summary>
		/// Adds the clicked tile to the chain when CheckOK allows, then checks the new word.
		/// </summary>
		private void btnLetter_Click(object sender, System.EventArgs e)
		{
			try
			{
				if(wordList == null || bRunning==false)
				{
					return;				
				}
				PlayLetterClick();
				System.Windows.Forms.Button btn;
				btn = (Button)sender;
				if(CheckOK(btn)==true)
				{
					// The previous tail turns the selected colour and the new tile the tail
					// colour, so only the last tile shows the tail colour; Back restores it.
					if(wordList.Count>0)
					{
						System.Windows.Forms.Button btn2 = (Button)wordList[wordList.Count-1];
						btn2.BackColor=GlobalInst.colSelected;
					}
					btn.BackColor = GlobalInst.colTail;
					sButton s = (sButton)btn.Tag;
					s.toggle = true;
					btn.Tag = s;
					wordList.Add(btn);
					SetWord();
					// A word already in the found list is not looked up again, so it cannot score
					// twice; an unmatched chain stays so the player can extend it.
					if(listBox1.FindStringExact(lblWord.Text)<0)
					{
						CheckWord();
					}
				}
				else if(wordList.Count>0)
				{
					System.Windows.Forms.Button btn2 = (Button)wordList[wordList.Count-1];
					btn2.Focus();
				}
			}
			catch(Exception err)
			{
				Util.HandleError(err);
			}
		}
		/// <summary>
		/// The word length picks the dictionary and its points; lengths under 3 or over 8 return
		/// without a lookup. FindRecord gives a negative result when the word is absent.
		/// </summary>
		private void CheckWord()
		{
			int iRecord=-1;
			int iPoints=0;
			switch(lblWord.Text.Length)	
			{
				case 3:
					iRecord=word3.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score3;
					break;
				case 4:
					iRecord=word4.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score4;
					break;
				case 5:
					iRecord=word5.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score5;
					break;
				case 6:
					iRecord=word6.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score6;
					break;
				case 7:
					iRecord=word7.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score7;
					break;
				case 8:
					iRecord=word8.FindRecord(lblWord.Text.ToUpper());
					iPoints=GlobalInst.settings.score8;
					break;
				default:
					return;
			}
			// This check comes after the lookup and before scoring, so the message appears only for
			// a found 4–8 letter word, which then does not score.
			if(iRecord>=0 && !GlobalInst.settings.bRegistered && lblWord.Text.Length>3)
			{
				MessageBox.Show("Non-registered users cannot score on more than 3 letters.\nPlease register at www.wordgame-vendor.example, thankyou.",
					"Please Register", MessageBoxButtons.OK);
				return;
			}
			// A found word adds to both scores, goes into the list, and clears the chain for the
			// next word.
			if(iRecord>=0)
			{
				iscore+=iPoints;
				iscoretot+=iPoints;
				lblScore.Text=iscore.ToString();
				PlayWordClick();
				listBox1.Items.Add(lblWord.Text);
				ClearAll();
			}
		}
		/// <summary>
		/// Plays a sound by name and skips it when the lookup returns null.
		/// </summary>
		private void PlayGameSound(string str)
		{
			Sound sd = GlobalInst.resources.Sounds[str];
			if(sd!=null)
				sd.Play();
		}

		private void PlayButtonClick()
		{
			PlayGameSound("smooth_button_click27");
		}
		private void PlayEndRound()
		{
 			PlayGameSound("alert1");
		}
		private void PlayLostWin()
		{
			PlayGameSound("magicmallet_dflat");
		}
		private void PlayGainedWin()
		{
			PlayGameSound("magicmallet_b");
		}
		private void PlayStartRound()
		{
			PlayGameSound("generic_ui_14");
		}
		private void PlayEndGame()
		{
			PlayGameSound("pbs01");
		}
		private void PlayLetterClick()
		{
			PlayGameSound("organic_nav_12");
		}
		private void PlayWordClick()
		{
			PlayGameSound("generic_ui_06");
		}
		/// <summary>
		/// Refuses a tile already in the chain and accepts any first tile. With CheckPosition set,
		/// the next tile must touch the tail in one of 8 directions: tail (2,2) accepts (3,1) since
		/// both differences are 1, and refuses (4,2) since dx is 2. Without it, any unused tile is
		/// accepted.
		/// </summary>
		private bool CheckOK(System.Windows.Forms.Button b)
		{	
			int i,j;
			sButton s = (sButton)b.Tag;
			if(s.toggle==true)
			{
				return false;
			}
			if(wordList.Count==0)
			{
				return true;
			}
			System.Windows.Forms.Button btn = (Button)wordList[wordList.Count-1];
			sButton s1 = (sButton)btn.Tag;
			i = s.x;
			j = s.y;
			if(GlobalInst.settings.CheckPosition)
			{
				if(Math.Abs(s1.x - i)<=1 && Math.Abs(s1.y - j)<=1)
				{
					return true;
				}
				return false;
			}
			else
			{	
				return true;
			}
		}
		/// <summary>
		/// Returns every chain tile to gray with toggle off, then empties the chain and the word
		/// label; before the first round wordList is null and nothing happens.
		/// </summary>
		private void ClearAll()
		{
			if(wordList==null)
			{
				return;
			}
			for(int i=0;i<wordList.Count;i++)
			{
				System.Windows.Forms.Button b = (Button)wordList[i];
				b.BackColor=GlobalInst.colGray;
				sButton s = (sButton)b.Tag;
				s.toggle=false;
				b.Tag=s;
			}
			wordList.Clear();
			lblWord.Text="";
		}
		private void btnClear_Click(object sender, System.EventArgs e)
		{
			ClearAll();
		}
		/// <summary>
		/// Drops the last tile of the chain; a one-tile chain is cleared entirely. The new last
		/// tile takes the tail colour again.
		/// </summary>
		private void Back()
		{
			if(wordList==null || wordList.Count==0)
			{
				return;
			}
			if(wordList.Count==1)
			{
				ClearAll();
				return;
			}
			System.Windows.Forms.Button btn1;
			sButton s;
			btn1 = (Button)wordList[wordList.Count-1];
			s = (sButton)btn1.Tag;
			s.toggle=false;
			btn1.BackColor=GlobalInst.colGray;
			btn1.Tag=s;
			wordList.RemoveAt(wordList.Count-1);
			btn1 = (Button)wordList[wordList.Count-1];
			btn1.BackColor=GlobalInst.colTail;
			SetWord();
		}
		private void btnBack_Click(object sender, System.EventArgs e)
		{
			Back();
		}

		private void btnStop_Click(object sender, System.EventArgs e)
		{
			this.timer1.Stop();
			this.picStart.Enabled = true;
			this.picStop.Enabled = false;
		}
		/// <summary>
		/// Formats seconds as mm:ss, e.g. 125 gives 2 and 5, shown as "02:05".
		/// </summary>
		private void ShowTime()
		{
			string sTime;
			int iMin;
			int iSec;
			iMin = iseconds / 60;
			iSec = iseconds % 60;
			sTime = String.Format("{0:00}",iMin) + ":" + String.Format("{0:00}",iSec);
			lblTime.Text = sTime;
		}

		/// <summary>
		/// Background thread for one multiplayer round: a ready phase, a status-polling phase, then
		/// the handoff to SetFinishedStatus. UI work goes through Invoke, which waits until the UI
		/// thread has run it.
		/// </summary>
		private void ThreadTask()
		{
			try
			{
				Service1 sv = new Service1();
				int iPlayers=1;
				int i;
				// Up to 30 SetReady calls one second apart while the server still reports players
				// outstanding; after 30 tries the round starts anyway.
				for(iPlayers = 1, i = 0; iPlayers > 0 && i < 30 && bStopThread==false; i++)
				{
					sv.SetReady(GlobalInst.sKey,iGameOID,gPlayer,ref iPlayers);
					this.Invoke(this.m_DelegateReadyStatus,new object[] {"false","Waiting for " + iPlayers.ToString() + " Player(s)"});
					System.Threading.Thread.Sleep(1000);
				}
				PlayStartRound();
				// The grid must be filled on the UI thread; because Invoke waits, the tiles are
				// set before GameGo is sent and clicks are allowed.
				this.Invoke(this.m_DelegateRandomize,null);
				sv.GameGo(GlobalInst.sKey,iGameOID);
				bRunning = true;
				int iTime = 1;
				int iTopScore = 0;
				string sTopName = "";
				string sOldLastID = "";
				string sNewLastID = "";
				int iStatus = 0;
				// Every 500 ms sends the current score and receives rounds, round, time left, top
				// score, top name and the leader id; the loop ends when the server's time reaches
				// 0 or the form closes.
				while(iTime > 0 && bStopThread==false)
				{
					sv.GetGameStatus(GlobalInst.sKey,iGameOID,gPlayer,iscore,ref iRounds,ref iRound,ref iTime,ref iTopScore,ref sTopName,ref sNewLastID); 
					// Compares the leader id with the last poll: the lead leaving this player
					// gives 1, the lead reaching it gives 2, any other change 0. For example, A to
					// this player gives 2, this player to B gives 1, A to B gives 0.
					if(sOldLastID != sNewLastID)
					{
						if(sOldLastID==gPlayer.ToString())
						{
							iStatus = 1;
						}
						else if(sNewLastID==gPlayer.ToString())
						{
							iStatus = 2;
						}
					}
					this.Invoke(this.m_DelegateGameStatus,new object[] {sTopName,iTopScore.ToString(),iTime.ToString(),iRound.ToString(),iRounds.ToString(),iStatus.ToString()});
					System.Threading.Thread.Sleep(500);
					sOldLastID = sNewLastID;
					// Reset after each push, so a lead change is signalled on one poll only.
					iStatus=0;
				}
				sv.GameStop(GlobalInst.sKey,iGameOID);
				bRunning = false;
				this.Invoke(this.m_DelegateFinishedStatus,null);
			}
			catch(Exception err)
			{
				// A failed server call ends the round: unless the form is closing, the ready light
				// comes back and the error is shown, so the player can try again.
				bRunning = false;
				if(bStopThread==false)
				{
					this.Invoke(this.m_DelegateReadyStatus,new object[] {"true",""});
					this.Invoke(new DelegateError(Util.HandleError),new object[] {err});
				}
			}
		}


		/// <summary>
		/// Ends a single-player round: tile clicks stop counting and the start image returns.
		/// </summary>
		private void Stop()
		{
			bRunning = false;
			timer1.Stop();
			picStop.Visible = false;
			picStart.Visible = true;
			// After the last round, the game's score is reported, and iRound and the scores are
			// reset so the next Start begins a new game at round 1.
			if(iRound==iRounds)
			{
				PlayEndGame();
				MessageBox.Show("Game Over. Your score was " + iscoretot.ToString() + ".", 
					"Game Over",MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
				iRound=0;
				iscore=0;
				iscoretot=0;
			}
		}

		/// <summary>
		/// Fires every 1000 ms while a single-player round runs; the round ends when the count
		/// reaches 0.
		/// </summary>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			iseconds--;
			ShowTime();
			if (iseconds==0)
			{
				PlayEndRound();
				Stop();
			}
		}

		private void Game_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		/// <summary>
		/// In multiplayer mode, stops the polling thread and removes the player from the game; a
		/// server error is reported and does not stop the word files from closing.
		/// </summary>
		private void Game_Closed(object sender, System.EventArgs e)
		{
			if(bMultiPlayer==true)
			{
				bStopThread = true;
				try
				{
					Service1 sv = new Service1();
					sv.RemovePlayer(GlobalInst.sKey,iGameOID,gPlayer);
				}
				catch(Exception err)
				{
					Util.HandleError(err);
				}
			}
			CloseFiles();
		}
		/// <summary>
		/// Starts a multiplayer round: the score, chain and lists are reset, then the polling
		/// thread is launched. It is a background thread, so it does not keep the process alive.
		/// </summary>
		private void ImReady()
		{
			ClearAll();
			iscore = 0;
			lblScore.Text = iscore.ToString();
			wordList = new ArrayList();
			picReady.Visible = false;
			picWaiting.Visible = true;
			picRunning.Visible = false;
			listBox1.Items.Clear();
			lstMissed.Items.Clear();
			bStopThread=false;
			trd = new Thread(new ThreadStart(this.ThreadTask));
			trd.IsBackground=true;
			trd.Start();
		}

		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Back image: removes the last tile of the chain.
		/// </summary>
		private void pictureBox2_Click(object sender, System.EventArgs e)
		{
			PlayButtonClick();
			Back();
		}

		/// <summary>
		/// Clear image: empties the whole chain.
		/// </summary>
		private void pictureBox3_Click(object sender, System.EventArgs e)
		{
			PlayButtonClick();
			ClearAll();
		}

		/// <summary>
		/// Single-player round start: ClearAll runs before the new chain list so the last round's
		/// tiles turn gray, and the countdown restarts from iSecondsPerRound.
		/// </summary>
		private void picStart_Click(object sender, System.EventArgs e)
		{
			PlayButtonClick();
			iRound += 1;
			lblRound.Text = iRound.ToString() + " / " + iRounds.ToString();
			ClearAll();
			this.Randomize();
			wordList=new ArrayList();
			picStart.Visible = false;
			picStop.Visible = true;
			this.iseconds = iSecondsPerRound;
			iscore = 0;
			lblScore.Text = iscore.ToString();
			ShowTime();
			listBox1.Items.Clear();	
			lstMissed.Items.Clear();	
			this.timer1.Start();
			PlayStartRound();
			this.bRunning = true;
		}

		private void picStop_Click(object sender, System.EventArgs e)
		{
			PlayButtonClick();
			Stop();
		}

		private void picReady_Click(object sender, System.EventArgs e)
		{
			PlayButtonClick();
			ImReady();
		}

		/// <summary>
		/// Continues the search from neighbour (a,b) with (i,j) as the tile it came from. On
		/// success it colours (i,j) after the deeper tiles, so tiles light up as the recursion
		/// unwinds, with a 200 ms pause each. On failure it pops the neighbour that FindWord
		/// pushed.
		/// </summary>
		private bool ColorIt(ArrayList arrI, ArrayList arrJ, string sWord,
			int iIndex, int i,int j,int a,int b)
		{
			bool bFound=false;
			bFound = FindWord(arrI,arrJ,sWord,iIndex,a,b,i,j);
			if(bFound==true)
			{
				arrButtons[i,j].BackColor=GlobalInst.colMissed;
				arrButtons[i,j].Refresh();
				PlayLetterClick();
				System.Threading.Thread.Sleep(200);
			}
			else
			{
				if(arrI.Count>0)
				{
					arrI.RemoveAt(arrI.Count-1);
					arrJ.RemoveAt(arrJ.Count-1);
				}
			}
			return bFound;
		}
		/// <summary>
		/// True only when the tile is not already in the path being searched, so no tile is used
		/// twice in one match.
		/// </summary>
		private bool TestOrigin(ArrayList arrI,ArrayList arrJ, int i, int iOrig, int j, int jOrig)
		{
			for(int k=0;k<arrI.Count;k++)
			{
				if(i==(int)arrI[k] && j==(Int32)arrJ[k])
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Pushes (i,j), then checks that the tile's first character matches the letter at iIndex;
		/// at the word's end it colours the tile. Otherwise it tries the 8 neighbours in a fixed
		/// order (left, right, up, down, then diagonals) and stops at the first that completes the
		/// word.
		/// </summary>
		private bool FindWord(ArrayList arrI, ArrayList arrJ, string sWord,
			int iIndex, int i,int j,int iOrig, int jOrig)
		{
			bool bFound=false;
			arrI.Add(i);
			arrJ.Add(j);
			string cLet;
			cLet = sWord.Substring(iIndex,1);
			if(cLet!=arrButtons[i,j].Text.Substring(0,1))
			{
				return false;
			}
			if(sWord.Length==iIndex+1)
			{
				arrButtons[i,j].BackColor=GlobalInst.colMissed;
				arrButtons[i,j].Refresh();
				PlayLetterClick();
				System.Threading.Thread.Sleep(200);
				return true;
			}
			if(i>0 && TestOrigin(arrI,arrJ,i-1,iOrig,j,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i-1,j);
			}
			if(!bFound && i<iGrid-1 && TestOrigin(arrI,arrJ,i+1,iOrig,j,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i+1,j);
			}
			if(!bFound && j>0 && TestOrigin(arrI,arrJ,i,iOrig,j-1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i,j-1);
			}
			if(!bFound && j<iGrid-1 && TestOrigin(arrI,arrJ,i,iOrig,j+1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i,j+1);
			}
			if(!bFound && i>0 && j>0 && TestOrigin(arrI,arrJ,i-1,iOrig,j-1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i-1,j-1);
			}
			if(!bFound && i<iGrid-1 && j<iGrid-1 && TestOrigin(arrI,arrJ,i+1,iOrig,j+1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i+1,j+1);
			}
			if(!bFound && i>0 && j<iGrid-1 && TestOrigin(arrI,arrJ,i-1,iOrig,j+1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i-1,j+1);
			}
			if(!bFound && i<iGrid-1 && j>0 && TestOrigin(arrI,arrJ,i+1,iOrig,j-1,jOrig))
			{
				bFound=ColorIt(arrI,arrJ,sWord,iIndex+1,i,j,i+1,j-1);
			}
			return bFound;
		}
		/// <summary>
		/// Reverses recursively, e.g. "CAT" gives "TAC"; the input must hold at least one
		/// character.
		/// </summary>
		public static string Reverse(string strValue)
		{
			if (strValue.Length == 1)
			{
				return strValue;
			}
			return Reverse(strValue.Substring(1)) + strValue.Substring(0,1);
		}

		/// <summary>
		/// Grays every tile, then tries each start tile until one match is found and shown. "QUIT"
		/// becomes "QIT" and then "TIQ", so the two-letter tile matches on its first character.
		/// Because the word is reversed, the first letter is found deepest and lights first.
		/// </summary>
		private void DoFind(string sWord)
		{
			int i,j;
			string sTemp = sWord.Replace("QU","Q");
			string sw = Reverse(sTemp);
			ArrayList arrI = new ArrayList();
			ArrayList arrJ = new ArrayList();
			bool bFound=false;
			for(i=0;i<iGrid;i++)
			{
				for(j=0;j<iGrid;j++)
				{
					arrButtons[i,j].BackColor=GlobalInst.colGray;
					arrButtons[i,j].Refresh();
				}		
			}
			for(i=0;i<iGrid;i++)
			{
				for(j=0;j<iGrid;j++)
				{
					if(bFound==false)
					{
						arrI.Clear();
						arrJ.Clear();
						bFound = FindWord(arrI,arrJ,sw,0,i,j,-1,-1);
					}
				}
			}
		}
		/// <summary>
		/// Highlights a missed word on the grid; unlike the found-words list, it also works while a
		/// round runs.
		/// </summary>
		private void lstMissed_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lstMissed.SelectedItem==null)
			{
				return;
			}
			string sWord = lstMissed.SelectedItem.ToString();
			DoFind(sWord);
		}

		/// <summary>
		/// Opens the summary modally with the same game, player and round values SetFinishedStatus
		/// passes after the last round.
		/// </summary>
		private void btnSummary_Click(object sender, System.EventArgs e)
		{
			GameSummary fmSummary = new GameSummary();
			fmSummary.lMainHeight=this.Height;
			fmSummary.lMainWidth=this.Width;
			fmSummary.lMainX=this.DesktopLocation.X;
			fmSummary.lMainY=this.DesktopLocation.Y;
			fmSummary.lX=this.DesktopLocation.X;
			fmSummary.lY=this.DesktopLocation.Y;
			fmSummary.iGameOID=iGameOID;
			fmSummary.gPlayer=gPlayer;
			fmSummary.iRounds=iRounds;
			fmSummary.iRound=iRound;
			fmSummary.ShowDialog();

		}

		/// <summary>
		/// While a round runs, choosing a found word does nothing, so the chain colours are left
		/// untouched.
		/// </summary>
		private void listBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(bRunning==true)
			{
				return;
			}
			if(listBox1.SelectedItem==null)
			{
				return;
			}
			string sWord = listBox1.SelectedItem.ToString();
			DoFind(sWord);
		}
	}
}
