using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// A TabControl that draws its own tab headers: caption in HeaderFont at HeaderAlignment, always
/// horizontal, so tabs on the left read as a menu. SetControlType picks the colours.
/// </summary>
public class TabControlEx : System.Windows.Forms.TabControl
{
    private ContentAlignment m_HeaderAlignment = ContentAlignment.MiddleCenter;
    private Font m_HeaderFont = null;
    private int m_ControlType = 1;

    public TabControlEx()
    {
        this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        this.DrawMode = TabDrawMode.OwnerDrawFixed;
    }

    public ContentAlignment HeaderAlignment
    {
        get { return m_HeaderAlignment; }
        set
        {
            m_HeaderAlignment = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Font of the tab captions; the control's Font stays for the pages. Null means Font.
    /// </summary>
    public Font HeaderFont
    {
        get { return m_HeaderFont ?? Font; }
        set
        {
            m_HeaderFont = value;
            Invalidate();
        }
    }

    /// <summary>
    /// Width taken by the tab strip beside the pages: the tab length when the tabs stand at the
    /// left or right, otherwise 0.
    /// </summary>
    public int HeaderWidth
    {
        get { return (Alignment == TabAlignment.Left || Alignment == TabAlignment.Right) ? ItemSize.Height : 0; }
    }

    /// <summary>
    /// Picks the colour set: 2 is the side menu of Preferences (blue caption on the selected
    /// page's colour), any other value plain tabs.
    /// </summary>
    public void SetControlType(int type)
    {
        m_ControlType = type;
        Invalidate();
    }

    protected override void OnDrawItem(DrawItemEventArgs e)
    {
        if (e.Index < 0 || e.Index >= TabPages.Count)
            return;
        bool selected = (e.Index == SelectedIndex);
        Color back, fore;
        if (m_ControlType == 2)
        {
            back = selected ? Color.FromArgb(251, 251, 251) : Color.FromArgb(238, 243, 249);
            fore = selected ? Color.FromArgb(0, 113, 188) : Color.FromArgb(64, 64, 64);
        }
        else
        {
            back = selected ? Color.White : Color.FromArgb(213, 228, 239);
            fore = Color.Black;
        }
        using (SolidBrush brush = new SolidBrush(back))
        {
            e.Graphics.FillRectangle(brush, e.Bounds);
        }
        TextRenderer.DrawText(e.Graphics, TabPages[e.Index].Text, HeaderFont, Rectangle.Inflate(e.Bounds, -4, 0), fore,
            AlignmentFlags(m_HeaderAlignment) | TextFormatFlags.SingleLine);
        base.OnDrawItem(e);
    }

    private static TextFormatFlags AlignmentFlags(ContentAlignment align)
    {
        TextFormatFlags flags = TextFormatFlags.VerticalCenter;
        if (align == ContentAlignment.TopLeft || align == ContentAlignment.TopCenter || align == ContentAlignment.TopRight)
            flags = TextFormatFlags.Top;
        else if (align == ContentAlignment.BottomLeft || align == ContentAlignment.BottomCenter || align == ContentAlignment.BottomRight)
            flags = TextFormatFlags.Bottom;
        if (align == ContentAlignment.TopLeft || align == ContentAlignment.MiddleLeft || align == ContentAlignment.BottomLeft)
            return flags | TextFormatFlags.Left;
        if (align == ContentAlignment.TopRight || align == ContentAlignment.MiddleRight || align == ContentAlignment.BottomRight)
            return flags | TextFormatFlags.Right;
        return flags | TextFormatFlags.HorizontalCenter;
    }
}
