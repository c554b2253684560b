// Stand-in for the Darwen docking library, which no registry serves: a manager with one panel on
// each side, each showing its docked controls as tabs, a tabbed document area in the centre, and a
// persister for the panels' sizes and where each control is docked.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Darwen.Windows.Forms.Controls.Docking
{
	public enum DockingType { Left, Right, Top, Bottom }

	public interface IDockingControl
	{
		void DockControl(int panelIndex, int index, DockingType direction);
	}

	public class DockingManagerControl : UserControl
	{
		private readonly DockingPanels _panels;
		private ToolStripRenderer _renderer = new ToolStripProfessionalRenderer();

		public DockingManagerControl()
		{
			_panels = new DockingPanels(this);
			// The edge panels go behind everything else, so the centre control docked Fill gets the rest.
			foreach (DockingType t in new[] { DockingType.Top, DockingType.Bottom, DockingType.Left, DockingType.Right })
				Controls.Add(_panels[t][0]);
		}

		public DockingPanels Panels { get { return _panels; } }

		// Set from outside; the constructor assigns the field only, as the subclasses rely on.
		public ToolStripRenderer Renderer
		{
			get { return _renderer; }
			set { _renderer = value; OnToolStripRendererChanged(value); }
		}

		protected virtual void OnToolStripRendererChanged(ToolStripRenderer renderer) { }

		internal IEnumerable<DockingControl> AllDocked() { return _panels.All.SelectMany(p => p.DockedControls); }
	}

	public class DockingPanels
	{
		private readonly Dictionary<DockingType, DockingPanelCollection> _sides = new Dictionary<DockingType, DockingPanelCollection>();

		internal DockingPanels(DockingManagerControl manager)
		{
			foreach (DockingType t in Enum.GetValues(typeof(DockingType)))
				_sides[t] = new DockingPanelCollection(new DockingPanel(manager, t));
		}

		public DockingPanelCollection this[DockingType side] { get { return _sides[side]; } }

		internal IEnumerable<DockingPanel> All { get { return _sides.Values.Select(c => c[0]); } }
	}

	public class DockingPanelCollection
	{
		private readonly List<DockingPanel> _panels = new List<DockingPanel>();

		internal DockingPanelCollection(DockingPanel first) { _panels.Add(first); }

		public DockingPanel this[int index] { get { return _panels[index]; } }
	}

	/// <summary>One side of the manager: its docked controls are the pages of a tab control.</summary>
	public class DockingPanel : UserControl
	{
		private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
		private readonly DockedControlCollection _docked;

		internal DockingPanel(DockingManagerControl manager, DockingType side)
		{
			Manager = manager;
			Side = side;
			_docked = new DockedControlCollection(this);
			Dock = side == DockingType.Left ? DockStyle.Left : side == DockingType.Right ? DockStyle.Right : side == DockingType.Top ? DockStyle.Top : DockStyle.Bottom;
			Dimension = 200;
			Controls.Add(_tabs);
			Visible = false;
		}

		internal DockingManagerControl Manager { get; private set; }
		internal DockingType Side { get; private set; }

		public DockedControlCollection DockedControls { get { return _docked; } }

		/// <summary>Width of a left or right panel, height of a top or bottom one.</summary>
		public int Dimension
		{
			get { return Side == DockingType.Left || Side == DockingType.Right ? Width : Height; }
			set { if (Side == DockingType.Left || Side == DockingType.Right) Width = value; else Height = value; }
		}

		public void LayoutControls()
		{
			_tabs.TabPages.Clear();
			foreach (DockingControl c in _docked)
			{
				TabPage page = new TabPage(c.Title);
				c.Control.Dock = DockStyle.Fill;
				page.Controls.Add(c.Control);
				_tabs.TabPages.Add(page);
			}
			Visible = _docked.Count > 0;
		}
	}

	public class DockedControlCollection : IEnumerable<DockingControl>
	{
		private readonly List<DockingControl> _items = new List<DockingControl>();
		private readonly DockingPanel _panel;

		internal DockedControlCollection(DockingPanel panel) { _panel = panel; }

		public int Count { get { return _items.Count; } }

		/// <summary>Docks the control as a tab of this panel; a control docked elsewhere moves here.</summary>
		public IDockingControl Add(string title, Control control)
		{
			DockingControl existing = _panel.Manager.AllDocked().FirstOrDefault(d => d.Control == control);
			if (existing != null) { existing.Title = title; existing.DockControl(0, _items.Count, _panel.Side); return existing; }
			DockingControl c = new DockingControl(title, control, _panel);
			_items.Add(c);
			_panel.LayoutControls();
			return c;
		}

		internal void Insert(int index, DockingControl c) { _items.Insert(Math.Max(0, Math.Min(index, _items.Count)), c); _panel.LayoutControls(); }
		internal void Remove(DockingControl c) { _items.Remove(c); _panel.LayoutControls(); }

		public IEnumerator<DockingControl> GetEnumerator() { return _items.GetEnumerator(); }
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return _items.GetEnumerator(); }
	}

	public class DockingControl : IDockingControl
	{
		internal DockingControl(string title, Control control, DockingPanel panel) { Title = title; Control = control; Panel = panel; }

		public string Title { get; internal set; }
		public Control Control { get; private set; }
		internal DockingPanel Panel { get; private set; }

		/// <summary>Moves the control to the panel of that side, at that position among its tabs.</summary>
		public void DockControl(int panelIndex, int index, DockingType direction)
		{
			DockingPanel to = Panel.Manager.Panels[direction][panelIndex];
			Panel.DockedControls.Remove(this);
			Panel = to;
			to.DockedControls.Insert(index, this);
		}
	}
}

