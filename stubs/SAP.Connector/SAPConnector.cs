// Stub: a small replacement of the SAP .NET Connector 2.0, with only the members that the proxy and
// Program use. SAPInvoke sends the call as text lines to MSHOST on TCP port 3600 (see stubs/SapSystem).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Reflection;

namespace SAP.Connector
{
	public enum RFCTYPE { RFCTYPE_CHAR, RFCTYPE_NUM, RFCTYPE_BCD, RFCTYPE_STRUCTURE }

	public enum RFCINOUT { IN, OUT }

	[AttributeUsage(AttributeTargets.Method)]
	public class RfcMethodAttribute : Attribute
	{
		public string AbapName;
	}

	[AttributeUsage(AttributeTargets.Parameter)]
	public class RfcParameterAttribute : Attribute
	{
		public string AbapName;
		public RFCTYPE RfcType;
		public bool Optional;
		public RFCINOUT Direction;
		public int Length, Length2, Decimals;
	}

	public class RfcException : Exception
	{
		public string ErrorCode;

		public RfcException(string message, string errorCode) : base(message)
		{
			ErrorCode = errorCode;
		}
	}

	public class SAPClient : Component
	{
		public string ConnectionString;

		public SAPClient()
		{
		}

		public SAPClient(string connectionString)
		{
			ConnectionString = connectionString;
		}

		public SAPClient(IContainer container)
		{
			container.Add(this);
		}

		/// <summary>
		/// Calls the RFC function of the named method with the IN parameters in their order and
		/// returns the OUT parameters in their order.
		/// </summary>
		protected object[] SAPInvoke(string method, object[] inputs)
		{
			MethodInfo info = GetType().GetMethod(method);
			Dictionary<string, string> logon = new Dictionary<string, string>();
			foreach (string pair in ConnectionString.Split(' '))
				logon[pair.Split('=')[0]] = pair.Substring(pair.IndexOf('=') + 1);
			Dictionary<string, string> reply = new Dictionary<string, string>();
			try
			{
				using (TcpClient client = new TcpClient(logon["MSHOST"], 3600))
				{
					StreamWriter writer = new StreamWriter(client.GetStream());
					writer.WriteLine(ConnectionString);
					writer.WriteLine(info.GetCustomAttribute<RfcMethodAttribute>().AbapName);
					int i = 0;
					foreach (ParameterInfo p in info.GetParameters())
					{
						RfcParameterAttribute rfc = p.GetCustomAttribute<RfcParameterAttribute>();
						if (rfc.Direction == RFCINOUT.IN)
							writer.WriteLine(rfc.AbapName + "=" + Convert.ToString(inputs[i++], CultureInfo.InvariantCulture));
					}
					writer.WriteLine();
					writer.Flush();
					StreamReader reader = new StreamReader(client.GetStream());
					for (string line; (line = reader.ReadLine()) != null; )
						reply[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
				}
			}
			catch (Exception ex) when (ex is SocketException || ex is IOException)
			{
				throw new RfcException(ex.Message, "COMMUNICATION_FAILURE");
			}
			if (reply.ContainsKey("ERROR"))
				throw new RfcException(reply["MESSAGE"], reply["ERROR"]);
			List<object> results = new List<object>();
			foreach (ParameterInfo p in info.GetParameters())
			{
				RfcParameterAttribute rfc = p.GetCustomAttribute<RfcParameterAttribute>();
				if (rfc.Direction != RFCINOUT.OUT)
					continue;
				Type type = p.ParameterType.GetElementType();
				if (rfc.RfcType != RFCTYPE.RFCTYPE_STRUCTURE)
				{
					results.Add(Convert.ChangeType(reply[rfc.AbapName], type, CultureInfo.InvariantCulture));
					continue;
				}
				object structure = Activator.CreateInstance(type);
				foreach (FieldInfo field in type.GetFields())
				{
					string value;
					if (reply.TryGetValue(rfc.AbapName + "-" + field.Name.ToUpperInvariant(), out value))
						field.SetValue(structure, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
				}
				results.Add(structure);
			}
			return results.ToArray();
		}
	}
}
