using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using com.calranex.cti.protocol;
using Xunit;

namespace Calranex.Tests
{
	[Collection("console")]
	public class CtiManagerTests
	{
		private MessageInputStream input;
		private MessageOutputStream output;

		private Message ask(Message request)
		{
			output.writeMessage(request);
			return input.readMessage();
		}

		// The client half of the password encryption that the stand-in decrypts.
		private ProviderOpenRequest openRequest(int seq, string login, string password)
		{
			ProviderInitResponse init = (ProviderInitResponse)ask(new ProviderInitRequest(seq - 1, "127.0.0.1", "test", "app", "CalranexJTAPI"));
			Assert.Equal(seq - 1, init.sequenceNumber);
			RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
			rsa.ImportCspBlob(init.certificate);
			byte[] key = new byte[16];
			new Random(seq).NextBytes(key);
			byte[] encryptedKey = rsa.Encrypt(Encoding.UTF8.GetBytes(BitConverter.ToString(key).Replace("-", "") + init.nonce), true);
			using (Aes aes = Aes.Create())
			{
				aes.Key = key;
				byte[] kept = Encoding.UTF8.GetBytes(new com.calranex.ccm.security.CCMEncryption(null).encryptPassword(password));
				byte[] cipher = aes.CreateEncryptor().TransformFinalBlock(kept, 0, kept.Length);
				byte[] encrypted = new byte[16 + cipher.Length];
				aes.IV.CopyTo(encrypted, 0);
				cipher.CopyTo(encrypted, 16);
				return new ProviderOpenRequest(seq, "127.0.0.1", "test", login, encrypted, new ProviderEventFilter(), "app", 30, 0, 0, "CalranexJTAPI", 0, null, 0, false, encryptedKey, null);
			}
		}

		[Fact]
		public void StandInRefusesBadLoginsAndServesDevices()
		{
			string settings = Path.GetTempFileName();
			File.WriteAllText(settings, "port 0\nheartbeat 600\nversion 9.1 test\nuser alice s3cret SEP0001 SEP0002 # two phones\nphone SEP0001 1001 1002:Internal\nphone SEP0002 2001\n");
			ctimanager.CtiManager manager = new ctimanager.CtiManager(settings);
			string printed = VersionToolTests.Run(() =>
			{
				java.net.Socket socket = new java.net.Socket(java.net.InetAddress.getByName("127.0.0.1"), manager.start());
				input = new MessageInputStream(socket.getInputStream());
				output = new MessageOutputStream(socket.getOutputStream());
				try
				{
					foreach (string[] bad in new[] { new[] { "alice", "wrong" }, new[] { "mallory", "s3cret" } })
					{
						Assert.Equal(2, ((ProviderOpenResponse)ask(openRequest(2, bad[0], bad[1]))).sequenceNumber);
						ProviderOpenCompletedEvent refused = (ProviderOpenCompletedEvent)input.readMessage();
						Assert.Equal(unchecked((int)0x8CCC0050), refused.reason);
						Assert.Contains(bad[0], refused.failureDescription);
					}
					Assert.IsType<FailureResponse>(ask(new ProviderGetAllDevicesAndLinesRequest(3)));

					ProviderOpenResponse opened = (ProviderOpenResponse)ask(openRequest(5, "alice", "s3cret"));
					Assert.Equal(600, opened.serverHeartbeat);
					ProviderOpenCompletedEvent completed = (ProviderOpenCompletedEvent)input.readMessage();
					Assert.Equal(0, completed.reason);
					Assert.Equal("9.1 test", completed.providerInfoString);
					Assert.Equal("alice", completed.loginUserName.unicodedisplayName);

					Assert.Equal(6, ((ProviderGetAllDevicesAndLinesResponse)ask(new ProviderGetAllDevicesAndLinesRequest(6))).sequenceNumber);
					ProviderDeviceAndLinesInfoEvent first = (ProviderDeviceAndLinesInfoEvent)input.readMessage();
					ProviderDeviceAndLinesInfoEvent second = (ProviderDeviceAndLinesInfoEvent)input.readMessage();
					Assert.Equal("SEP0001 1001/ 1002/Internal", first.deviceName + " " + first.lineInfo[0].name + "/" + first.lineInfo[0].partition + " " + first.lineInfo[1].name + "/" + first.lineInfo[1].partition);
					Assert.Equal("SEP0002 2001", second.deviceName + " " + second.lineInfo[0].name);
					ProviderGetAllDevicesAndLinesCompletedEvent done = (ProviderGetAllDevicesAndLinesCompletedEvent)input.readMessage();
					Assert.Equal(new[] { 6, 0 }, new[] { done.requestId, done.result });

					Assert.Equal(unchecked((int)0x8CCC0010), ((FailureResponse)ask(new DeviceOpenRequest(7, "SEP9999", new DeviceEventFilter(), 0))).result);
					DeviceOpenResponse device = (DeviceOpenResponse)ask(new DeviceOpenRequest(8, "SEP0002", new DeviceEventFilter(), 0));
					Assert.Equal(device.deviceID, ((DeviceInServiceEvent)input.readMessage()).deviceID);
					Assert.IsType<DeviceSendDataResponse>(ask(new DeviceSendDataRequest(9, device.callManagerID, device.deviceID, Encoding.UTF8.GetBytes("Key:KeyPad1"), 0)));
					Assert.Equal(new[] { "SEP0002: Key:KeyPad1" }, manager.getDeviceData());
					Assert.IsType<ProviderCloseResponse>(ask(new ProviderCloseRequest(10)));
					Assert.Throws<java.io.EOFException>(() => input.readMessage());
				}
				finally
				{
					socket.close();
					manager.stop();
					File.Delete(settings);
				}
			});
			Assert.Contains("\nSEP0002: Key:KeyPad1\n", printed);
		}
	}
}
