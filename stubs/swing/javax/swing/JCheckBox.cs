// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>A check box. A change of its state, by the user or by setSelected, goes to its item listeners.</summary>
	public partial class JCheckBox : AbstractButton
	{
		private bool selected;
		private readonly List<java.awt.@event.ItemListener> itemListeners = new List<java.awt.@event.ItemListener>();

		public JCheckBox(string text) : base(text)
		{
		}

		public virtual bool isSelected()
		{
			return selected;
		}

		public virtual void setSelected(bool b)
		{
			if (b == selected)
			{
				return;
			}
			selected = b;
			if (peer != null)
			{
				((CheckBox)peer).Checked = b;
			}
			java.awt.@event.ItemEvent e = new java.awt.@event.ItemEvent(this, java.awt.@event.ItemEvent.ITEM_STATE_CHANGED, this, b ? java.awt.@event.ItemEvent.SELECTED : java.awt.@event.ItemEvent.DESELECTED);
			foreach (java.awt.@event.ItemListener l in itemListeners.ToArray())
			{
				l.itemStateChanged(e);
			}
		}

		public virtual void addItemListener(java.awt.@event.ItemListener l)
		{
			itemListeners.Add(l);
		}

		internal override Control createPeer()
		{
			CheckBox box = new CheckBox { Text = getText(), Checked = selected, AutoSize = true };
			box.CheckedChanged += (sender, e) => setSelected(box.Checked);
			return box;
		}
	}
}
