// Stand-in for the game's server: TCP on the settings file's host and port, one JSON object a line ({"method": ..., "data": {...}} both ways), each user's record in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading;
using Obj = System.Collections.Generic.Dictionary<string, object>;

namespace GameServer
{
	/// <summary>One user's record, keyed by the uid that login sends.</summary>
	public class User
	{
		public int Id, SnsFlag, CCoin = 10, GCoin = 500, Tutorial, InviteFlag, InviteCount, LoginDays;
		public string Uid, Fid = "", Name = "", Role = "10000", InviteCode, UsedCode;
		public DateTime LastLogin = DateTime.MinValue;
		public char[] SceneFlag = "1000000000000000".ToCharArray(), Album = new string('0', 30).ToCharArray();
		public int[] Scores = new int[16];
		/// <summary>Item id (category * 1000000 + slot + 1) to count; -1 = owned.</summary>
		public Dictionary<int, int> Items = new Dictionary<int, int> { { 1000001, -1 }, { 2000001, -1 } };
		/// <summary>Mission flags by task type 1 daily, 2 tutorial, 3 challenge; char (m_id - 1).</summary>
		public StringBuilder[] Tasks = { new StringBuilder(), new StringBuilder(), new StringBuilder() };
		public List<Obj> Gifts = new List<Obj>();
	}

	public class Server : IDisposable
	{
		static readonly JsonSerializerOptions s_json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
		readonly object m_lock = new object();
		readonly TcpListener m_listener;
		readonly Thread m_accept;
		readonly Dictionary<string, User> m_users = new Dictionary<string, User>();
		readonly List<KeyValuePair<string, string>> m_received = new List<KeyValuePair<string, string>>();
		readonly List<TcpClient> m_clients = new List<TcpClient>();
		readonly List<string[]> m_giftRows = new List<string[]>();
		readonly List<int[]> m_loginRewards, m_inviteRewards;
		readonly string m_memoUrl;
		int m_nextGiftId = 1;

		public int Port { get; }

		/// <summary>Starts listening on the host of the settings file (found above the current or the program's folder unless given: a file, or a content root) and on its port unless port >= 0.</summary>
		public static Server Start(int port = -1, string settings = null)
		{
			string path = settings == null ? Path.Combine(Root() ?? ".", "Resources", "Data", "ServerConfig.txt")
				: File.Exists(settings) ? settings
				: File.Exists(Path.Combine(settings, "Data", "ServerConfig.txt")) ? Path.Combine(settings, "Data", "ServerConfig.txt")
				: Path.Combine(settings, "Resources", "Data", "ServerConfig.txt");
			Dictionary<string, string> conf = File.ReadAllLines(path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2)
				.ToDictionary(p => p[0].Trim(), p => p[1].Trim());
			return new Server(conf["host"], port >= 0 ? port : int.Parse(conf["port"]), Path.GetDirectoryName(path));
		}

		/// <summary>A table of the game's Data folder: its rows after the header, of tab-separated numbers.</summary>
		static List<int[]> Table(string path) => File.ReadAllLines(path).Skip(1).Select(l => l.Split('\t')).Where(f => f.Length >= 4)
			.Select(f => f.Select(int.Parse).ToArray()).ToList();

