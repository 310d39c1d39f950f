using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// The connection to the game server. Each message is one JSON object a line,
/// {"method": "...", "data": {...}}, in both directions. A background thread reads the lines into
/// a queue and Update raises the events on the main thread. The host and port come from
/// Resources/Data/ServerConfig.txt (lines "host=..." and "port=...").
/// </summary>
public class CSSocketClient : MonoBehaviour
{
	public static event Action OnConnected;
	public static event Action<CSSocketErrorCode, string> OnError;
	public static event Action<string, object> OnReceiveData;

	private static CSSocketClient s_instance = null;

	private TcpClient m_client = null;
	private StreamWriter m_writer = null;
	private bool m_connected = false;

	/// <summary>
	/// Filled by the reader thread and by a failed send: { "connected", null }, { "data", line }, or
	/// an error code name and its message. Only the current connection may add to it.
	/// </summary>
	private Queue<string[]> m_queue = new Queue<string[]>();

	/// <summary>
	/// Made on demand on its own GameObject, and made again when that object is gone.
	/// </summary>
	public static CSSocketClient Instance
	{
		get
		{
			if (s_instance == null)
			{
				GameObject go = new GameObject("CSSocketClient");
				DontDestroyOnLoad(go);
				s_instance = go.AddComponent<CSSocketClient>();
			}
			return s_instance;
		}
	}

	/// <summary>
	/// Set when OnConnected is raised and cleared when OnError is raised, both on the main thread.
	/// </summary>
	public bool isConnected
	{
		get { return m_connected; }
	}

	/// <summary>
	/// Drops any current connection and connects again; the result arrives as OnConnected or
	/// OnError in a later frame.
	/// </summary>
	public void ConnectTo()
	{
		Close();
		TextAsset config = Resources.Load("Data/ServerConfig") as TextAsset;
		string settings = config != null ? config.text : string.Empty;
		TcpClient client = new TcpClient();
		m_client = client;
		Thread thread = new Thread(delegate() { Run(client, settings); });
		thread.IsBackground = true;
		thread.Start();
	}

	public void SendData(string method, string json)
	{
		if (m_writer == null)
		{
			Debug.LogWarning("Not connected, " + method + " is not sent.");
			return;
		}
		try
		{
			m_writer.Write("{\"method\":\"" + method + "\",\"data\":" + json + "}\n");
		}
		catch (Exception e)
		{
			Post(m_client, CSSocketErrorCode.SOCKET_BROKEN.ToString(), e.Message);
		}
	}

	void Update()
	{
		while (true)
		{
			string[] item;
			lock (m_queue)
			{
				if (m_queue.Count == 0)
				{
					return;
				}
				item = m_queue.Dequeue();
			}

			if (item[0] == "data")
			{
				Hashtable message = MiniJSON.jsonDecode(item[1]) as Hashtable;
				if (message == null || !(message["method"] is string))
				{
					Debug.LogWarning("Bad message from server: " + item[1]);
					continue;
				}
				Hashtable data = message["data"] as Hashtable;
				if (OnReceiveData != null)
				{
					OnReceiveData((string)message["method"], data != null ? data : new Hashtable());
				}
			}
			else if (item[0] == "connected")
			{
				m_writer = new StreamWriter(m_client.GetStream(), new UTF8Encoding(false));
				m_writer.AutoFlush = true;
				m_connected = true;
				if (OnConnected != null)
				{
					OnConnected();
				}
			}
			else
			{
				Close();
				if (OnError != null)
				{
					OnError((CSSocketErrorCode)Enum.Parse(typeof(CSSocketErrorCode), item[0]), item[1]);
				}
			}
		}
	}

	void OnDestroy()
	{
		Close();
		if (s_instance == this)
		{
			s_instance = null;
		}
	}

	/// <summary>
	/// Runs on the reader thread: connects, then queues each line until the socket ends.
	/// </summary>
	private void Run(TcpClient client, string settings)
	{
		bool connected = false;
		try
		{
			string host = null;
			int port = 0;
			foreach (string line in settings.Split('\n'))
			{
				string[] pair = line.Split('=');
				if (pair.Length == 2 && pair[0].Trim() == "host")
				{
					host = pair[1].Trim();
				}
				else if (pair.Length == 2 && pair[0].Trim() == "port")
				{
					port = int.Parse(pair[1].Trim());
				}
			}
			if (host == null)
			{
				throw new Exception("No server host in Data/ServerConfig.");
			}

			client.Connect(host, port);
			connected = true;
			Post(client, "connected", null);

			StreamReader reader = new StreamReader(client.GetStream(), Encoding.UTF8);
			string received;
			while ((received = reader.ReadLine()) != null)
			{
				Post(client, "data", received);
			}
			Post(client, CSSocketErrorCode.SOCKET_BROKEN.ToString(), "Connection closed by server.");
		}
		catch (Exception e)
		{
			CSSocketErrorCode code = connected ? CSSocketErrorCode.SOCKET_BROKEN : CSSocketErrorCode.CONNECT_FAILED;
			Post(client, code.ToString(), e.Message);
		}
	}

	private void Post(TcpClient client, string kind, string text)
	{
		lock (m_queue)
		{
			// A closed or replaced connection's thread reports nothing.
			if (client != null && client == m_client)
			{
				m_queue.Enqueue(new string[] { kind, text });
			}
		}
	}

	private void Close()
	{
		TcpClient client;
		lock (m_queue)
		{
			client = m_client;
			m_client = null;
			m_queue.Clear();
		}
		m_writer = null;
		m_connected = false;
		if (client != null)
		{
			client.Close();
		}
	}
}
