// Stand-in for Java AWT (java.awt), drawn with WinForms: only the members that the project's code calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace java.awt
{
	/// <summary>
	/// A component. Its state is kept here; its WinForms control (the peer) is made only when its window is
	/// shown, so the component works without a display as well. The peer's key and mouse releases go to the
	/// listeners.
	/// </summary>
	public abstract partial class Component : java.lang.Object
	{
		internal Control peer;
		private bool enabled = true;
		private Color background;
		private readonly List<@event.KeyListener> keyListeners = new List<@event.KeyListener>();
		private readonly List<@event.MouseListener> mouseListeners = new List<@event.MouseListener>();

		/// <summary>Makes the WinForms control showing this component.</summary>
		internal abstract Control createPeer();

		/// <summary>The peer, made (with the component's state) on first use.</summary>
		internal Control getPeer()
		{
			if (peer == null)
			{
				peer = createPeer();
				peer.Enabled = enabled;
				if (background != null)
				{
					peer.BackColor = background.color;
				}
				peer.KeyUp += (sender, e) =>
				{
					@event.KeyEvent ke = new @event.KeyEvent(this, @event.KeyEvent.KEY_RELEASED, java.lang.System.currentTimeMillis(), 0, e.KeyCode == Keys.Enter ? @event.KeyEvent.VK_ENTER : (int)e.KeyCode, '\0');
					foreach (@event.KeyListener l in keyListeners.ToArray())
					{
						l.keyReleased(ke);
					}
				};
				peer.MouseUp += (sender, e) =>
				{
					@event.MouseEvent me = new @event.MouseEvent(this, @event.MouseEvent.MOUSE_RELEASED, java.lang.System.currentTimeMillis(), 0, e.X, e.Y, e.Clicks, false);
					foreach (@event.MouseListener l in mouseListeners.ToArray())
					{
						l.mouseReleased(me);
					}
				};
			}
			return peer;
		}

		public virtual void setEnabled(bool b)
		{
			enabled = b;
			if (peer != null)
			{
				peer.Enabled = b;
			}
		}

		public virtual bool isEnabled()
		{
			return enabled;
		}

		public virtual void setBackground(Color c)
		{
			background = c;
			if (peer != null)
			{
				peer.BackColor = c.color;
			}
		}

		public virtual void addKeyListener(@event.KeyListener l)
		{
			keyListeners.Add(l);
		}

		public virtual void addMouseListener(@event.MouseListener l)
		{
			mouseListeners.Add(l);
		}

		public virtual @event.KeyListener[] getKeyListeners()
		{
			return keyListeners.ToArray();
		}

		public virtual @event.MouseListener[] getMouseListeners()
		{
			return mouseListeners.ToArray();
		}
	}
}
