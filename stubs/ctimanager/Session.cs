// Stand-in for the CTI Manager: one client connection. It answers each request with its response
// (or a FailureResponse), sends the events that follow, and sends a heartbeat at every interval
// once the provider is open.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using com.calranex.cti.protocol;

namespace ctimanager
{
	internal sealed class Session
	{
		// The error codes the stand-in answers with; the values are its own. A refused login ends
		// the client's open at once, without trying further servers.
		internal const int LOGIN_REFUSED = unchecked((int)0x8CCC0050);
		internal const int UNKNOWN_DEVICE = unchecked((int)0x8CCC0010);
		internal const int NOT_SUPPORTED = unchecked((int)0x8CCC0020);
		internal const int UNKNOWN_LINE = unchecked((int)0x8CCC0011);
		internal const int UNKNOWN_CALL = unchecked((int)0x8CCC0012);
		internal const int CALL_REFUSED = unchecked((int)0x8CCC0013);

		private const int CALL_MANAGER_ID = CtiManager.CALL_MANAGER_ID;

		private readonly CtiManager manager;
		private readonly java.net.Socket socket;
		private readonly MessageInputStream input;
		private readonly MessageOutputStream output;
		private string nonce;
		private string login;
		private CtiManager.User user;
		private readonly Dictionary<int, string> devices = new Dictionary<int, string>();
		private readonly Dictionary<int, LineInfo> lines = new Dictionary<int, LineInfo>();
		private bool closed;

		internal Session(CtiManager manager, java.net.Socket socket)
		{
			this.manager = manager;
			this.socket = socket;
			input = new MessageInputStream(socket.getInputStream());
			output = new MessageOutputStream(socket.getOutputStream());
		}

		internal void start()
		{
			new Thread(receive) { IsBackground = true, Name = "ctimanager session" }.Start();
		}

		private void receive()
		{
			try
			{
				while (true)
				{
					handle(input.readMessage());
				}
			}
			catch (java.io.IOException)
			{
				// The client has gone, or the session was closed.
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("ctimanager: session ended: " + e);
			}
			finally
			{
				close();
			}
		}

		internal void close()
		{
			lock (this)
			{
				if (closed)
				{
					return;
				}
				closed = true;
				Monitor.PulseAll(this);
			}
			socket.close();
			manager.ended(this);
		}

		private void send(Message message)
		{
			try
			{
				output.writeMessage(message);
			}
			catch (java.io.IOException)
			{
				close();
			}
		}

		private void beat()
		{
			while (true)
			{
				lock (this)
				{
					if (!closed)
					{
						Monitor.Wait(this, manager.heartbeat * 1000);
					}
					if (closed)
					{
						return;
					}
				}
				send(new Heartbeat());
			}
		}