namespace Darwen.Windows.Forms.Controls.Docking.Serialization
{
	public static class DockingControlsPersister
	{
		public static void Serialize(DockingManagerControl manager, string path)
		{
			XmlDocument doc = new XmlDocument();
			XmlElement root = doc.CreateElement("Docking");
			doc.AppendChild(root);
			foreach (DockingType side in Enum.GetValues(typeof(DockingType)))
			{
				DockingPanel p = manager.Panels[side][0];
				XmlElement pe = doc.CreateElement("Panel");
				pe.SetAttribute("side", side.ToString());
				pe.SetAttribute("dimension", p.Dimension.ToString());
				int i = 0;
				foreach (DockingControl c in p.DockedControls)
				{
					XmlElement ce = doc.CreateElement("Control");
					ce.SetAttribute("title", c.Title);
					ce.SetAttribute("index", (i++).ToString());
					pe.AppendChild(ce);
				}
				root.AppendChild(pe);
			}
			doc.Save(path);
		}

		/// <summary>Sizes the panels and moves the saved controls back; a missing or empty list keeps the defaults.</summary>
		public static void Deserialize(DockingManagerControl manager, string path)
		{
			XmlDocument doc = new XmlDocument();
			try { doc.Load(path); } catch (XmlException) { return; }
			if (doc.DocumentElement == null) return;
			foreach (XmlElement pe in doc.DocumentElement.GetElementsByTagName("Panel"))
			{
				DockingType side;
				int dim;
				if (!Enum.TryParse(pe.GetAttribute("side"), out side)) continue;
				if (int.TryParse(pe.GetAttribute("dimension"), out dim) && dim > 0)
				{
					DockingPanel panel = manager.Panels[side][0];
					panel.Dimension = dim;
					// A form not shown yet scales its controls when it loads: the saved size is set again after that.
					Form form = manager.FindForm();
					if (form != null && !form.Visible) form.Shown += (s, e) => panel.Dimension = dim;
				}
				foreach (XmlElement ce in pe.GetElementsByTagName("Control"))
				{
					DockingControl c = manager.AllDocked().FirstOrDefault(d => d.Title == ce.GetAttribute("title"));
					int index;
					int.TryParse(ce.GetAttribute("index"), out index);
					if (c != null) c.DockControl(0, index, side);
				}
			}
		}
	}
}

