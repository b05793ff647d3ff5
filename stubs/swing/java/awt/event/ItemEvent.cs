// Stand-in for Java AWT events (java.awt.event), as WinForms delivers them: only the members that the project's code calls.
namespace java.awt.@event
{
	/// <summary>An item (a check box, a combo box entry) was selected or deselected.</summary>
	public partial class ItemEvent : AWTEvent
	{
		public const int ITEM_STATE_CHANGED = 701;
		public const int SELECTED = 1;
		public const int DESELECTED = 2;

		private readonly object item;
		private readonly int stateChange;

		public ItemEvent(object source, int id, object item, int stateChange) : base(source, id)
		{
			this.item = item;
			this.stateChange = stateChange;
		}

		public virtual object getItem()
		{
			return item;
		}

		public virtual int getStateChange()
		{
			return stateChange;
		}
	}
}
