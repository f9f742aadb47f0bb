using System;
using System.Drawing;
using System.Windows.Forms;
using DalneVik;

namespace M8ImportSyncGuide
{
    public partial class ndButton
    {
        #region 鼠标事件

        private void ndButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.Image = m_imgMouseDown;
        }

        private void ndButton_MouseLeave(object sender, EventArgs e)
        {
            this.Image = m_imgMouseLeave;
        }

        private void ndButton_MouseMove(object sender, MouseEventArgs e)
        {
            // The hover image is set only with no button held, so the pressed image stays while
            // dragging.
            if (e.Button == MouseButtons.None)
                this.Image = m_imgMouseHover;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Releasing outside the button shows the leave image instead of hover.
            this.Image = ClientRectangle.Contains(e.Location) ? m_imgMouseHover : m_imgMouseLeave;
        }

        #endregion

        /// <summary>
        /// 按 ndSplit 九宫格拉伸当前状态的图片，再画上文字。
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            if (this.Image != null)
                PaintHelper.DrawImage(pe.Graphics, this.Image, ClientRectangle, new Padding(m_Split.Width1, m_Split.Height1, m_Split.Width2, m_Split.Height2));
            // When ndTextFont is unset, Font is used. A disabled button draws its text in gray.
            PaintHelper.DrawText(pe.Graphics, m_Text, ndTextFont ?? Font, ClientRectangle, Enabled ? m_TextColor : Color.Gray, m_TextAlign);
        }
    }
}