		private void handle(Message message)
		{
			if (message is Heartbeat)
			{
				return;
			}
			Request request = (Request)message;
			if (user == null && !(request is ProviderInitRequest || request is ProviderOpenRequest))
			{
				fail(request, NOT_SUPPORTED, "Provider not open");
				return;
			}
			switch (request)
			{
				case ProviderInitRequest r:
					nonce = Guid.NewGuid().ToString("N");
					send(new ProviderInitResponse { sequenceNumber = r.sequenceNumber, certificate = manager.certificate, nonce = nonce });
					break;
				case ProviderOpenRequest r:
					open(r);
					break;
				case ProviderGetCapabilitiesRequest r:
					send(new ProviderGetCapabilitiesResponse { sequenceNumber = r.sequenceNumber, providerCapabilitiesInfo = new ProviderCapabilitiesInfo { controlAnyDevice = manager.superproviders.Contains(login), monitorParkDN = manager.parkMonitors.Contains(login), allowCallMonitoring = true } });
					break;
				case ProviderGetMonitorDNInfoRequest r:
					send(new ProviderGetMonitorDNInfoResponse { sequenceNumber = r.sequenceNumber, monitorDNenumerationHandle = manager.nextId() });
					break;
				case GetMonitorDNFetchRequest r:
					// One batch holds every park number the user may watch.
					send(new GetMonitorDNFetchResponse { sequenceNumber = r.sequenceNumber, dninfo = manager.parkMonitors.Contains(login) ? manager.parkNumbers.Select(n => new DNInfo { name = n.name, partition = n.partition }).ToArray() : new DNInfo[0] });
					break;
				case GetMonitorDNCloseRequest r:
					send(new GetMonitorDNCloseResponse { sequenceNumber = r.sequenceNumber });
					break;
				case ProviderGetAllDevicesAndLinesRequest r:
					send(new ProviderGetAllDevicesAndLinesResponse { sequenceNumber = r.sequenceNumber });
					foreach (string phone in user.phones)
					{
						send(deviceInfo(phone));
					}
					send(new ProviderGetAllDevicesAndLinesCompletedEvent { requestId = r.sequenceNumber, result = 0 });
					break;
				case ProviderGetSingleDeviceAndLinesRequest r:
					send(new ProviderGetSingleDeviceAndLinesResponse { sequenceNumber = r.sequenceNumber });
					bool controlled = controls(r.deviceName);
					if (controlled)
					{
						send(deviceInfo(r.deviceName));
					}
					send(new ProviderGetSingleDeviceAndLinesCompletedEvent { requestId = r.sequenceNumber, result = controlled ? 0 : UNKNOWN_DEVICE });
					break;
				case DeviceOpenRequest r:
					if (!controls(r.deviceName))
					{
						fail(r, UNKNOWN_DEVICE, "Device " + r.deviceName + " is not controlled by " + login);
						break;
					}
					int id = manager.nextId();
					lock (devices)
					{
						devices[id] = r.deviceName;
					}
					send(new DeviceOpenResponse { sequenceNumber = r.sequenceNumber, callManagerID = CALL_MANAGER_ID, deviceID = id });
					if (!manager.unregistered.Contains(r.deviceName))
					{
						send(new DeviceInServiceEvent { callManagerID = CALL_MANAGER_ID, deviceID = id });
					}
					break;
				case DeviceSendDataRequest r:
					string name;
					lock (devices)
					{
						devices.TryGetValue(r.deviceID, out name);
					}
					if (name == null)
					{
						fail(r, UNKNOWN_DEVICE, "Device " + r.deviceID + " is not open");
						break;
					}
					manager.record(name, r.data == null ? "" : Encoding.UTF8.GetString(r.data));
					send(new DeviceSendDataResponse { sequenceNumber = r.sequenceNumber });
					break;
				case DeviceCloseRequest r:
					bool removed;
					lock (devices)
					{
						removed = devices.Remove(r.deviceID);
					}
					if (removed)
					{
						send(new DeviceCloseResponse { sequenceNumber = r.sequenceNumber });
					}
					else
					{
						fail(r, UNKNOWN_DEVICE, "Device " + r.deviceID + " is not open");
					}
					break;
				case LineOpenRequest r:
					openLine(r);
					break;
				case LineCloseRequest r:
					bool lineRemoved;
					lock (lines)
					{
						lineRemoved = lines.Remove(r.lineID);
					}
					if (lineRemoved)
					{
						send(new LineCloseResponse { sequenceNumber = r.sequenceNumber });
					}
					else
					{
						fail(r, UNKNOWN_LINE, "Line " + r.lineID + " is not open");
					}
					break;
				case CallAnswerRequest r:
					callRequest(r, r.lineID, r.callID, leg => manager.answer(leg), new CallAnswerResponse { sequenceNumber = r.sequenceNumber });
					break;
				case CallDropRequest r:
					callRequest(r, r.lineID, r.callID, leg => manager.drop(leg), new CallDropResponse { sequenceNumber = r.sequenceNumber });
					break;
				case LineStartMonitorRequest r:
					monitor(r);
					break;
				case ProviderCloseRequest r:
					send(new ProviderCloseResponse { sequenceNumber = r.sequenceNumber });
					close();
					break;
				default:
					fail(request, NOT_SUPPORTED, request.getClass().getName() + " is not supported");
					break;
			}
		}

