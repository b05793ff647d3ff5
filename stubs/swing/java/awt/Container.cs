// Stand-in for Java AWT (java.awt), drawn with WinForms: only the members that the project's code calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace java.awt
{
	/// <summary>
	/// A component holding others. Its peer is a table: a child added with GridBagConstraints goes to the cell
	/// gridx, gridy; one added without them goes below the others.
	/// </summary>
	public partial class Container : Component
	{
		private readonly List<Component> children = new List<Component>();
		private readonly List<object> constraints = new List<object>();

		public virtual void add(Component comp)
		{
			add(comp, null);
		}

		/// <summary>Adds comp; GridBagConstraints are copied, as the caller may change them afterwards.</summary>
		public virtual void add(Component comp, object constraints)
		{
			GridBagConstraints grid = constraints as GridBagConstraints;
			object kept = grid == null ? constraints : new GridBagConstraints { gridx = grid.gridx, gridy = grid.gridy };
			children.Add(comp);
			this.constraints.Add(kept);
			if (peer != null)
			{
				addPeer(comp, kept, children.Count - 1);
			}
		}

		public virtual void remove(Component comp)
		{
			int i = children.IndexOf(comp);
			if (i < 0)
			{
				return;
			}
			children.RemoveAt(i);
			constraints.RemoveAt(i);
			if (comp.peer != null && comp.peer.Parent != null)
			{
				comp.peer.Parent.Controls.Remove(comp.peer);
			}
		}

		internal override Control createPeer()
		{
			return new TableLayoutPanel { AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, Padding = new Padding(4) };
		}

		/// <summary>The control the children's peers go into.</summary>
		internal virtual Control getContentPeer()
		{
			return getPeer();
		}

		/// <summary>Puts the child's peer into this container's peer.</summary>
		internal virtual void addPeer(Component comp, object constraints, int index)
		{
			TableLayoutPanel table = (TableLayoutPanel)getContentPeer();
			GridBagConstraints grid = constraints as GridBagConstraints;
			Control child = comp.getPeer();
			child.Anchor = AnchorStyles.Left;
			table.Controls.Add(child, grid == null ? 0 : grid.gridx, grid == null ? index : grid.gridy);
		}

		/// <summary>Makes the peer and puts the children's peers into it.</summary>
		internal Control realize()
		{
			bool made = peer == null;
			getPeer();
			if (made)
			{
				for (int i = 0; i < children.Count; i++)
				{
					Container container = children[i] as Container;
					if (container != null)
					{
						container.realize();
					}
					addPeer(children[i], constraints[i], i);
				}
			}
			return peer;
		}
	}
}
