using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace DalneVik.PelriRix
{
    public partial class NdMessageBox
    {
        private int _defaultButtonIndex;
        private int _captionHeight;
        private ButtonInfo _hotButton;
        private bool _closePressed;

        private static readonly Dictionary<MessageBoxButtons, DialogResult[]> Answers = new Dictionary<MessageBoxButtons, DialogResult[]>
        {
            { MessageBoxButtons.OK, new[] { DialogResult.OK } },
            { MessageBoxButtons.OKCancel, new[] { DialogResult.OK, DialogResult.Cancel } },
            { MessageBoxButtons.YesNo, new[] { DialogResult.Yes, DialogResult.No } },
            { MessageBoxButtons.YesNoCancel, new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel } },
            { MessageBoxButtons.RetryCancel, new[] { DialogResult.Retry, DialogResult.Cancel } },
            { MessageBoxButtons.AbortRetryIgnore, new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore } },
        };

        private static readonly Dictionary<DialogResult, string> AnswerTexts = new Dictionary<DialogResult, string>
        {
            { DialogResult.OK, "确定" }, { DialogResult.Cancel, "取消" }, { DialogResult.Yes, "是" }, { DialogResult.No, "否" },
            { DialogResult.Retry, "重试" }, { DialogResult.Abort, "中止" }, { DialogResult.Ignore, "忽略" },
        };

        /// <summary>
        /// Builds the buttons for the MessageBoxButtons value and lays out the caption, close box,
        /// icon, message, checkbox and button row; the client size follows from them.
        /// </summary>
        private void InitDialog()
        {
            _ltButtons.Clear();
            foreach (DialogResult result in Answers[_messageButton])
            {
                ButtonInfo b = new ButtonInfo(AnswerTexts[result], result);
                b.ButtonEnable = true;
                b.TextFont = Font;
                b.TextColor = ForeColor;
                b.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
                _ltButtons.Add(b);
            }
            // Closing by the close box or Esc answers Cancel where the box has it, else the last button.
            _defaultResult = _ltButtons[_ltButtons.Count - 1].ButtonResult;
            foreach (ButtonInfo b in _ltButtons)
                if (b.ButtonResult == DialogResult.Cancel)
                    _defaultResult = DialogResult.Cancel;
            _defaultButtonIndex = (int)_messageDefaultButton >> 8;
            if (_defaultButtonIndex >= _ltButtons.Count)
                _defaultButtonIndex = 0;
            _ltButtons[_defaultButtonIndex].ButtonState = PushButtonState.Default;

            Text = _title;
            Size closeSize = mSkin != null && !mSkin.CloseBoxSize.IsEmpty ? mSkin.CloseBoxSize : new Size(CloseButtonWidth, CloseButtonWidth);
            _captionHeight = Math.Max(closeSize.Height, Font.Height) + ItemSip;
            bool hasIcon = _messageIcon != MessageBoxIcon.None;
            int top = _captionHeight + ItemSip;
            m_IconRect = hasIcon ? new Rectangle(ItemSip, top, IconWidth, IconWidth) : Rectangle.Empty;
            int textLeft = hasIcon ? m_IconRect.Right + ItemSip : ItemSip;
            Size textSize = TextRenderer.MeasureText(_message ?? "", Font, new Size(_maxStringWidth, 0), TextFormatFlags.WordBreak);
            m_TextRect = new Rectangle(textLeft, top, textSize.Width + TextSip, Math.Max(textSize.Height, m_IconRect.Height));
            int bottom = m_TextRect.Bottom + ItemSip;
            int width = m_TextRect.Right + ItemSip;
            if (_showCheckBox)
            {
                Size checkSize = TextRenderer.MeasureText(_checkboxInfo.CheckBoxText ?? "", Font);
                _checkboxInfo.CheckBoxRect = new Rectangle(textLeft, bottom, checkSize.Width + 20, Math.Max(checkSize.Height, 14) + 4);
                bottom = _checkboxInfo.CheckBoxRect.Bottom + ItemSip;
                width = Math.Max(width, _checkboxInfo.CheckBoxRect.Right + ItemSip);
            }
            int rowWidth = _ltButtons.Count * (_buttonSize.Width + ButtonSip) - ButtonSip;
            width = Math.Max(width, rowWidth + 2 * m_DialogButtonRelativeLocation.X);
            width = Math.Max(width, TextRenderer.MeasureText(_title ?? "", Font).Width + closeSize.Width + 3 * ItemSip);
            ClientSize = new Size(width, bottom + _buttonSize.Height + m_DialogButtonRelativeLocation.Y);

            int x = m_DialogButtonsAnchorTo == ButtonAnchorTo.Left ? m_DialogButtonRelativeLocation.X
                : m_DialogButtonsAnchorTo == ButtonAnchorTo.Right ? width - rowWidth - m_DialogButtonRelativeLocation.X
                : (width - rowWidth) / 2;
            foreach (ButtonInfo b in _ltButtons)
            {
                b.ButtonRect = new Rectangle(new Point(x, bottom), _buttonSize);
                x += _buttonSize.Width + ButtonSip;
            }
            int closeX = m_CaptionButtonsAnchorTo == ButtonAnchorTo.Left ? m_CaptionButtonRelativeLocation.X + TextSip
                : width - closeSize.Width - TextSip - m_CaptionButtonRelativeLocation.X;
            m_CloseRect = new Rectangle(new Point(closeX, (_captionHeight - closeSize.Height) / 2 + m_CaptionButtonRelativeLocation.Y), closeSize);
        }

        private void NdMessageBox_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
                DialogResult = _defaultResult;
        }

        /// <summary>
        /// Answers with the result and closes the box.
        /// </summary>
        private void EndDialog(DialogResult result)
        {
            DialogResult = result;
            Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            // Properties set after construction take part in the layout.
            InitDialog();
            base.OnLoad(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                EndDialog(_ltButtons[_defaultButtonIndex].ButtonResult);
                return true;
            }
            if (keyData == Keys.Escape)
            {
                EndDialog(_defaultResult);
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            m_MouseDown = true;
            _currentButton = HitButton(e.Location);
            _closePressed = closeBox && m_CloseRect.Contains(e.Location);
            if (_currentButton != null)
                _currentButton.ButtonState = PushButtonState.Pressed;
            else if (_closePressed)
                m_CloseBoxState = PushButtonState.Pressed;
            else if (!(_showCheckBox && _checkboxInfo.CheckBoxRect.Contains(e.Location)))
            {
                if (useSystemDrag)
                {
                    ReleaseCapture();
                    SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                }
                else
                {
                    isDrag = true;
                    startPoint = e.Location;
                }
            }
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (isDrag)
            {
                Location = new Point(Location.X + e.X - startPoint.X, Location.Y + e.Y - startPoint.Y);
                return;
            }
            if (m_MouseDown)
                return;
            ButtonInfo hot = HitButton(e.Location);
            PushButtonState closeState = m_CloseRect.Contains(e.Location) ? PushButtonState.Hot : PushButtonState.Normal;
            if (hot != _hotButton || closeState != m_CloseBoxState)
            {
                _hotButton = hot;
                m_CloseBoxState = closeState;
                for (int i = 0; i < _ltButtons.Count; i++)
                    _ltButtons[i].ButtonState = _ltButtons[i] == hot ? PushButtonState.Hot
                        : i == _defaultButtonIndex ? PushButtonState.Default : PushButtonState.Normal;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            ButtonInfo pressed = _currentButton;
            bool closePressed = _closePressed;
            m_MouseDown = isDrag = _closePressed = false;
            _currentButton = null;
            m_CloseBoxState = PushButtonState.Normal;
            if (pressed != null && pressed.ButtonRect.Contains(e.Location))
                EndDialog(pressed.ButtonResult);
            else if (closePressed && m_CloseRect.Contains(e.Location))
                EndDialog(_defaultResult);
            else if (_showCheckBox && _checkboxInfo.CheckBoxRect.Contains(e.Location))
            {
                _checkValue = !_checkValue;
                _checkboxInfo.CheckState = _checkValue ? CheckState.Checked : CheckState.Unchecked;
                _checkboxInfo.CheckBoxState = _checkValue ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;
            }
            if (!IsDisposed)
                OnMouseMove(e);
            Invalidate();
        }

        private ButtonInfo HitButton(Point p)
        {
            foreach (ButtonInfo b in _ltButtons)
                if (b.ButtonRect.Contains(p))
                    return b;
            return null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            Rectangle client = ClientRectangle;
            if (mSkin != null && mSkin.BackgroundImage.Canused)
                PaintHelper.DrawImage(g, mSkin.BackgroundImage.Image, client, mSkin.BackgroundImage.Padding);
            else
            {
                g.Clear(SystemColors.Window);
                g.FillRectangle(SystemBrushes.Control, 0, 0, client.Width, _captionHeight);
                g.DrawRectangle(SystemPens.ControlDark, 0, 0, client.Width - 1, client.Height - 1);
            }
            PaintHelper.DrawText(g, _title, Font, new Rectangle(ItemSip, 0, m_CloseRect.Left - ItemSip, _captionHeight),
                ForeColor, System.Drawing.ContentAlignment.MiddleLeft);
            if (closeBox)
            {
                Image close = mSkin == null ? null : m_CloseBoxState == PushButtonState.Hot ? mSkin.CloseMouseover
                    : m_CloseBoxState == PushButtonState.Pressed ? mSkin.ClosePressed : mSkin.CloseNormal;
                if (close != null)
                    g.DrawImage(close, m_CloseRect);
                else
                    ControlPaint.DrawCaptionButton(g, m_CloseRect, CaptionButton.Close,
                        m_CloseBoxState == PushButtonState.Pressed ? ButtonState.Pushed : ButtonState.Normal);
            }
            if (_messageIcon != MessageBoxIcon.None)
                g.DrawImage(MessageIcon(), m_IconRect);
            PaintHelper.DrawText(g, _message, Font, m_TextRect, ForeColor, System.Drawing.ContentAlignment.MiddleLeft);
            if (_showCheckBox)
            {
                Rectangle r = _checkboxInfo.CheckBoxRect;
                Rectangle box = new Rectangle(r.X, r.Y + (r.Height - 13) / 2, 13, 13);
                Image check = mSkin == null ? null : _checkValue ? mSkin.CheckBoxSkin.CheckedNormalImage : mSkin.CheckBoxSkin.UncheckedNormaImage;
                if (check != null)
                    g.DrawImage(check, new Rectangle(box.Location, check.Size));
                else
                    ControlPaint.DrawCheckBox(g, box, _checkValue ? ButtonState.Checked : ButtonState.Normal);
                PaintHelper.DrawText(g, _checkboxInfo.CheckBoxText, Font, Rectangle.FromLTRB(box.Right + 4, r.Top, r.Right, r.Bottom),
                    ForeColor, System.Drawing.ContentAlignment.MiddleLeft);
            }
            foreach (ButtonInfo b in _ltButtons)
            {
                Skins.NdButtonSkin skin = mSkin == null ? null : mSkin.ButtonSkin;
                if (skin != null && skin.Visible)
                    skin.Draw(g, b.ButtonState, b.ButtonRect);
                else
                    PaintHelper.DrawPlainButton(g, b.ButtonRect, SystemColors.ControlLightLight, SystemColors.Control, 3,
                        b.ButtonState, b.ButtonState == PushButtonState.Default);
                PaintHelper.DrawText(g, b.ButtonText, b.TextFont, b.ButtonRect, b.TextColor, b.TextAlignment);
            }
            base.OnPaint(e);
        }

        private Image MessageIcon()
        {
            Image image = null;
            Icon system = SystemIcons.Information;
            switch (_messageIcon)
            {
                case MessageBoxIcon.Error:
                    image = mSkin == null ? null : mSkin.IconError;
                    system = SystemIcons.Error;
                    break;
                case MessageBoxIcon.Warning:
                    image = mSkin == null ? null : mSkin.IconWarning;
                    system = SystemIcons.Warning;
                    break;
                case MessageBoxIcon.Question:
                    image = mSkin == null ? null : mSkin.IconQuestion;
                    system = SystemIcons.Question;
                    break;
                default:
                    image = mSkin == null ? null : mSkin.IconInformation;
                    break;
            }
            return image ?? system.ToBitmap();
        }
    }
}