		/// <summary>
		/// Opens a line of a phone the user controls, or a park number it may watch; the line is in
		/// service (unless the settings keep it out of service), and is told of the calls it has.
		/// </summary>
		private void openLine(LineOpenRequest r)
		{
			bool known = controls(r.deviceName) && manager.phones[r.deviceName].Any(l => l.name == r.lineName && l.partition == r.partition)
				|| manager.parkMonitors.Contains(login) && manager.parkNumbers.Any(n => n.name == r.lineName && n.partition == r.partition);
			if (!known)
			{
				fail(r, UNKNOWN_LINE, "Line " + r.lineName + ":" + r.partition + " of " + r.deviceName + " is not controlled by " + login);
				return;
			}
			lock (manager.callLock)
			{
				int id = manager.nextId();
				lock (lines)
				{
					lines[id] = new LineInfo { name = r.lineName, partition = r.partition };
				}
				send(new LineOpenResponse { sequenceNumber = r.sequenceNumber, callManagerID = CALL_MANAGER_ID, lineID = id });
				if (!manager.outOfService.Contains(r.lineName))
				{
					send(new LineInServiceEvent { callManagerID = CALL_MANAGER_ID, lineID = id });
				}
				foreach (ExistingCallEvent e in manager.existingCalls(r.lineName, r.partition))
				{
					e.callManagerID = CALL_MANAGER_ID;
					e.lineID = id;
					send(e);
				}
				send(new LineExistingCallCompletedEvent { callManagerID = CALL_MANAGER_ID, lineID = id });
			}
		}

		/// <summary>Carries out a request on a call of one of the session's open lines, then answers it.</summary>
		private void callRequest(Request r, int lineID, int callID, Action<CtiManager.Party> play, Response response)
		{
			lock (manager.callLock)
			{
				CtiManager.Party leg = this.leg(r, lineID, callID);
				if (leg == null)
				{
					return;
				}
				try
				{
					play(leg);
				}
				catch (ArgumentException e)
				{
					fail(r, CALL_REFUSED, e.Message);
					return;
				}
				send(response);
			}
		}

		/// <summary>The leg of a call on an open line of the session; a failure answers the request when there is none.</summary>
		private CtiManager.Party leg(Request r, int lineID, int callID)
		{
			LineInfo line;
			lock (lines)
			{
				lines.TryGetValue(lineID, out line);
			}
			CtiManager.Party leg = manager.leg(callID);
			if (line == null || leg == null || leg.number != line.name || leg.partition != line.partition)
			{
				fail(r, UNKNOWN_CALL, "Call " + callID + " is not on line " + lineID);
				return null;
			}
			return leg;
		}

		/// <summary>Starts a monitoring call from an open line; answers with the new leg before its events.</summary>
		private void monitor(LineStartMonitorRequest r)
		{
			lock (manager.callLock)
			{
				LineInfo line;
				lock (lines)
				{
					lines.TryGetValue(r.lineID, out line);
				}
				CtiManager.Party monitored = manager.leg(r.monitoredCallID);
				if (line == null || monitored == null)
				{
					fail(r, UNKNOWN_CALL, "No call " + r.monitoredCallID + " to monitor from line " + r.lineID);
					return;
				}
				try
				{
					manager.monitor(manager.party(line.name), monitored, r.monitorMode, r.toneDirection, leg => send(new LineStartMonitorResponse { sequenceNumber = r.sequenceNumber, callManagerID = CALL_MANAGER_ID, callID = leg.callID }));
				}
				catch (ArgumentException e)
				{
					fail(r, CALL_REFUSED, e.Message);
				}
			}
		}

		/// <summary>Sends a line event to each of the session's open lines with this number.</summary>
		internal void tell(string number, string partition, LineEvent e)
		{
			int[] ids;
			lock (lines)
			{
				ids = lines.Where(l => l.Value.name == number && l.Value.partition == partition).Select(l => l.Key).ToArray();
			}
			foreach (int id in ids)
			{
				e.callManagerID = CALL_MANAGER_ID;
				e.lineID = id;
				send(e);
			}
		}

