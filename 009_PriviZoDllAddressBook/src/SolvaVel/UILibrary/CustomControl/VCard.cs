using System.Drawing;
using System.Windows.Forms;

namespace SolvaVel.UILibrary.CustomControl {
    /// <summary>
    /// Most properties are write-only. Their values are read only inside the control.
    /// </summary>
    public class VCard : UserControl {
        private Color titleBackgroundColor;
        private string titleText;
        private string fullName;
        private string company;
        private string department;
        private string jobTitle;
        private string mobileTelephoneNumber;
        /// <summary>
        /// spacing and borderWidth start at 0, and the colours start as Color.Empty, until callers
        /// assign them.
        /// </summary>
        private int spacing;
        private string businessTelephoneNumber;
        private int borderWidth;
        private Color borderColor;
        private string address;
        private string eMail;
        private string webPage;
        private Font nameFont;
        private int titleHeight = 20;
        private int imageWidth = 50;
        /// <summary>
        /// GraphicsUnit.Pixel fixes the size at 12 pixels, so screen DPI does not change the height
        /// as it would for point sizes.
        /// </summary>
        private Font labelFont = new Font("Microsoft Yahei", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        /// <summary>
        /// Same face, style and pixel size as labelFont by default, but the two fonts are set
        /// independently.
        /// </summary>
        private Font labelTextFont = new Font("Microsoft Yahei", 12f, FontStyle.Bold, GraphicsUnit.Pixel);
        private Color lableColor = Color.Gray;
        /// <summary>
        /// Padding(2) gives 2 on all four sides.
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

        public VCard() {
            // Set in the constructor body, which runs after the field initializers. The name is
            // drawn at 16 pixels, larger than the 12-pixel label fonts.
            nameFont = new Font("Microsoft Yahei", 16f, FontStyle.Bold, GraphicsUnit.Pixel);
            // UserPaint and AllPaintingInWmPaint route all drawing through the paint handler, and
            // double buffering draws off screen to avoid flicker.
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.OptimizedDoubleBuffer, true);
        }
    }
}
