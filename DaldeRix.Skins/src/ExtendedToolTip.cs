using System.Drawing;
using System.Windows.Forms;

namespace DaldeRix.Skins;

internal class ExtendedToolTip : ToolTip
{
    private Font _font;
    private Point _location;
    private int _minWidth;

    public ExtendedToolTip()
    {
        _minWidth = 200;
        // OwnerDraw must be true for the Draw handler below to be raised.
        OwnerDraw = true;
        Draw += ExtendedToolTip_Draw;
        Popup += ExtendedToolTip_Popup;
    }

    public Font Font
    {
        get => _font;
        set => _font = value;
    }

    public Point Location => _location;

    public int MinWidth
    {
        get => _minWidth;
        set => _minWidth = value;
    }

    private TextFormatFlags TextFormatFlags => TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak;

    public void Show(string text, IWin32Window window, Point location)
    {
        // Stored before base.Show so that Popup, raised while the tip is shown, can use this point
        // relative to the control as its anchor.
        _location = location;
        base.Show(text, window, location);
    }

    private Font GetFont(Control control)
    {
        // An explicit Font wins; otherwise the control's font is used, for both measuring and
        // drawing.
        if (Font != null) return Font;
        return control.Font;
    }

    private void ExtendedToolTip_Draw(object sender, DrawToolTipEventArgs e)
    {
        var font = GetFont(e.AssociatedControl);
        // The args are rebuilt so that painting uses the chosen font and the tooltip's own colors.
        var drawToolTipEventArgs = new DrawToolTipEventArgs(e.Graphics, e.AssociatedWindow, e.AssociatedControl,
            e.Bounds, e.ToolTipText, BackColor, ForeColor, font);
        drawToolTipEventArgs.DrawBackground();
        drawToolTipEventArgs.DrawBorder();
        drawToolTipEventArgs.DrawText(TextFormatFlags);
    }

    private void ExtendedToolTip_Popup(object sender, PopupEventArgs e)
    {
        // The point is converted through screen coordinates to find its X within the parent form.
        var point = e.AssociatedControl.PointToScreen(Location);
        var parentForm = e.AssociatedControl.FindForm();
        var clPoint = parentForm.PointToClient(point);
        // This is the room left to the form's right edge, less 5 pixels; for example, width 600
        // and X 450 give 145, which is raised to MinWidth 200.
        var maxWidth = parentForm.Width - clPoint.X - 5;
        if (maxWidth < MinWidth) maxWidth = MinWidth;
        var text = GetToolTip(e.AssociatedControl);
        // The same flags as DrawText are used, so the wrapping matches the painted text.
        var size = TextRenderer.MeasureText(text, GetFont(e.AssociatedControl), new Size(maxWidth, 300),
            TextFormatFlags);
        size.Height += 4;
        e.ToolTipSize = size;
    }
}
