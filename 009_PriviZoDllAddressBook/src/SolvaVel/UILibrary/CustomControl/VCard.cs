/*
 * Paints a business-card style control: a title bar, an empty square frame on the left and, to its
 * right, the full name followed by labelled lines for company, department, job title, phones,
 * address, email and webpage. All values are set through properties and only read in OnPaint.
 * TitleText alone calls Invalidate, so other changes appear at the next repaint.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SolvaVel.UILibrary.CustomControl {
    public class VCard : UserControl {
        private Color titleBackgroundColor;
        private string titleText;
        private string fullName;
        private string company;
        private string department;
        private string jobTitle;
        private string mobileTelephoneNumber;
        private int spacing;
        private string businessTelephoneNumber;
        private int borderWidth;
        private Color borderColor;
        private string address;
        private string eMail;
        private string webPage;
        private Font nameFont;
        /// <summary>
        /// Default layout sizes in pixels: a title bar 20 high and a square frame 50 wide.
        /// </summary>
        private int titleHeight = 20;
        private int imageWidth = 50;
        private Font labelFont = new Font("Microsoft Yahei", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        private Font labelTextFont = new Font("Microsoft Yahei", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        private Color lableColor = Color.Gray;
        /// <summary>
        /// Padding around the drawn parts: Left offsets the title text, frame and text column, Top
        /// offsets the frame, and Vertical adds to the gap under the name.
        /// </summary>
        private Padding lableArea = new Padding(2);

        public int TitleHeight {
            set { titleHeight = value; }
        }

        public Color TitleBackgroundColor {
            get { return titleBackgroundColor; }
            set { titleBackgroundColor = value; }
        }

        public string FullName {
            get { return fullName; }
            set { fullName = value; }
        }

        public string Company {
            set { company = value; }
        }

        public string Department {
            set { department = value; }
        }

        public string JobTitle {
            set { jobTitle = value; }
        }

        public string MobileTelephoneNumber {
            get { return mobileTelephoneNumber; }
            set { mobileTelephoneNumber = value; }
        }

        public int Spacing {
            set { spacing = value; }
        }

        public int ImageWidth {
            set { imageWidth = value; }
        }

        public string BusinessTelephoneNumber {
            get { return businessTelephoneNumber; }
            set { businessTelephoneNumber = value; }
        }

        public int BorderWidth {
            set { borderWidth = value; }
        }

        public Color BorderColor {
            set { borderColor = value; }
        }

        public string Address {
            get { return address; }
            set { address = value; }
        }

        public string EMail {
            get { return eMail; }
            set { eMail = value; }
        }

        public string WebPage {
            get { return webPage; }
            set { webPage = value; }
        }

        public Font NameFont {
            set { nameFont = value; }
        }

        public Font LabelFont {
            set { labelFont = value; }
        }

        public Font LabelTextFont {
            set { labelTextFont = value; }
        }

        public Color LableColor {
            set { lableColor = value; }
        }

        public Padding LableArea {
            set { lableArea = value; }
        }

        public string TitleText {
            get { return titleText; }
            set { titleText = value; Invalidate(); }
        }

        /// <summary>
        /// 画名片：边框、标题栏、左边的头像栏，右边的姓名和各项（标签与内容，空的项不画）
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            // An unset (Empty) title colour falls back to the system ActiveCaption colour.
            using (SolidBrush title = new SolidBrush(titleBackgroundColor.IsEmpty ? SystemColors.ActiveCaption : titleBackgroundColor))
                g.FillRectangle(title, 0, 0, Width, titleHeight);
            // The title uses labelFont in white and is cut with an ellipsis when too long.
            TextRenderer.DrawText(g, titleText, labelFont, new Rectangle(lableArea.Left, 0, Width, titleHeight), Color.White,
                TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            Rectangle image = new Rectangle(lableArea.Left, titleHeight + lableArea.Top, imageWidth, imageWidth);
            g.DrawRectangle(Pens.Silver, image);
            // With the defaults and spacing 0, the frame is (2, 22, 50, 50), so x = 52 + 2 + 0 =
            // 54 and y = 22.
            int x = image.Right + lableArea.Left + spacing, y = image.Top;
            TextRenderer.DrawText(g, fullName, nameFont, new Point(x, y), ForeColor);
            // The first labelled line starts below the name at nameFont.Height plus spacing plus
            // lableArea.Vertical, which adds 4 pixels with the default padding.
            y += nameFont.Height + spacing + lableArea.Vertical;
            string[,] lines = { { "公司", company }, { "部门", department }, { "职务", jobTitle }, { "手机", mobileTelephoneNumber },
                { "电话", businessTelephoneNumber }, { "地址", address }, { "邮件", eMail }, { "网址", webPage } };
            for (int i = 0; i < lines.GetLength(0); i++) {
                // Empty or null values are skipped, and the next line moves up to take their
                // place.
                if (string.IsNullOrEmpty(lines[i, 1]))
                    continue;
                // The label, with a full-width colon, is measured so that the value starts right
                // after it and gets the rest of the width, ending in an ellipsis if it doesn't
                // fit.
                Size label = TextRenderer.MeasureText(lines[i, 0] + "：", labelFont);
                TextRenderer.DrawText(g, lines[i, 0] + "：", labelFont, new Point(x, y), lableColor);
                TextRenderer.DrawText(g, lines[i, 1], labelTextFont, new Rectangle(x + label.Width, y, Width - x - label.Width, label.Height),
                    ForeColor, TextFormatFlags.EndEllipsis);
                y += label.Height + spacing;
            }
            // The border rectangle is inset by half the pen width so a wide border stays inside
            // the control; width 4 draws from (2, 2) with size Width − 4 by Height − 4.
            if (borderWidth > 0)
                using (Pen pen = new Pen(borderColor, borderWidth))
                    g.DrawRectangle(pen, borderWidth / 2, borderWidth / 2, Width - borderWidth, Height - borderWidth);
        }

        public VCard() {
            nameFont = new Font("Microsoft Yahei", 16f, FontStyle.Bold, GraphicsUnit.Pixel);
            // Double buffering with UserPaint avoids flicker while OnPaint clears and redraws
            // everything.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
