/*
 * Per-session consumer thread. The receive side calls sendMessage, which queues a protocol message
 * and wakes the thread. run takes the messages in arrival order and routes each by type: provider
 * events to the Provider, device events to the Device found by CallManager and device ID, and line
 * events to the Line found by line ID in the provider's lines table.
 */
using System.Collections.Generic;
using System.Threading;

namespace com.calranex.cti.client.implementation
{
	/// <summary>
	/// The event thread of a provider session: events from the receive thread queue up here and
	/// are handled one after another, provider events by the provider, device events by their
	/// device, line and call events by their open line, so a slow listener never holds up the
	/// connection.
	/// </summary>
	internal sealed class EventThread : java.lang.Thread
	{
		private readonly Provider provider;

		private readonly Queue<com.calranex.cti.protocol.Message> queue = new Queue<com.calranex.cti.protocol.Message>();

		internal EventThread(Provider provider)
			: base(new java.lang.StringBuffer().append("CTI EventThread ").append(provider.getProviderID()).toString())
		{
			this.provider = provider;
			// As a daemon, the thread does not keep the process alive.
			setDaemon(true);
		}

		internal void sendMessage(com.calranex.cti.protocol.Message message)
		{
			lock (queue)
			{
				queue.Enqueue(message);
				// PulseAll wakes the waiting run loop. Because the lock covers both the enqueue
				// and the wake, the loop's Count check cannot miss a message.
				Monitor.PulseAll(queue);
			}
		}

		internal int size()
		{
			lock (queue)
			{
				return queue.Count;
			}
		}

		public override void run()
		{
			try
			{
				while (true)
				{
					com.calranex.cti.protocol.Message message;
					lock (queue)
					{
						// A loop rather than a single wait, so a wakeup that finds the queue empty
						// goes back to waiting.
						while (queue.Count == 0)
						{
							Monitor.Wait(queue);
						}
						message = queue.Dequeue();
					}
					try
					{
						dispatch(message);
					}
					catch (ThreadInterruptedException)
					{
						// An interrupt leaves the loop and ends the thread; any other exception
						// from a handler is logged, and the next message is handled.
						throw;
					}
					catch (global::System.Exception ex)
					{
						provider.logApplicationException(ex);
					}
				}
			}
			catch (ThreadInterruptedException)
			{
			}
		}

		private void dispatch(com.calranex.cti.protocol.Message message)
		{
			if (message is com.calranex.cti.protocol.ProviderEvent)
			{
				provider.handleProviderEvent((com.calranex.cti.protocol.ProviderEvent)message);
			}
			else if (message is com.calranex.cti.protocol.DeviceEvent)
			{
				com.calranex.cti.protocol.DeviceEvent deviceEvent = (com.calranex.cti.protocol.DeviceEvent)message;
				Device device = provider.deviceMap.getDevice(new DeviceHandle(deviceEvent.callManagerID, deviceEvent.deviceID));
				if (device != null)
				{
					device.handleEvent(deviceEvent);
				}
				else if (provider.zz.ctiImplDebugTraceEnabled())
				{
					provider.zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(provider).append(" no open device for ").append(message).toString());
				}
			}
			else if (message is com.calranex.cti.protocol.LineEvent)
			{
				Line line;
				// The lines table is locked for the lookup because Line.Open adds to it under the
				// same lock.
				lock (provider.check5)
				{
					line = (Line)provider.check5.get(((com.calranex.cti.protocol.LineEvent)message).lineID);
				}
				if (line != null)
				{
					line.handleEvent((com.calranex.cti.protocol.LineEvent)message);
				}
				else if (provider.zz.ctiImplDebugTraceEnabled())
				{
					provider.zz.ctiImplDebugTrace(new java.lang.StringBuffer().append(provider).append(" no open line for ").append(message).toString());
				}
			}
		}
	}
}
