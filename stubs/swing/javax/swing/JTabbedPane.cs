// Stand-in for Java Swing (javax.swing), drawn with WinForms: only the members that the project's code calls.
using System.Drawing;
using System.Windows.Forms;

namespace javax.swing
{
	/// <summary>Tabs, one page a component; the peer is as large as the largest page.</summary>
	public partial class JTabbedPane : JComponent
	{
		public virtual void addTab(string title, java.awt.Component component)
		{
			add(component, title);
		}

		public virtual void setTitleAt(int index, string title)
		{
			if (peer != null)
			{
				((TabControl)peer).TabPages[index].Text = title;
			}
			titles[index] = title;
		}

		private readonly System.Collections.Generic.List<string> titles = new System.Collections.Generic.List<string>();

		public override void add(java.awt.Component comp, object constraints)
		{
			titles.Add((string)constraints);
			base.add(comp, constraints);
		}

		internal override Control createPeer()
		{
			return new TabControl();
		}

		internal override void addPeer(java.awt.Component comp, object constraints, int index)
		{
			TabControl tabs = (TabControl)getPeer();
			TabPage page = new TabPage(titles[index]);
			page.Controls.Add(comp.getPeer());
			tabs.TabPages.Add(page);
			// Wide enough for every tab's title and the largest page.
			int width = 0;
			foreach (TabPage p in tabs.TabPages)
			{
				width += TextRenderer.MeasureText(p.Text, tabs.Font).Width + 20;
			}
			Size size = comp.getPeer().GetPreferredSize(Size.Empty);
			tabs.Size = new Size(System.Math.Max(System.Math.Max(tabs.Width, width), size.Width + 16), System.Math.Max(tabs.Height, size.Height + 40));
		}
	}
}
