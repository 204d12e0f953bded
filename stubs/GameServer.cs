// A plain stand-in for the game's SOAP server, which is not part of this project and cannot be
// had here. It keeps games, players and chat in memory and answers, over HttpListener, the
// SOAP 1.1 document/literal calls that MinoVia's Service1 makes.
// Start: mono MinoViaServer.exe [prefix], e.g. http://127.0.0.1:8093/
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace MinoVia.Stubs
{
	public class GameServer
	{
		const string NS = "http://tempuri.org/ValroRio/Service1";
		const string SOAP = "http://schemas.xmlsoap.org/soap/envelope/";
		HttpListener listener;
		Hashtable games = new Hashtable();
		int iLastGame = 0;
		ArrayList chat = new ArrayList();
		ArrayList onlineIds = new ArrayList();
		Hashtable onlineNames = new Hashtable();
		Random rnd = new Random();

		class Player
		{
			public string sId;
			public string sName;
			public bool bReady;
			public int[] arrScore = new int[6];
			public Hashtable words = new Hashtable();
		}

		class GameInfo
		{
			public int iId, iGrid, iRounds, iSeconds, iRound;
			public string sCreator;
			public bool bStarted, bCancelled;
			public DateTime dtEnd;
			public string sTopId;
			public ArrayList players = new ArrayList();
			public Hashtable grids = new Hashtable();
			public bool Running { get { return iRound > 0 && DateTime.Now < dtEnd; } }
			public Player Find(string sId)
			{
				foreach (Player p in players)
					if (p.sId == sId) return p;
				return null;
			}
		}

		public static void Main(string[] args)
		{
			string sPrefix = args.Length > 0 ? args[0] : "http://127.0.0.1:8093/";
			try
			{
				new GameServer().Start(sPrefix);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("Cannot listen on " + sPrefix + ": " + e.Message);
				Environment.Exit(1);
			}
			Console.WriteLine("Game server stand-in listening on " + sPrefix);
			Thread.Sleep(Timeout.Infinite);
		}

		public void Start(string sPrefix)
		{
			listener = new HttpListener();
			listener.Prefixes.Add(sPrefix);
			listener.Start();
			Thread trd = new Thread(new ThreadStart(Listen));
			trd.IsBackground = true;
			trd.Start();
		}

		public void Stop()
		{
			listener.Close();
		}

		void Listen()
		{
			while (true)
			{
				HttpListenerContext ctx;
				try { ctx = listener.GetContext(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(new WaitCallback(Handle), ctx);
			}
		}

		void Handle(object o)
		{
			HttpListenerContext ctx = (HttpListenerContext)o;
			StringWriter sw = new StringWriter();
			XmlTextWriter w = new XmlTextWriter(sw);
			w.WriteStartElement("soap", "Envelope", SOAP);
			w.WriteStartElement("soap", "Body", SOAP);
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.Load(ctx.Request.InputStream);
				XmlElement call = null;
				foreach (XmlNode n in doc.GetElementsByTagName("Body", SOAP)[0].ChildNodes)
					if (n is XmlElement) call = (XmlElement)n;
				ArrayList outs = new ArrayList();
				lock (this)
				{
					Dispatch(call.LocalName, call, outs);
				}
				w.WriteStartElement(call.LocalName + "Response", NS);
				foreach (object[] pair in outs)
				{
					w.WriteStartElement((string)pair[0], NS);
					if (pair[1] is string[])
						foreach (string s in (string[])pair[1]) w.WriteElementString("string", NS, s);
					else if (pair[1] is bool)
						w.WriteString((bool)pair[1] ? "true" : "false");
					else
						w.WriteString(Convert.ToString(pair[1]));
					w.WriteEndElement();
				}
				w.WriteEndElement();
			}
			catch (Exception e)
			{
				ctx.Response.StatusCode = 500;
				w.WriteStartElement("soap", "Fault", SOAP);
				w.WriteElementString("faultcode", "soap:Server");
				w.WriteElementString("faultstring", e.Message);
				w.WriteEndElement();
			}
			w.WriteEndElement();
			w.WriteEndElement();
			byte[] data = Encoding.UTF8.GetBytes(sw.ToString());
			ctx.Response.ContentType = "text/xml; charset=utf-8";
			ctx.Response.ContentLength64 = data.Length;
			ctx.Response.OutputStream.Write(data, 0, data.Length);
			ctx.Response.OutputStream.Close();
		}

		static string Arg(XmlElement call, string sName)
		{
			foreach (XmlNode n in call.ChildNodes)
				if (n.LocalName == sName) return n.InnerText;
			return "";
		}

		static int IntArg(XmlElement call, string sName)
		{
			return int.Parse(Arg(call, sName));
		}

		GameInfo Game(XmlElement call)
		{
			GameInfo g = (GameInfo)games[IntArg(call, "iGameOID")];
			if (g == null) throw new Exception("No such game.");
			return g;
		}

		static void Out(ArrayList outs, string sName, object value)
		{
			outs.Add(new object[] { sName, value });
		}

		void Dispatch(string sOp, XmlElement call, ArrayList outs)
		{
			GameInfo g;
			Player p;
			string sPlayer = Arg(call, "PlayerOID");
			switch (sOp)
			{
				case "TestConnection":
					Out(outs, "TestConnectionResult", true);
					Out(outs, "sRetString", "");
					break;
				case "CreateGame":
					g = new GameInfo();
					g.iId = ++iLastGame;
					g.iGrid = IntArg(call, "iGridSize");
					g.iRounds = IntArg(call, "iRounds");
					g.iSeconds = IntArg(call, "iSecondsPerRound");
					g.sCreator = Arg(call, "sCreator");
					games[g.iId] = g;
					AddPlayer(g, Arg(call, "gCreator"), g.sCreator);
					Out(outs, "CreateGameResult", g.iId);
					break;
				case "GetGames":
					ArrayList open = new ArrayList();
					for (int id = 1; id <= iLastGame; id++)
					{
						g = (GameInfo)games[id];
						if (!g.bStarted && !g.bCancelled) open.Add(g);
					}
					string[][] cols = new string[6][];
					for (int c = 0; c < 6; c++) cols[c] = new string[open.Count];
					for (int k = 0; k < open.Count; k++)
					{
						g = (GameInfo)open[k];
						cols[0][k] = g.iId.ToString();
						cols[1][k] = g.iGrid.ToString();
						cols[2][k] = g.iRounds.ToString();
						cols[3][k] = g.iSeconds.ToString();
						cols[4][k] = g.players.Count.ToString();
						cols[5][k] = g.sCreator;
					}
					Out(outs, "iCount", open.Count);
					Out(outs, "arrOID", cols[0]);
					Out(outs, "arrGridSize", cols[1]);
					Out(outs, "arrRounds", cols[2]);
					Out(outs, "arrSeconds", cols[3]);
					Out(outs, "arrPlayers", cols[4]);
					Out(outs, "arrCreatorName", cols[5]);
					break;
				case "AddPlayer":
					AddPlayer(Game(call), Arg(call, "gPlayer"), Arg(call, "sPlayer"));
					break;
				case "RemovePlayer":
					g = Game(call);
					p = g.Find(Arg(call, "gPlayer"));
					if (p != null) g.players.Remove(p);
					break;
				case "GetPlayerCount":
					g = (GameInfo)games[IntArg(call, "iGameOID")];
					if (g == null) g = new GameInfo();
					Out(outs, "GetPlayerCountResult", g.players.Count);
					Out(outs, "iActive", g.bCancelled || g.iId == 0 ? -1 : (g.bStarted ? 1 : 0));
					Out(outs, "iGridSize", g.iGrid);
					Out(outs, "iRounds", g.iRounds);
					Out(outs, "iSecondsPerRound", g.iSeconds);
					break;
				case "LaunchGame":
					Game(call).bStarted = true;
					break;
				case "CancelGame":
					Game(call).bCancelled = true;
					break;
				case "GetChat":
					if (!onlineIds.Contains(sPlayer)) onlineIds.Add(sPlayer);
					onlineNames[sPlayer] = Arg(call, "sName");
					if (Arg(call, "sChat").Length > 0) chat.Add(Arg(call, "sName") + ": " + Arg(call, "sChat"));
					int iFrom = Math.Min(Math.Max(IntArg(call, "iChat"), 0), chat.Count);
					string[] names = new string[onlineIds.Count];
					for (int k = 0; k < names.Length; k++) names[k] = (string)onlineNames[onlineIds[k]];
					Out(outs, "GetChatResult", String.Join(",", names));
					Out(outs, "iChat", chat.Count);
					Out(outs, "arrS", chat.GetRange(iFrom, chat.Count - iFrom).ToArray(typeof(string)));
					break;
				case "RemoveOnline":
					onlineIds.Remove(sPlayer);
					onlineNames.Remove(sPlayer);
					break;
				case "SetReady":
					g = Game(call);
					int iNotReady = 0;
					if (!g.Running)
					{
						p = g.Find(sPlayer);
						if (p != null) p.bReady = true;
						foreach (Player q in g.players)
							if (!q.bReady) iNotReady++;
					}
					Out(outs, "iReady", iNotReady);
					break;
				case "GameGo":
					g = Game(call);
					if (!g.Running)
					{
						g.iRound++;
						g.dtEnd = DateTime.Now.AddSeconds(g.iSeconds);
						g.sTopId = null;
						foreach (Player q in g.players) q.bReady = false;
					}
					break;
				case "GetGrid":
					g = Game(call);
					int iRound = IntArg(call, "iRound");
					if (g.grids[iRound] == null) g.grids[iRound] = Deal(IntArg(call, "iSze"));
					Out(outs, "arrLetters", g.grids[iRound]);
					break;
				case "GetGameStatus":
					g = Game(call);
					p = g.Find(sPlayer);
					int r = Math.Min(g.iRound, 5);
					if (p != null && r > 0) p.arrScore[r] = IntArg(call, "iScore");
					// The lead changes hands only when another player scores more.
					Player top = g.Find(g.sTopId);
					foreach (Player q in g.players)
						if (top == null || q.arrScore[r] > top.arrScore[r]) top = q;
					g.sTopId = top == null ? null : top.sId;
					Out(outs, "iRoundsPerGame", g.iRounds);
					Out(outs, "iRound", g.iRound);
					Out(outs, "iSecondsLeft", g.Running ? (int)Math.Ceiling((g.dtEnd - DateTime.Now).TotalSeconds) : 0);
					Out(outs, "iTopScore", top == null ? 0 : top.arrScore[r]);
					Out(outs, "iTopName", top == null ? "" : top.sName);
					Out(outs, "sTopOID", top == null ? "" : top.sId);
					break;
				case "GameStop":
					g = Game(call);
					if (g.Running) g.dtEnd = DateTime.Now;
					break;
				case "PostWords":
					g = Game(call);
					p = g.Find(sPlayer);
					if (p != null) p.words[g.iRound] = Arg(call, "sWords");
					break;
				case "GetWords":
					g = Game(call);
					ArrayList posted = new ArrayList();
					int iPosted = 0;
					foreach (Player q in g.players)
					{
						if (q.words[g.iRound] == null) continue;
						iPosted++;
						if ((string)q.words[g.iRound] != "") posted.Add(q.words[g.iRound]);
					}
					bool bAll = Arg(call, "bBypass") == "true" || iPosted == g.players.Count;
					Out(outs, "GetWordsResult", bAll);
					Out(outs, "sWords", bAll ? String.Join(",", (string[])posted.ToArray(typeof(string))) : "");
					break;
				case "GetResults":
					g = Game(call);
					int n = g.players.Count;
					string[][] res = new string[8][];
					for (int c = 0; c < 8; c++) res[c] = new string[n];
					for (int k = 0; k < n; k++)
					{
						p = (Player)g.players[k];
						int iTotal = 0;
						res[0][k] = p.sName;
						for (int c = 1; c <= 5; c++)
						{
							res[c][k] = p.arrScore[c].ToString();
							iTotal += p.arrScore[c];
						}
						res[6][k] = iTotal.ToString();
						res[7][k] = p.sId;
					}
					Out(outs, "iCount", n);
					Out(outs, "arrPlayerNames", res[0]);
					Out(outs, "arrPlayerScoresRound1", res[1]);
					Out(outs, "arrPlayerScoresRound2", res[2]);
					Out(outs, "arrPlayerScoresRound3", res[3]);
					Out(outs, "arrPlayerScoresRound4", res[4]);
					Out(outs, "arrPlayerScoresRound5", res[5]);
					Out(outs, "arrPlayerScores", res[6]);
					Out(outs, "arrPlayerOID", res[7]);
					break;
				default:
					throw new Exception("Unknown operation " + sOp);
			}
		}

		static void AddPlayer(GameInfo g, string sId, string sName)
		{
			if (g.Find(sId) != null) return;
			Player p = new Player();
			p.sId = sId;
			p.sName = sName;
			g.players.Add(p);
		}

		string[] Deal(int iSze)
		{
			string sConsonants = "BCDFGHJKLMNPQRSTVWXYZ";
			string sVowels = "AEIOU";
			string[] arr = new string[iSze * iSze];
			for (int k = 0; k < arr.Length; k++)
			{
				if (rnd.Next(100) < 35)
					arr[k] = sVowels[rnd.Next(sVowels.Length)].ToString();
				else
					arr[k] = sConsonants[rnd.Next(sConsonants.Length)].ToString();
				if (arr[k] == "Q") arr[k] = "QU";
			}
			return arr;
		}
	}
}
