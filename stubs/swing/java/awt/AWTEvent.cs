// Stand-in for Java AWT (java.awt), drawn with WinForms: only the members that the project's code calls.
namespace java.awt
{
	/// <summary>An event and the component it comes from.</summary>
	public abstract partial class AWTEvent : java.lang.Object
	{
		private readonly object source;
		private readonly int id;

		protected AWTEvent(object source, int id)
		{
			this.source = source;
			this.id = id;
		}

		public virtual object getSource()
		{
			return source;
		}

		public virtual int getID()
		{
			return id;
		}
	}
}