		/// <summary>Whether the user controls the phone: one of its own, or any known one for a superprovider.</summary>
		private bool controls(string phone)
		{
			return Array.IndexOf(user.phones, phone) >= 0 || (manager.superproviders.Contains(login) && manager.phones.ContainsKey(phone));
		}

		private void fail(Request request, int result, string description)
		{
			send(new FailureResponse { sequenceNumber = request.sequenceNumber, result = result, description = description });
		}

		/// <summary>
		/// Answers the open with its response, then the completed event that accepts the login or
		/// refuses it with a reason.
		/// </summary>
		private void open(ProviderOpenRequest r)
		{
			login = r.login == null ? null : r.login.unicodedisplayName;
			CtiManager.User found;
			string refusal = null;
			if (login == null || !manager.users.TryGetValue(login, out found))
			{
				found = null;
				refusal = "Unknown user " + login;
			}
			else if (new com.calranex.ccm.security.CCMEncryption(null).encryptPassword(found.password) != password(r))
			{
				refusal = "Wrong password for user " + login;
			}
			Console.WriteLine(login + ": " + (refusal ?? "provider open"));
			int providerId = manager.nextId();
			send(new ProviderOpenResponse { sequenceNumber = r.sequenceNumber, providerInfoString = manager.version, clientHeartbeat = manager.heartbeat, serverHeartbeat = manager.heartbeat, providerId = providerId });
			send(new ProviderOpenCompletedEvent
			{
				reason = refusal == null ? 0 : LOGIN_REFUSED,
				sequenceNumber = r.sequenceNumber,
				providerInfoString = manager.version,
				clientHeartbeat = manager.heartbeat,
				serverHeartbeat = manager.heartbeat,
				failureDescription = refusal,
				providerId = providerId,
				loginUserName = new UnicodeString(login),
				bMonitorCallParkDNs = refusal == null && manager.parkMonitors.Contains(login),
				totalControllableDevices = refusal == null ? found.phones.Length : 0
			});
			if (refusal == null)
			{
				user = found;
				new Thread(beat) { IsBackground = true, Name = "ctimanager heartbeat" }.Start();
			}
		}

		/// <summary>
		/// The password of an open request, or null if it does not decrypt. The client encrypts it
		/// with a key of 32 hex digits (16 bytes) of its choosing: the password field holds a
		/// 16-byte IV, then the password as the client keeps it (CCMEncryption: its SHA-256 digest in
		/// Base64), UTF-8, encrypted with AES-128-CBC (PKCS#7 padding); the
		/// encryptedKey field holds the key followed by the init nonce, UTF-8, encrypted with the
		/// server's public key (RSA, OAEP padding).
		/// </summary>
		private string password(ProviderOpenRequest r)
		{
			try
			{
				string keyAndNonce = Encoding.UTF8.GetString(manager.decrypt(r.encryptedKey));
				if (keyAndNonce.Length != 32 + nonce.Length || !keyAndNonce.EndsWith(nonce, StringComparison.Ordinal))
				{
					return null;
				}
				byte[] key = new byte[16];
				for (int i = 0; i < key.Length; i++)
				{
					key[i] = Convert.ToByte(keyAndNonce.Substring(2 * i, 2), 16);
				}
				using (Aes aes = Aes.Create())
				{
					byte[] iv = new byte[16];
					Array.Copy(r.password, iv, iv.Length);
					aes.Key = key;
					aes.IV = iv;
					return Encoding.UTF8.GetString(aes.CreateDecryptor().TransformFinalBlock(r.password, 16, r.password.Length - 16));
				}
			}
			catch (Exception)
			{
				// Anything that does not decrypt is a wrong password.
				return null;
			}
		}

		private ProviderDeviceAndLinesInfoEvent deviceInfo(string phone)
		{
			LineInfo[] lines;
			manager.phones.TryGetValue(phone, out lines);
			return new ProviderDeviceAndLinesInfoEvent { deviceName = phone, lineInfo = lines ?? new LineInfo[0] };
		}
	}
}