		/// <summary>The folder with Game.csproj, above the current folder or the program's.</summary>
		static string Root()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(start); d != null; d = d.Parent)
					if (File.Exists(Path.Combine(d.FullName, "Game.csproj"))) return d.FullName;
			return null;
		}

		Server(string host, int port, string data)
		{
			// The rewards that the game's panels show: a login day's (day, type, value, count), an invite tier's (count, type, value, count).
			m_loginRewards = Table(Path.Combine(data, "LoginReward.txt"));
			m_inviteRewards = Table(Path.Combine(data, "InviteReward.txt"));
			// gifts.txt: a new user's gifts, one a line: type, value, count, memo, age in days (tab-separated).
			string dir = Path.Combine(Root() ?? ".", "stubs", "GameServer");
			if (File.Exists(Path.Combine(dir, "gifts.txt")))
				m_giftRows = File.ReadAllLines(Path.Combine(dir, "gifts.txt")).Select(l => l.Split('\t')).Where(f => f.Length >= 5).ToList();
			m_memoUrl = "file://" + Path.GetFullPath(Path.Combine(dir, "memo.txt"));
			m_listener = new TcpListener(Dns.GetHostAddresses(host)[0], port);
			m_listener.Start();
			Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
			m_accept = new Thread(Accept) { IsBackground = true };
			m_accept.Start();
		}

		/// <summary>The methods received on connections logged in as uid ("" before login), in order.</summary>
		public List<string> Received(string uid)
		{
			lock (m_lock) return m_received.Where(r => r.Key == uid).Select(r => r.Value).ToList();
		}

		public User GetUser(string uid)
		{
			lock (m_lock) return m_users.TryGetValue(uid, out User u) ? u : null;
		}

		public void Stop()
		{
			m_listener.Stop();
			lock (m_lock)
			{
				foreach (TcpClient c in m_clients) c.Close();
				m_clients.Clear();
			}
			m_accept.Join();
		}

		public void Dispose() => Stop();

		void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient c = m_listener.AcceptTcpClient();
					lock (m_lock) m_clients.Add(c);
					new Thread(() => Serve(c)) { IsBackground = true }.Start();
				}
			}
			catch (SocketException) { }
			catch (ObjectDisposedException) { }
		}

		class Conn
		{
			public StreamWriter Writer;
			public User User;
			public void Send(string method, Obj data) =>
				Writer.Write(JsonSerializer.Serialize(new Obj { ["method"] = method, ["data"] = data }, s_json) + "\n");
		}

		void Serve(TcpClient client)
		{
			Conn c = new Conn { Writer = new StreamWriter(client.GetStream(), new UTF8Encoding(false)) { AutoFlush = true } };
			try
			{
				StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
				string line;
				while ((line = reader.ReadLine()) != null)
				{
					if (line.Trim().Length == 0) continue;
					lock (m_lock)
					{
						string method = "?";
						try
						{
							using JsonDocument doc = JsonDocument.Parse(line);
							method = doc.RootElement.GetProperty("method").GetString();
							Handle(c, method, doc.RootElement.TryGetProperty("data", out JsonElement d) ? d : default);
						}
						catch (Exception e) when (!(e is IOException))
						{
							Console.Error.WriteLine("GameServer: " + method + ": " + e.Message);
						}
						m_received.Add(new KeyValuePair<string, string>(c.User?.Uid ?? "", method));
					}
				}
			}
			catch (IOException) { }
			catch (ObjectDisposedException) { }
			finally
			{
				lock (m_lock) m_clients.Remove(client);
				client.Close();
			}
		}

		static int Int(JsonElement d, string k) => d.ValueKind == JsonValueKind.Object && d.TryGetProperty(k, out JsonElement v)
			? (v.ValueKind == JsonValueKind.String ? int.Parse(v.GetString()) : (int)v.GetDouble()) : 0;
		static string Str(JsonElement d, string k) => d.ValueKind == JsonValueKind.Object && d.TryGetProperty(k, out JsonElement v)
			? (v.ValueKind == JsonValueKind.String ? v.GetString() : v.ToString()) : "";
		static string Date(DateTime t) => t.ToString("yyyy-MM-dd HH:mm:ss");

		static Obj Player(User u) => new Obj { ["role"] = u.Role, ["ccoin"] = u.CCoin, ["gcoin"] = u.GCoin, ["ivcode"] = u.InviteCode,
			["ivflag"] = u.InviteFlag, ["ivcounts"] = u.InviteCount, ["tutorial"] = u.Tutorial };
		static Obj Item(User u, int id) => new Obj { ["id"] = id, ["userId"] = u.Id, ["itemid"] = id, ["count"] = u.Items[id] };

		void Handle(Conn c, string m, JsonElement d)
		{
			User u = c.User;
			if (m == "getSysData")
			{
				c.Send(m, new Obj { ["sysVO"] = new Obj { ["date"] = Date(DateTime.Now), ["ver"] = 1, ["newcou"] = 0 } });
				return;
			}
			if (m == "login")
			{
				string uid = Str(d, "uid");
				if (!m_users.TryGetValue(uid, out u))
				{
					u = m_users[uid] = new User { Id = m_users.Count + 1, Uid = uid };
					u.InviteCode = "IV" + u.Id.ToString("D4");
					foreach (string[] f in m_giftRows)
						u.Gifts.Add(Gift(u, int.Parse(f[0]), int.Parse(f[1]), int.Parse(f[2]), int.Parse(f[3]), int.Parse(f[4])));
				}
				u.Fid = Str(d, "fid");
				u.SnsFlag = Int(d, "snsflag");
				c.User = u;
				// The login streak: one more on the day after the last login, back to 1 after a gap.
				if (u.LastLogin.Date != DateTime.Today)
				{
					u.LoginDays = u.LastLogin.Date == DateTime.Today.AddDays(-1) ? u.LoginDays + 1 : 1;
					c.Send("Lreward", new Obj { ["Lreward"] = u.LoginDays });
					// The day's reward of LoginReward.txt, granted as a gift is; its days come round again each week.
					int[] r = m_loginRewards[(u.LoginDays - 1) % m_loginRewards.Count];
					Grant(c, u, new List<Obj> { Gift(u, r[1], r[2], r[3], 0) });
				}
				u.LastLogin = DateTime.Now;
				Obj data = Player(u);
				data["uid"] = u.Uid;
				data["snsflag"] = u.SnsFlag;
				data["name"] = u.Name;
				data["Lrflag"] = 1;
				c.Send(m, new Obj { ["userData"] = data });
				return;
			}
			if (u == null)
			{
				c.Send(m, new Obj { ["result"] = 1 });
				return;
			}
			Obj reply = new Obj { ["result"] = 0 };
			int n = Int(d, "number");
			switch (m)
			{
				case "getUserData":
					reply["userData"] = Player(u);
					break;
				case "updateUserData":
					u.CCoin = Int(d, "ccoin");
					u.GCoin = Int(d, "gcoin");
					u.Tutorial = Int(d, "tutorial");
					u.Role = Str(d, "role").PadRight(5, '0');
					break;
				case "getUserItem":
					reply["useritem"] = u.Items.Keys.Select(id => Item(u, id)).ToList();
					break;
				case "updateUserItem":
					// Each entry uses count of item slot itemid % 1000000 (category 3, the play items).
					foreach (JsonElement e in d.GetProperty("data").EnumerateArray())
					{
						int id = 3000000 + Int(e, "itemid") % 1000000;
						u.Items[id] = Math.Max(0, u.Items.GetValueOrDefault(id) - Int(e, "count"));
					}
					break;
				case "getScene":
					Obj scene = new Obj { ["id"] = u.Id, ["uid"] = u.Uid, ["flag"] = new string(u.SceneFlag) };
					for (int i = 0; i < 16; i++) scene["score" + (i + 1).ToString("00")] = u.Scores[i];
					reply["scenedata"] = scene;
					break;
				case "updateSceneFlag":
					// Type 1 bought (unlocked), 2 first clear.
					if (Int(d, "type") == 2) u.SceneFlag[n] = '2';
					else if (u.SceneFlag[n] == '0') u.SceneFlag[n] = '1';
					break;
				case "updateScore":
					u.Scores[n] = Math.Max(u.Scores[n], Int(d, "score"));
					break;
				case "getUserTask":
					reply["userTask"] = new Obj { ["id"] = u.Id, ["uid"] = u.Uid, ["dailytask"] = u.Tasks[0].ToString(),
						["newbietask"] = u.Tasks[1].ToString(), ["challengetask"] = u.Tasks[2].ToString(), ["weeklytaskflag"] = 0 };
					break;
				case "updateTask":
					SetTask(u, Int(d, "type"), Int(d, "taskId"), (char)('0' + Int(d, "changeflag")));
					break;
				case "getTaskReward":
					SetTask(u, Int(d, "type"), Int(d, "taskId"), '3');
					reply["taskId"] = Int(d, "taskId");
					break;
				case "getUserFriends":
					reply["userFriends"] = new Obj { ["id"] = u.Id, ["uid"] = u.Uid, ["friends"] = "" };
					break;
				case "getPassRank":
					int index = Int(d, "index");
					reply["index"] = index;
					reply["passRank"] = m_users.Values.Where(x => x != u && x.Scores[index] > 0).OrderByDescending(x => x.Scores[index])
						.Select(x => new Obj { ["userId"] = x.Fid != "" ? x.Fid : x.Uid, ["score"] = x.Scores[index] }).ToList();
					break;
				case "getAN":
					// The client appends the page number to url: announce.txt is the announcement page.
					reply = new Obj { ["cnt"] = 1, ["url"] = m_memoUrl.Replace("memo.txt", "announce.txt?page="), ["data"] = m_memoUrl };
					break;
				case "useInvateCode":
					string code = Str(d, "code");
					User owner = m_users.Values.FirstOrDefault(x => x.InviteCode == code);
					// 0 done, 1 no such code, 2 own code, 3 this code entered before, 4 a code already used.
					reply["result"] = u.InviteFlag == 1 ? (code == u.UsedCode ? 3 : 4) : owner == u ? 2 : owner == null ? 1 : 0;
					if (owner != null && owner != u && u.InviteFlag == 0)
					{
						u.InviteFlag = 1;
						u.UsedCode = code;
						owner.InviteCount++;
						// A tier that the count reaches goes to the inviter's gifts (memo 3, the invite reward).
						foreach (int[] r in m_inviteRewards.Where(t => t[0] == owner.InviteCount))
							owner.Gifts.Add(Gift(owner, r[1], r[2], r[3], 3));
						c.Send("updatePlayerData", new Obj { ["playerData"] = Player(u) });
					}
					break;
				case "iapVerify":
					// A purchase check: never valid here.
					reply = new Obj { ["iapvalid"] = 0, ["pid"] = Str(d, "pid") };
					break;
				case "updateRole":
					char[] role = u.Role.ToCharArray();
					role[Int(d, "index")] = '1';
					u.Role = new string(role);
					u.Items[Int(d, "itemId")] = -1;
					break;
				case "getAlbum":
					reply["userAlbum"] = new Obj { ["id"] = u.Id, ["uid"] = u.Uid, ["albumFlag"] = new string(u.Album) };
					break;
				case "updateAlbum":
					// Per bikini: bit 1 the silver (great) reward taken, bit 2 the gold (excellent) one.
					int suit = Int(d, "suitId"), type = Int(d, "changetype"), had = u.Album[suit % 1000000 - 1] - '0';
					reply["result"] = (had & type) != 0 ? 1 : 0;
					u.Album[suit % 1000000 - 1] = (char)('0' + (had | type));
					reply["suitId"] = suit;
					reply["changetype"] = type;
					break;
				case "getUserGiftList":
					reply = new Obj { ["list"] = u.Gifts };
					break;
				case "useGiftbyIndex":
					Obj gift = u.Gifts.FirstOrDefault(g => (int)g["id"] == Int(d, "index"));
					reply["result"] = gift == null ? 1 : 0;
					reply["index"] = Int(d, "index");
					if (gift != null) Grant(c, u, new List<Obj> { gift });
					break;
				case "useGifts":
					reply["result"] = u.Gifts.Count == 0 ? 1 : 0;
					Grant(c, u, u.Gifts.ToList());
					break;
				default:
					reply["result"] = 1;
					break;
			}
			c.Send(m, reply);
		}

		/// <summary>A gift for the user, given age days ago; memo is a code of memo.txt.</summary>
		Obj Gift(User u, int type, int value, int count, int memo, int age = 0) => new Obj { ["id"] = m_nextGiftId++, ["uid"] = u.Id,
			["type"] = type, ["value"] = value, ["count"] = count, ["rewardtime"] = Date(DateTime.Now.AddDays(-age)), ["memo"] = memo };

		static void SetTask(User u, int type, int taskId, char flag)
		{
			StringBuilder s = u.Tasks[type - 1];
			if (s.Length < taskId) s.Append('0', taskId - s.Length);
			s[taskId - 1] = flag;
		}

		/// <summary>Adds the gifts to the record, removes them, and pushes the new balances and items.</summary>
		static void Grant(Conn c, User u, List<Obj> gifts)
		{
			if (gifts.Count == 0) return;
			List<int> items = new List<int>();
			foreach (Obj g in gifts)
			{
				int type = (int)g["type"], count = (int)g["count"];
				// 1 wing, 2 magnet, 3 bubble (play items 3000001..3), 4 gold coins, 5 childhood coins, 6 bikini, 7 swim ring.
				if (type <= 3) items.Add(3000000 + type);
				else if (type >= 6) items.Add((int)g["value"]);
				if (type <= 3) u.Items[3000000 + type] = u.Items.GetValueOrDefault(3000000 + type) + count;
				else if (type == 4) u.GCoin += count;
				else if (type == 5) u.CCoin += count;
				else u.Items[(int)g["value"]] = -1;
				u.Gifts.Remove(g);
			}
			c.Send("updatePlayerData", new Obj { ["playerData"] = Player(u) });
			foreach (int id in items.Distinct()) c.Send("getItem", new Obj { ["item"] = Item(u, id) });
		}
	}
}
