/*
 * Holds what is needed to draw and identify one push button of a custom-painted message box:
 * caption, font, text color and alignment, bounding rectangle, visual push state and the dialog
 * result the button stands for. The result is fixed at construction and only readable afterwards,
 * while caption, rectangle and state can be changed later through their setters.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DalneVik.PelriRix
{
    internal class ButtonInfo
    {
        private bool _buttonEnable;
        private Color _backColor;
        private Color _textColor;
        private System.Drawing.ContentAlignment _textAlignment;
        private Font _font;
        private String _text;
        private Rectangle _rect;
        private PushButtonState _buttonState;
        /// <summary>
        /// Assigned only in the constructor and exposed through a getter with no setter, so a
        /// button keeps the result it was created with.
        /// </summary>
        private DialogResult _buttonResult;

        public bool ButtonEnable
        {
            set
            {
                _buttonEnable = value;
            }
        }

        public Color BackColor
        {
            set
            {
                _backColor = value;
            }
        }

        public Color TextColor
        {
            get { return _textColor; }
            set
            {
                _textColor = value;
            }
        }

        public Font TextFont
        {
            get { return _font; }
            set
            {
                _font = value;
            }
        }

        public System.Drawing.ContentAlignment TextAlignment
        {
            get { return _textAlignment; }
            set
            {
                _textAlignment = value;
            }
        }

        public Rectangle ButtonRect
        {
            get { return _rect; }
            set
            {
                _rect = value;
            }
        }


        public String ButtonText
        {
            get { return _text; }
            set
            {
                _text = value;
            }
        }

        public PushButtonState ButtonState
        {
            get { return _buttonState; }
            set
            {
                _buttonState = value;
            }
        }

        public DialogResult ButtonResult
        {
            get { return _buttonResult; }
        }

        /// <summary>
        /// A new button starts in the Normal push state; its rectangle stays empty until the
        /// three-argument constructor or ButtonRect sets it.
        /// </summary>
        public ButtonInfo(String text, DialogResult buttonResult)
        {
            _text = text;
            ButtonState = PushButtonState.Normal;
            _buttonResult = buttonResult;
        }

        /// <summary>
        /// Chains to the two-argument constructor first, so text, state and result are set before
        /// the rectangle is stored.
        /// </summary>
        public ButtonInfo(String text, Rectangle rect, DialogResult buttonResult) : this(text, buttonResult)
        {
            _rect = rect;
        }
    }
}
