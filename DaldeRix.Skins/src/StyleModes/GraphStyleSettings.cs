/*
 * Base for graph painting styles. It keeps the GraphControl given at construction, exposes it to
 * subclasses that implement Paint and PaintBackground, and forwards Invalidate to it.
 */
using System.Windows.Forms;

namespace DaldeRix.Skins.StyleModes
{
    public abstract class GraphStyleSettings
    {
        private GraphControl _control;

        public abstract void Paint(PaintEventArgs pe);
        public abstract void PaintBackground(PaintEventArgs pe);

        public GraphStyleSettings(GraphControl control)
        {
            _control = control;
        }

        public GraphControl Control
        {
            get { return _control; }
        }

        protected void Invalidate()
        {
            Control.Invalidate();
        }
    }
}
