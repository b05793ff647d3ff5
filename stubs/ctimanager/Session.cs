// Stand-in for the CTI Manager: one client connection. It answers each request with its response
// (or a FailureResponse), sends the events that follow, and sends a heartbeat at every interval
// once the provider is open.
using System;
using System.Collections.Generic;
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

		// Every device handle names this server.
		private const int CALL_MANAGER_ID = 1;

		private readonly CtiManager manager;
		private readonly java.net.Socket socket;
		private readonly MessageInputStream input;
		private readonly MessageOutputStream output;
		private string nonce;
		private string login;
		private CtiManager.User user;
		private readonly Dictionary<int, string> devices = new Dictionary<int, string>();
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
					send(new ProviderGetCapabilitiesResponse { sequenceNumber = r.sequenceNumber, providerCapabilitiesInfo = new ProviderCapabilitiesInfo { controlAnyDevice = manager.superproviders.Contains(login) } });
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
				case ProviderCloseRequest r:
					send(new ProviderCloseResponse { sequenceNumber = r.sequenceNumber });
					close();
					break;
				default:
					fail(request, NOT_SUPPORTED, request.getClass().getName() + " is not supported");
					break;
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
