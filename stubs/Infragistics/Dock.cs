// Stand-in for Infragistics.Win.UltraWinDock (Infragistics WinForms, not to be had): the dockable panes
// of the Translator window (013) as docked WinForms panels with splitters; panes show and close, and the
// layout (which panes are closed, their sizes) is saved to and loaded from XML.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { DockedLeft, DockedTop }

    public enum CaptionStyle { Dynamic }

    public enum PaneDoubleClickAction { Unpin }

    public enum DockAreaLayoutStyle { FillContainer }

    public enum WindowStyle { ToolWindow }

    /// <summary>
    /// These settings are only stored in this stub. Nothing here reads them, so no pane can be
    /// dragged, floated, tabbed, pinned or closed from its caption. In Infragistics these settings
    /// decide what the user may do with a pane.
    /// </summary>
    public class PaneSettings
    {
        public DefaultableBoolean AllowClose { get; set; }
        public DefaultableBoolean AllowDockAsTab { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowDragging { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowMaximize { get; set; }
        public DefaultableBoolean AllowMinimize { get; set; }
        public DefaultableBoolean AllowPin { get; set; }
        public PaneDoubleClickAction DoubleClickAction { get; set; }
    }

    public abstract class DockablePaneBase
    {
        private readonly PaneSettings m_Settings = new PaneSettings();

        protected DockablePaneBase(Guid id) { Id = id; }

        internal Guid Id { get; private set; }

        public PaneSettings Settings { get { return m_Settings; } }
        public Size Size { get; set; }
        public string Text { get; set; }
        public bool Closed { get; set; }
    }

    /// <summary>A pane that shows one control.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        internal DockAreaPane m_Area;
        internal UltraDockManager m_Manager;

        /// <summary>
        /// This stub ignores the floating and docked parent ids and indexes. A pane belongs to
        /// whichever area lists it in Panes. In Infragistics these arguments place the pane in its
        /// floating and docked parents.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex)
            : base(id) { }

        public Control Control { get; set; }
        public Rectangle OriginalControlBounds { get; set; }

        public bool IsVisible { get { return !Closed && !m_Area.Closed; } }

        public void Close()
        {
            Closed = true;
            m_Manager.Arrange();
        }

        public void Show()
        {
            Closed = false;
            m_Area.Closed = false;
            m_Manager.Arrange();
        }
    }

    /// <summary>An area docked to an edge of the host that holds panes.</summary>
    public class DockAreaPane : DockablePaneBase
    {
        private readonly PaneSettings m_DefaultPaneSettings = new PaneSettings();
        private readonly List<DockablePaneBase> m_Panes = new List<DockablePaneBase>();
        internal Control m_Host;
        internal Splitter m_Splitter;

        public DockAreaPane(DockedLocation location, Guid id) : base(id) { DockedLocation = location; }

        internal DockedLocation DockedLocation { get; private set; }
        public PaneSettings DefaultPaneSettings { get { return m_DefaultPaneSettings; } }
        public Guid DockedBefore { get; set; }
        public List<DockablePaneBase> Panes { get { return m_Panes; } }
        public Size UnfilledSize { get; set; }

        internal bool IsShown
        {
            get { return !Closed && m_Panes.Exists(p => !p.Closed); }
        }
    }

    public class DockableWindow : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class WindowDockingArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    public class UnpinnedTabArea : Panel
    {
        public UltraDockManager Owner { get; set; }
    }

    /// <summary>Holds unpinned panes; none are unpinned here, so it stays hidden.</summary>
    public class AutoHideControl : Panel
    {
        public AutoHideControl() { Visible = false; }

        public UltraDockManager Owner { get; set; }
    }

    public class UltraDockManager : Component, ISupportInitialize
    {
        private readonly List<DockAreaPane> m_DockAreas = new List<DockAreaPane>();
        private readonly PaneSettings m_DefaultPaneSettings = new PaneSettings();

        public UltraDockManager(IContainer container)
        {
            container.Add(this);
        }

        public bool AllowDrop { get; set; }
        public CaptionStyle CaptionStyle { get; set; }
        public PaneSettings DefaultPaneSettings { get { return m_DefaultPaneSettings; } }
        public List<DockAreaPane> DockAreas { get { return m_DockAreas; } }
        public Control HostControl { get; set; }
        public DockAreaLayoutStyle LayoutStyle { get; set; }
        public bool ShowCloseButton { get; set; }
        public bool ShowDisabledButtons { get; set; }
        public DefaultableBoolean ShowMenuButton { get; set; }
        public bool ShowPinButton { get; set; }
        public bool UseDefaultContextMenus { get; set; }
        public WindowStyle WindowStyle { get; set; }

        public void BeginInit() { }

        /// <summary>Puts each pane's control in its window and docks the areas on the host.</summary>
        public void EndInit()
        {
            foreach (DockAreaPane area in m_DockAreas)
            {
                foreach (DockablePaneBase pane in area.Panes)
                {
                    DockableControlPane controlPane = pane as DockableControlPane;
                    if (controlPane == null || controlPane.Control == null)
                        continue;
                    controlPane.m_Area = area;
                    controlPane.m_Manager = this;
                    Control window = controlPane.Control.Parent;
                    controlPane.Control.Dock = DockStyle.Fill;
                    window.Dock = DockStyle.Fill;
                    if (!string.IsNullOrEmpty(controlPane.Text))
                    {
                        Label caption = new Label();
                        caption.Text = controlPane.Text;
                        caption.Dock = DockStyle.Top;
                        caption.Height = 20;
                        caption.TextAlign = ContentAlignment.MiddleLeft;
                        caption.BackColor = SystemColors.ActiveCaption;
                        caption.ForeColor = SystemColors.ActiveCaptionText;
                        window.Controls.Add(caption);
                    }
                    area.m_Host = window.Parent;
                }
                if (area.m_Host != null)
                {
                    area.m_Splitter = new Splitter();
                    area.m_Splitter.SplitterMoved += delegate
                    {
                        area.Size = area.m_Host.Size;
                        if (!area.UnfilledSize.IsEmpty)
                            area.UnfilledSize = area.Size;
                    };
                    HostControl.Controls.Add(area.m_Splitter);
                }
            }
            Arrange();
        }

        /// <summary>
        /// Docks the shown areas in order, each taking its size along its edge (at most half of what is
        /// left); the last shown area fills the rest of the host.
        /// </summary>
        internal void Arrange()
        {
            DockAreaPane last = m_DockAreas.FindLast(a => a.m_Host != null && a.IsShown);
            Size left = HostControl.ClientSize;
            HostControl.SuspendLayout();
            foreach (DockAreaPane area in m_DockAreas)
            {
                if (area.m_Host == null)
                    continue;
                bool fill = area == last;
                bool onLeft = area.DockedLocation == DockedLocation.DockedLeft;
                area.m_Host.Visible = area.IsShown;
                area.m_Splitter.Visible = area.IsShown && !fill;
                area.m_Host.Dock = fill ? DockStyle.Fill : onLeft ? DockStyle.Left : DockStyle.Top;
                area.m_Splitter.Dock = onLeft ? DockStyle.Left : DockStyle.Top;
                Size size = (fill || area.UnfilledSize.IsEmpty) ? area.Size : area.UnfilledSize;
                if (area.IsShown && !fill && onLeft)
                {
                    area.m_Host.Width = Math.Min(size.Width, Math.Max(left.Width / 2, 1));
                    left.Width -= area.m_Host.Width;
                }
                else if (area.IsShown && !fill)
                {
                    area.m_Host.Height = Math.Min(size.Height, Math.Max(left.Height / 2, 1));
                    left.Height -= area.m_Host.Height;
                }
                area.m_Host.BringToFront();
                area.m_Splitter.BringToFront();
            }
            HostControl.ResumeLayout(true);
        }

        public DockableControlPane PaneFromControl(Control control)
        {
            foreach (DockAreaPane area in m_DockAreas)
                foreach (DockablePaneBase pane in area.Panes)
                    if (pane is DockableControlPane && ((DockableControlPane)pane).Control == control)
                        return (DockableControlPane)pane;
            return null;
        }

        /// <summary>Writes each area and pane: its id, whether it is closed, and its size.</summary>
        public void SaveAsXML(string fileName)
        {
            // The layout is written in this stub's own XML form, which keeps only each pane's id,
            // closed flag and size. The layout of Infragistics also keeps floating, tabbed and
            // pinned state.
            XmlDocument doc = new XmlDocument();
            XmlElement root = (XmlElement)doc.AppendChild(doc.CreateElement("DockLayout"));
            foreach (DockAreaPane area in m_DockAreas)
            {
                List<DockablePaneBase> panes = new List<DockablePaneBase>(area.Panes);
                panes.Insert(0, area);
                foreach (DockablePaneBase pane in panes)
                {
                    XmlElement element = (XmlElement)root.AppendChild(doc.CreateElement("Pane"));
                    element.SetAttribute("Id", pane.Id.ToString());
                    element.SetAttribute("Closed", pane.Closed.ToString());
                    element.SetAttribute("Width", pane.Size.Width.ToString(CultureInfo.InvariantCulture));
                    element.SetAttribute("Height", pane.Size.Height.ToString(CultureInfo.InvariantCulture));
                }
            }
            doc.Save(fileName);
        }

        /// <summary>Reads a layout written by SaveAsXML and docks the areas again.</summary>
        public void LoadFromXML(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(fileName);
            foreach (DockAreaPane area in m_DockAreas)
            {
                List<DockablePaneBase> panes = new List<DockablePaneBase>(area.Panes);
                panes.Insert(0, area);
                foreach (DockablePaneBase pane in panes)
                {
                    XmlElement element = (XmlElement)doc.SelectSingleNode("/DockLayout/Pane[@Id='" + pane.Id + "']");
                    if (element == null)
                        continue;
                    pane.Closed = bool.Parse(element.GetAttribute("Closed"));
                    pane.Size = new Size(int.Parse(element.GetAttribute("Width"), CultureInfo.InvariantCulture),
                                         int.Parse(element.GetAttribute("Height"), CultureInfo.InvariantCulture));
                }
                if (area.m_Host != null && !area.UnfilledSize.IsEmpty)
                    area.UnfilledSize = area.Size;
            }
            Arrange();
        }
    }
}
