/*
 * Paints a single horizontal or vertical line through the centre of the control in ForeColor with
 * LineWidth; changing either property repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolvaVel.UILibrary.CustomControl {
    public class StraightLine : Control {
        protected Pen pen;
        private StraightLineStyle lineStyle;
        private int lineWidth = 1;

        public StraightLineStyle LineStyle {
            get { return lineStyle; }
            set { lineStyle = value; Invalidate(); }
        }

        public int LineWidth {
            get { return lineWidth; }
            set { lineWidth = value; Invalidate(); }
        }

        public StraightLine() {
            // ResizeRedraw repaints on every resize so the line stays centred; turning Selectable
            // off keeps the control from taking focus.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.Selectable, false);
        }

        /// <summary>
        /// 以前景色在控件中间画一条横线或竖线
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            // A fresh pen is made and disposed on each paint, so ForeColor and width changes show.
            // With Height 9, integer division puts a horizontal line at y = 4.
            using (pen = new Pen(ForeColor, lineWidth)) {
                if (lineStyle == StraightLineStyle.Horizontal)
                    e.Graphics.DrawLine(pen, 0, Height / 2, Width, Height / 2);
                else
                    e.Graphics.DrawLine(pen, Width / 2, 0, Width / 2, Height);
            }
        }

        public enum StraightLineStyle {
            Horizontal = 0,
            Vertical = 1,
        }
    }
}
