namespace com.calranex.services.jtprefs
{
	/// <summary>
	/// Fetches the locale file of the language chosen in the window (JTPrefs_LANGUAGE.properties) from the
	/// locale TFTP server ("host" or "host:port", port 69 when not given) into the locale folder, with the
	/// TFTP read request of RFC 1350 in octet mode over UDP.
	/// </summary>
	sealed class LocaleUploader : java.lang.Object
	{
		private const int TFTP_PORT = 69;
		private const int TIMEOUT_MS = 1000;
		private const int TRIES = 3;
		private const int BLOCK = 512;

		private readonly jtprefsFrame owner;
		private readonly string server;
		private readonly jtprefsFrame callback;

		internal LocaleUploader(jtprefsFrame owner, string server, jtprefsFrame callback)
		{
			this.owner = owner;
			this.server = server;
			this.callback = callback;
		}

		/// <summary>
		/// Fetches the chosen language's file. On success, with relabel, the window takes the language; on
		/// failure, with showErrors, the error message shows. Returns whether the file came.
		/// </summary>
		public bool tryUploadingLocale(bool showErrors, bool relabel)
		{
			JTPrefsLocale locale = callback.getLocale();
			string file = JTPrefsLocale.getFileName(callback.getChosenLanguage());
			try
			{
				byte[] data = fetch(file);
				new java.io.File(locale.getDirectory()).mkdirs();
				java.io.FileOutputStream output = new java.io.FileOutputStream(new java.io.File(locale.getDirectory(), file).getPath());
				output.write(data, 0, data.Length);
				output.close();
			}
			catch (java.io.IOException e)
			{
				if (showErrors)
				{
					javax.swing.JOptionPane.showMessageDialog(owner, locale.getString("KEY_TFTP_ERROR") + " " + e.getMessage(), locale.getString("KEY_WARNING"), javax.swing.JOptionPane.ERROR_MESSAGE);
				}
				return false;
			}
			if (relabel)
			{
				callback.languageFetched();
			}
			return true;
		}

		private byte[] fetch(string file)
		{
			string host = server == null ? "" : server.Trim();
			int port = TFTP_PORT;
			int colon = host.IndexOf(':');
			if (colon >= 0 && colon == host.LastIndexOf(':'))
			{
				port = java.lang.Integer.parseInt(host.Substring(colon + 1));
				host = host.Substring(0, colon);
			}
			if (host.Length == 0)
			{
				throw new java.io.IOException("no TFTP server is set");
			}
			java.net.InetAddress address = java.net.InetAddress.getByName(host);
			java.net.DatagramSocket socket = new java.net.DatagramSocket();
			try
			{
				socket.setSoTimeout(TIMEOUT_MS);
				byte[] name = java.lang.String.instancehelper_getBytes(file + "\0octet\0");
				byte[] rrq = new byte[2 + name.Length];
				rrq[1] = 1;
				global::System.Array.Copy(name, 0, rrq, 2, name.Length);
				java.net.DatagramPacket request = new java.net.DatagramPacket(rrq, rrq.Length, address, port);
				java.net.DatagramPacket reply = new java.net.DatagramPacket(new byte[4 + BLOCK], 4 + BLOCK);
				java.io.ByteArrayOutputStream received = new java.io.ByteArrayOutputStream();
				int block = 1;
				for (int tries = 0; ; )
				{
					socket.send(request);
					try
					{
						socket.receive(reply);
					}
					catch (java.net.SocketTimeoutException)
					{
						if (++tries == TRIES)
						{
							throw new java.net.SocketTimeoutException(new java.lang.StringBuffer().append("no answer from ").append(host).append(":").append(port).toString());
						}
						continue;
					}
					byte[] d = reply.getData();
					int opcode = (d[0] & 0xFF) << 8 | (d[1] & 0xFF);
					if (opcode == 5)
					{
						throw new java.io.IOException(new java.lang.StringBuffer().append("TFTP error ").append((d[2] & 0xFF) << 8 | (d[3] & 0xFF)).append(": ")
							.append(global::System.Text.Encoding.ASCII.GetString(d, 4, global::System.Math.Max(0, reply.getLength() - 5))).toString());
					}
					// Anything but the next data block (a repeat, a stray datagram) gets the last packet again.
					if (opcode != 3 || ((d[2] & 0xFF) << 8 | (d[3] & 0xFF)) != (block & 0xFFFF))
					{
						continue;
					}
					received.write(d, 4, reply.getLength() - 4);
					request = new java.net.DatagramPacket(new byte[] { 0, 4, d[2], d[3] }, 4, reply.getAddress(), reply.getPort());
					tries = 0;
					if (reply.getLength() < 4 + BLOCK)
					{
						socket.send(request);
						return received.toByteArray();
					}
					block++;
				}
			}
			finally
			{
				socket.close();
			}
		}
	}
}
