/*
 * Holds the state for drawing one checkbox inside the custom-painted message box: label, font,
 * colors, alignment, bounding rectangle, the renderer's CheckBoxState and the logical CheckState.
 * Only the rectangle and label can be read back; the other members are set through write-only
 * properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DalneVik.PelriRix
{
    internal class CheckBoxInfo
    {
        private bool _checkboxEnable;
        private Color _backColor;
        private Color _textColor;
        private System.Drawing.ContentAlignment _textAlignment;
        private Font _font;
        private String _text;
        private Rectangle _rect;
        private CheckBoxState _checkboxState;
        private CheckState _checkState;

        public bool CheckBoxEnable
        {
            set
            {
                _checkboxEnable = value;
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
            set
            {
                _textColor = value;
            }
        }

        public Font TextFont
        {
            set
            {
                _font = value;
            }
        }

        public System.Drawing.ContentAlignment TextAlignment
        {
            set
            {
                _textAlignment = value;
            }
        }

        /// <summary>
        /// The only members readable from outside are this rectangle and the label text.
        /// </summary>
        public Rectangle CheckBoxRect
        {
            get { return _rect; }
            set
            {
                _rect = value;
            }
        }


        public String CheckBoxText
        {
            get { return _text; }
            set
            {
                _text = value;
            }
        }

        public CheckBoxState CheckBoxState
        {
            set
            {
                _checkboxState = value;
            }
        }

        public CheckState CheckState
        {
            set
            {
                _checkState = value;
            }
        }

        /// <summary>
        /// Sets the renderer state and the logical check state together, so they start out
        /// consistent: true gives CheckedNormal with Checked, false gives UncheckedNormal with
        /// Unchecked. The later setters change each one on its own, so callers must update both to
        /// keep them in step.
        /// </summary>
        public CheckBoxInfo(string text, bool check)
        {
            if (check)
            {
                _checkboxState = CheckBoxState.CheckedNormal;
                _checkState = CheckState.Checked;
            }
            else
            {
                _checkboxState = CheckBoxState.UncheckedNormal;
                _checkState = CheckState.Unchecked;
            }
            _text = text;
        }
    }
}
