// Stand-in: a plain stand-in of the SAP system, for the SAP.Connector stub. It holds the balances of
// the personnel numbers it was started with in memory and answers /GHTKUE/MANF_MAGUTHABEN, one call
// per connection on 127.0.0.1:3600.
// Start: mono SapSystem.exe CLIENT USER PASSWD PERNR=BALANCE...
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace SapSystem
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			Dictionary<string, decimal> balances = new Dictionary<string, decimal>();
			for (int i = 3; i < args.Length; i++)
				balances[args[i].Split('=')[0]] = decimal.Parse(args[i].Split('=')[1], CultureInfo.InvariantCulture);
			TcpListener listener = new TcpListener(IPAddress.Loopback, 3600);
			listener.Start();
			Console.WriteLine("SapSystem listening on 127.0.0.1:3600");
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					StreamReader reader = new StreamReader(client.GetStream());
					Dictionary<string, string> logon = Pairs(reader.ReadLine().Split(' '));
					string function = reader.ReadLine();
					List<string> lines = new List<string>();
					for (string line; !string.IsNullOrEmpty(line = reader.ReadLine()); )
						lines.Add(line);
					Dictionary<string, string> p = Pairs(lines);
					StreamWriter writer = new StreamWriter(client.GetStream());
					if (logon["CLIENT"] != args[0] || logon["USER"] != args[1] || logon["PASSWD"] != args[2])
						writer.Write("ERROR=LOGON_FAILURE\nMESSAGE=Name or password is incorrect\n");
					else if (function != "/GHTKUE/MANF_MAGUTHABEN")
						writer.Write("ERROR=FUNCTION_NOT_FOUND\nMESSAGE=Function " + function + " not found\n");
					else
					{
						string type = "S", message = "";
						decimal balance;
						if (!balances.TryGetValue(p["IP_PERNR"], out balance))
						{ type = "E"; message = "Personnel number " + p["IP_PERNR"] + " unknown"; }
						else if (p["IP_GETSUM"] != "X")
						{
							decimal booked = balance + decimal.Parse(p["IP_BETRAG"], CultureInfo.InvariantCulture);
							if (booked < 0 && p["IP_NEGATIVSUM"] != "X")
							{ type = "W"; message = "Balance would fall below zero, nothing booked"; }
							else
								balances[p["IP_PERNR"]] = balance = booked;
						}
						writer.Write("E_BETRAG=" + balance.ToString(CultureInfo.InvariantCulture) + "\nE_RETURN-TYPE=" + type + "\nE_RETURN-MESSAGE=" + message + "\n");
					}
					writer.Flush();
				}
			}
		}

		static Dictionary<string, string> Pairs(IEnumerable<string> lines)
		{
			Dictionary<string, string> pairs = new Dictionary<string, string>();
			foreach (string line in lines)
				pairs[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
			return pairs;
		}
	}
}
