// Stand-in for Infragistics.Win.UltraWinToolbars (Infragistics WinForms, not to be had): the toolbars
// of the Translator window (013) as WinForms ToolStrips; a click raises the manager's ToolClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Left, Right, Top, Bottom }

    public enum ToolbarStyle { WindowsXPToolbar }

    public enum RuntimeCustomizationOptions { None }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);

    public class ToolClickEventArgs : EventArgs
    {
        public ToolClickEventArgs(ToolBase tool) { Tool = tool; }

        public ToolBase Tool { get; private set; }
    }

    /// <summary>Small images of a tool.</summary>
    public class ToolAppearances
    {
        private readonly Appearance m_Appearance = new Appearance();

        public Appearance Appearance { get { return m_Appearance; } }
    }

    /// <summary>Properties every instance of a tool shares.</summary>
    public class SharedProps
    {
        private bool m_Enabled = true;
        private readonly ToolAppearances m_AppearancesSmall = new ToolAppearances();
        internal Action m_Changed;

        /// <summary>
        /// Caption is read only when the button is built; a later change does not reach the button,
        /// unlike Infragistics.
        /// </summary>
        public string Caption { get; set; }

        public bool Enabled { get { return m_Enabled; } set { m_Enabled = value; if (m_Changed != null) m_Changed(); } }

        public ToolAppearances AppearancesSmall { get { return m_AppearancesSmall; } }
    }

    public class ToolsCollectionBase : List<ToolBase> { }

    public abstract class ToolBase : Infragistics.Shared.SubObjectBase
    {
        private readonly SharedProps m_SharedProps = new SharedProps();
        internal UltraToolbarsManager m_Manager;

        protected ToolBase(string key) { Key = key; }

        public string Key { get; private set; }

        /// <summary>Position of the tool in its manager's Tools.</summary>
        public int Index { get { return m_Manager == null ? -1 : m_Manager.Tools.IndexOf(this); } }

        public SharedProps SharedProps { get { return m_SharedProps; } }

        public SharedProps SharedPropsInternal { get { return m_SharedProps; } }

        internal virtual ToolStripButton CreateItem()
        {
            ToolStripButton item = new ToolStripButton(SharedProps.Caption);
            item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            Action update = delegate
            {
                item.Enabled = SharedProps.Enabled;
                item.Image = SharedProps.AppearancesSmall.Appearance.Image;
            };
            SharedProps.m_Changed += update;
            SharedProps.AppearancesSmall.Appearance.m_Changed += delegate { update(); };
            update();
            item.Click += delegate { OnClick(); };
            return item;
        }

        internal virtual void OnClick()
        {
            m_Manager.OnToolClick(this);
        }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    /// <summary>A tool that stays pressed; setting Checked raises ToolClick, as a click does.</summary>
    public class StateButtonTool : ToolBase
    {
        private bool m_Checked;
        private ToolStripButton m_Item;

        /// <summary>
        /// The option set key is ignored, so checking one tool does not uncheck the others of its
        /// set as in Infragistics.
        /// </summary>
        public StateButtonTool(string key, string optionSetKey) : base(key) { }

        public bool Checked
        {
            get { return m_Checked; }
            set
            {
                if (m_Checked == value)
                    return;
                m_Checked = value;
                if (m_Item != null)
                    m_Item.Checked = value;
                if (m_Manager != null)
                    m_Manager.OnToolClick(this);
            }
        }

        internal override ToolStripButton CreateItem()
        {
            m_Item = base.CreateItem();
            m_Item.Checked = m_Checked;
            return m_Item;
        }

        internal override void OnClick()
        {
            Checked = !Checked;
        }
    }

    public class ToolbarSettings
    {
        public DefaultableBoolean AllowCustomize { get; set; }
        public DefaultableBoolean AllowDockBottom { get; set; }
        public DefaultableBoolean AllowDockLeft { get; set; }
        public DefaultableBoolean AllowDockRight { get; set; }
        public DefaultableBoolean AllowDockTop { get; set; }
        public DefaultableBoolean AllowFloating { get; set; }
        public DefaultableBoolean AllowHiding { get; set; }
    }

    public class UltraToolbar
    {
        private readonly ToolsCollectionBase m_Tools = new ToolsCollectionBase();
        private readonly ToolbarSettings m_Settings = new ToolbarSettings();

        /// <summary>
        /// The key is ignored; DockedColumn, DockedRow and Settings are only stored, and the
        /// toolbars stack in list order in the top dock area.
        /// </summary>
        public UltraToolbar(string key) { }

        public int DockedColumn { get; set; }
        public int DockedRow { get; set; }
        public bool ShowInToolbarList { get; set; }

        /// <summary>The tools shown on this toolbar (by key, sharing the manager's tools).</summary>
        public ToolsCollectionBase NonInheritedTools { get { return m_Tools; } }

        public ToolbarSettings Settings { get { return m_Settings; } }
    }

    /// <summary>Edge of the container where toolbars dock; the manager puts its toolbars in the top one.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition m_Position;

        public UltraToolbarsDockArea()
        {
            Size = Size.Empty;
        }

        public DockedPosition DockedPosition
        {
            get { return m_Position; }
            set
            {
                m_Position = value;
                Dock = value == DockedPosition.Left ? DockStyle.Left : value == DockedPosition.Right ? DockStyle.Right
                     : value == DockedPosition.Top ? DockStyle.Top : DockStyle.Bottom;
            }
        }

        public UltraToolbarsManager ToolbarsManager { get; set; }
    }

    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private readonly ToolsCollectionBase m_Tools = new ToolsCollectionBase();
        private readonly List<UltraToolbar> m_Toolbars = new List<UltraToolbar>();
        private readonly ToolbarSettings m_ToolbarSettings = new ToolbarSettings();

        public UltraToolbarsManager(IContainer container)
        {
            container.Add(this);
        }

        public event ToolClickEventHandler ToolClick;

        /// <summary>
        /// These manager settings are only stored and have no effect here, unlike Infragistics.
        /// </summary>
        public int DesignerFlags { get; set; }
        public Control DockWithinContainer { get; set; }
        public Color ImageTransparentColor { get; set; }
        public bool LockToolbars { get; set; }
        public bool MdiMergeable { get; set; }
        public RuntimeCustomizationOptions RuntimeCustomizationOptions { get; set; }
        public bool ShowQuickCustomizeButton { get; set; }
        public int ShowFullMenusDelay { get; set; }
        public ToolbarStyle Style { get; set; }

        public ToolsCollectionBase Tools { get { return m_Tools; } }

        public List<UltraToolbar> Toolbars { get { return m_Toolbars; } }

        public ToolbarSettings ToolbarSettings { get { return m_ToolbarSettings; } }

        public void BeginInit() { }

        /// <summary>Builds a ToolStrip per toolbar in the container's top dock area.</summary>
        public void EndInit()
        {
            foreach (ToolBase tool in m_Tools)
                tool.m_Manager = this;
            foreach (Control control in DockWithinContainer.Controls)
            {
                UltraToolbarsDockArea area = control as UltraToolbarsDockArea;
                if (area == null || area.ToolbarsManager != this || area.DockedPosition != DockedPosition.Top)
                    continue;
                foreach (UltraToolbar toolbar in m_Toolbars)
                {
                    ToolStrip strip = new ToolStrip();
                    strip.GripStyle = ToolStripGripStyle.Hidden;
                    strip.Dock = DockStyle.Top;
                    foreach (ToolBase instance in toolbar.NonInheritedTools)
                    {
                        ToolBase tool = m_Tools.Find(t => t.Key == instance.Key);
                        strip.Items.Add((tool ?? instance).CreateItem());
                    }
                    area.Height += strip.PreferredSize.Height;
                    area.Controls.Add(strip);
                }
            }
        }

        internal void OnToolClick(ToolBase tool)
        {
            if (ToolClick != null)
                ToolClick(this, new ToolClickEventArgs(tool));
        }
    }
}
