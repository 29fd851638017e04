/*
 * Declares a three-value enum for choosing a vertical position.
 */
using System.Drawing;
using System.Windows.Forms;
using Color = System.Drawing.Color;
using Point = System.Drawing.Point;

namespace TreeView.Controls.Tree
{
    public enum VerticalAlignment
    {
        /// <summary>
        /// As the zero value, Top is the enum's default.
        /// </summary>
        Top,
        Bottom,
        Center
    }
}
