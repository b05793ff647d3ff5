// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Collections.Generic;
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>
	/// A drop-down list. A change of the selection, by the user or by the calls below, goes to the item
	/// listeners (the old item deselected, the new one selected), as in Swing: the first item added is selected.
	/// </summary>
	public partial class JComboBox : JComponent
	{
		private readonly List<object> items = new List<object>();
		private int selectedIndex = -1;
		private readonly List<java.awt.@event.ItemListener> itemListeners = new List<java.awt.@event.ItemListener>();

		public virtual void addItem(object item)
		{
			items.Add(item);
			if (peer != null)
			{
				((ComboBox)peer).Items.Add(item);
			}
			if (selectedIndex < 0)
			{
				setSelectedIndex(0);
			}
		}

		public virtual void removeAllItems()
		{
			setSelectedIndex(-1);
			items.Clear();
			if (peer != null)
			{
				((ComboBox)peer).Items.Clear();
			}
		}

		public virtual object getSelectedItem()
		{
			return selectedIndex < 0 ? null : items[selectedIndex];
		}

		public virtual int getSelectedIndex()
		{
			return selectedIndex;
		}

		public virtual void setSelectedIndex(int index)
		{
			if (index == selectedIndex)
			{
				return;
			}
			object old = getSelectedItem();
			selectedIndex = index;
			if (peer != null)
			{
				((ComboBox)peer).SelectedIndex = index;
			}
			if (old != null)
			{
				fire(old, java.awt.@event.ItemEvent.DESELECTED);
			}
			if (index >= 0)
			{
				fire(items[index], java.awt.@event.ItemEvent.SELECTED);
			}
		}

		public virtual void setSelectedItem(object item)
		{
			int index = items.IndexOf(item);
			if (index >= 0)
			{
				setSelectedIndex(index);
			}
		}

		public virtual void addItemListener(java.awt.@event.ItemListener l)
		{
			itemListeners.Add(l);
		}

		private void fire(object item, int stateChange)
		{
			java.awt.@event.ItemEvent e = new java.awt.@event.ItemEvent(this, java.awt.@event.ItemEvent.ITEM_STATE_CHANGED, item, stateChange);
			foreach (java.awt.@event.ItemListener l in itemListeners.ToArray())
			{
				l.itemStateChanged(e);
			}
		}

		internal override Control createPeer()
		{
			ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 160 };
			box.Items.AddRange(items.ToArray());
			box.SelectedIndex = selectedIndex;
			box.SelectedIndexChanged += (sender, e) => setSelectedIndex(box.SelectedIndex);
			return box;
		}
	}
}