namespace Darwen.Windows.Forms.General
{
	/// <summary>Stops a control's layout and painting until disposed.</summary>
	public class RedrawStopper : IDisposable
	{
		private readonly Control _control;
		private readonly bool _invalidate;

		public RedrawStopper(Control control, bool invalidate)
		{
			_control = control;
			_invalidate = invalidate;
			if (_control != null) _control.SuspendLayout();
		}

		public void Dispose()
		{
			if (_control == null) return;
			_control.ResumeLayout(true);
			if (_invalidate) _control.Invalidate(true);
		}
	}
}

namespace Darwen.Windows.Forms.Controls.TabbedDocuments
{
	/// <summary>The centre of the manager: one tab for each document control.</summary>
	public class TabbedDocumentControl : UserControl
	{
		private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
		private readonly DocumentCollection _items;
		private readonly TitleCollection _titles;

		public TabbedDocumentControl()
		{
			_items = new DocumentCollection(this);
			_titles = new TitleCollection(this);
			Controls.Add(_tabs);
			_tabs.SelectedIndexChanged += (s, e) => RaiseIfChanged();
		}

		private Control _raised;

		/// <summary>Tells the owner when the selected document changed, also when a removed tab took it away.</summary>
		private void RaiseIfChanged()
		{
			if (SelectedControl == _raised) return;
			_raised = SelectedControl;
			if (SelectedControlChanged != null) SelectedControlChanged(this, EventArgs.Empty);
		}

		public event EventHandler SelectedControlChanged;

		public Collection<Control> Items { get { return _items; } }
		public TitleCollection ItemTitles { get { return _titles; } }
		public ToolStripRenderer Renderer { get; set; }

		// Each document's page, found also after the document is disposed (which takes it off its page).
		private readonly Dictionary<Control, TabPage> _pages = new Dictionary<Control, TabPage>();

		internal TabPage PageOf(Control c) { TabPage p; return c != null && _pages.TryGetValue(c, out p) ? p : null; }

		public Control SelectedControl
		{
			get { TabPage p = _tabs.SelectedTab; return p == null ? null : _pages.FirstOrDefault(kv => kv.Value == p).Key; }
			set { TabPage p = value == null ? null : PageOf(value); if (p != null) _tabs.SelectedTab = p; RaiseIfChanged(); }
		}

		public class TitleCollection
		{
			private readonly TabbedDocumentControl _owner;
			internal TitleCollection(TabbedDocumentControl owner) { _owner = owner; }

			public string this[Control control]
			{
				get { TabPage p = _owner.PageOf(control); return p == null ? null : p.Text; }
				set { TabPage p = _owner.PageOf(control); if (p != null) p.Text = value; }
			}
		}

		private class DocumentCollection : Collection<Control>
		{
			private readonly TabbedDocumentControl _owner;
			public DocumentCollection(TabbedDocumentControl owner) { _owner = owner; }

			protected override void InsertItem(int index, Control item)
			{
				base.InsertItem(index, item);
				TabPage page = new TabPage(item.Text);
				item.Dock = DockStyle.Fill;
				page.Controls.Add(item);
				_owner._pages[item] = page;
				_owner._tabs.TabPages.Insert(index, page);
			}

			protected override void RemoveItem(int index)
			{
				TabPage page = _owner.PageOf(this[index]);
				_owner._pages.Remove(this[index]);
				// Under Mono the page that takes a removed selected page's place stays hidden: another is selected first.
				if (page != null && page == _owner._tabs.SelectedTab && _owner._tabs.TabCount > 1) _owner._tabs.SelectedIndex = index > 0 ? index - 1 : 1;
				if (page != null) { page.Controls.Clear(); _owner._tabs.TabPages.Remove(page); page.Dispose(); }
				base.RemoveItem(index);
				_owner.RaiseIfChanged();
			}
		}
	}
}
