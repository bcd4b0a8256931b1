// Stand-in for Infragistics.Win / Infragistics.Shared (Infragistics WinForms, not to be had):
// only the members the Translator window (013) calls.
using System;
using System.Drawing;

namespace Infragistics.Shared
{
    /// <summary>Base of the designer sub-objects (tools).</summary>
    public class SubObjectBase
    {
        /// <summary>Name of the sub-object whose resources the designer applies.</summary>
        public string ForceApplyResources { get; set; }
    }
}

namespace Infragistics.Win
{
    public enum DefaultableBoolean { Default, True, False }

    public enum UIElementBorderStyle { Default, Dotted, Solid }

    public enum HAlign { Default, Left, Center }

    public enum TextTrimming { Default, EllipsisPath }

    /// <summary>
    /// Look of a node, row, cell or tool. The control that owns it is told of each change
    /// (by property name) and carries it to the WinForms control that shows it.
    /// </summary>
    public class Appearance
    {
        private Color m_BackColor, m_ForeColor;
        private Image m_Image;
        private HAlign m_TextHAlign, m_ImageHAlign;
        internal Action<Appearance, string> m_Changed;

        public Color BackColor { get { return m_BackColor; } set { m_BackColor = value; Changed("BackColor"); } }
        public Color ForeColor { get { return m_ForeColor; } set { m_ForeColor = value; Changed("ForeColor"); } }
        public Image Image { get { return m_Image; } set { m_Image = value; Changed("Image"); } }
        public HAlign TextHAlign { get { return m_TextHAlign; } set { m_TextHAlign = value; Changed("TextHAlign"); } }
        public HAlign ImageHAlign { get { return m_ImageHAlign; } set { m_ImageHAlign = value; Changed("ImageHAlign"); } }
        public TextTrimming TextTrimming { get; set; }

        public void ResetBackColor()
        {
            BackColor = Color.Empty;
        }

        private void Changed(string property)
        {
            if (m_Changed != null)
                m_Changed(this, property);
        }
    }
}
