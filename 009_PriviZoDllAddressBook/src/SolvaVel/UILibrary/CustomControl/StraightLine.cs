using System.Drawing;
using System.Windows.Forms;

namespace SolvaVel.UILibrary.CustomControl {
    public class StraightLine : Control {
        protected Pen pen;
        private StraightLineStyle lineStyle;
        private int lineWidth = 1;

        public StraightLineStyle LineStyle {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        public int LineWidth {
            get { return lineWidth; }
            set { lineWidth = value; }
        }

        public StraightLine() {
            // ResizeRedraw repaints the whole line on every resize, and
            // SupportsTransparentBackColor permits a transparent BackColor.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            // Not selectable, so the line never takes keyboard focus.
            SetStyle(ControlStyles.Selectable, false);
        }

        public enum StraightLineStyle {
            Horizontal = 0,
            Vertical = 1,
        }
    }
}
