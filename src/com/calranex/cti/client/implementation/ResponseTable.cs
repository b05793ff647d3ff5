using System.Collections.Generic;
using System.Threading;

namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// Matches responses to the requests waiting for them, by sequence number. A request is entered
	/// before it is sent, so a response that comes back at once still finds it; a response that no
	/// request waits for is traced and dropped.
	/// </summary>
	public sealed class ResponseTable : java.lang.Object
	{
		private readonly MessageHandler handler;

		private readonly com.calranex.services.tracing.Trace trace;

		// Sequence number -> its response, or null while it is still awaited.
		private readonly Dictionary<int, com.calranex.cti.protocol.Response> table = new Dictionary<int, com.calranex.cti.protocol.Response>();

		public ResponseTable(MessageHandler handler, com.calranex.services.tracing.Trace trace)
		{
			this.handler = handler;
			this.trace = trace;
		}

		/// <summary>
		/// Enters a request whose response is to be awaited.
		/// </summary>
		public void expectResponse(int sequenceNumber)
		{
			lock (table)
			{
				table[sequenceNumber] = null;
			}
		}

		/// <summary>
		/// Hands a response to the request that waits for it.
		/// </summary>
		public void responseReceived(com.calranex.cti.protocol.Response response)
		{
			lock (table)
			{
				if (table.TryGetValue(response.sequenceNumber, out com.calranex.cti.protocol.Response waiting) && waiting == null)
				{
					table[response.sequenceNumber] = response;
					Monitor.PulseAll(table);
					return;
				}
			}
			trace.println(new java.lang.StringBuffer().append(handler).append(" no request waits for response ").append(response.sequenceNumber).append(": ").append(response).toString());
		}

		/// <summary>
		/// Waits up to timeout milliseconds for the response to an entered request and removes the
		/// entry; null if none came in time (a later one is then dropped).
		/// </summary>
		public com.calranex.cti.protocol.Response waitForResponse(int sequenceNumber, int timeout)
		{
			long deadline = java.lang.System.currentTimeMillis() + timeout;
			lock (table)
			{
				com.calranex.cti.protocol.Response response;
				while (table.TryGetValue(sequenceNumber, out response) && response == null)
				{
					long left = deadline - java.lang.System.currentTimeMillis();
					if (left <= 0)
					{
						break;
					}
					Monitor.Wait(table, (int)left);
				}
				table.Remove(sequenceNumber);
				return response;
			}
		}
	}
}
