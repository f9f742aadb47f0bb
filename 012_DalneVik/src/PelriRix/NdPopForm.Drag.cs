using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace DalneVik.PelriRix
{
    public partial class NdPanel
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            if (mSkin != null && mSkin.Visible)
            {
                // A Normal state, or a Hot or Disabled frame the skin lacks, falls back to the
                // normal frame.
                Image frame = state == PanelState.Hot ? mSkin.HotImage : state == PanelState.Disabled ? mSkin.DisableImage : null;
                PaintHelper.DrawImage(e.Graphics, frame ?? mSkin.NormaImage, ClientRectangle, mSkin.SkinImage.Padding);
            }
            base.OnPaint(e);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(PanelState.Hot);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(PanelState.Normal);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Requests Normal; SetState turns that into Disabled while the panel is disabled.
            SetState(PanelState.Normal);
        }

        private void SetState(PanelState value)
        {
            // A disabled control always paints as Disabled, whatever state was asked for.
            state = Enabled ? value : PanelState.Disabled;
            if (mSkin != null)
                Invalidate();
        }
    }

    public partial class NdPopPanel
    {
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            CreatePopForm();
        }

        /// <summary>
        /// Once the panel is on a form, its content moves into a pop form owned by that top-level
        /// form, placed over the panel; each popForm_ handler hands the form's event on as the
        /// panel's own.
        /// </summary>
        private void CreatePopForm()
        {
            TopLevelFrm = FindForm();
            // At most one pop form per panel. Nothing happens before the panel is on a form or
            // inside the designer, so a later parent change can try again.
            if (popForm != null || TopLevelFrm == null || DesignMode)
                return;
            popForm = new NdPopForm();
            popForm.ShowInTaskbar = false;
            popForm.StartPosition = FormStartPosition.Manual;
            popForm.Size = Size;
            popForm.Opacity = opacity;
            popForm.Skin = mSkin;
            popForm.IsDragOutForm = isOutParentForm;
            popForm.Resizeable = true;
            // Every non-public instance method of NdPopPanel named "popForm_X" becomes a handler
            // for NdPopForm's event X. Its signature must match that event's handler type or
            // CreateDelegate throws.
            foreach (MethodInfo m in typeof(NdPopPanel).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
            {
                // Substring(8) drops the eight-character "popForm_" prefix. Names with no matching
                // event are skipped.
                EventInfo ev = m.Name.StartsWith("popForm_") ? typeof(NdPopForm).GetEvent(m.Name.Substring(8)) : null;
                if (ev != null)
                    ev.AddEventHandler(popForm, Delegate.CreateDelegate(ev.EventHandlerType, this, m));
            }
            // Adding a control to popForm takes it out of this panel's Controls, so index 0 holds
            // the next control on each pass until none are left.
            while (Controls.Count > 0)
                popForm.Controls.Add(Controls[0]);
            // Offset of the pop form from the top-level form's location; the Move handler below
            // keeps it current.
            position = Size.Empty;
            TopLevelFrm.Shown += delegate { ShowPopForm(); };
            // The pop form keeps its place on the top-level form when that form moves.
            TopLevelFrm.Move += delegate { if (popForm.Visible) popForm.Location = TopLevelFrm.Location + position; };
            // Any move of the pop form, by drag or by ShowPopForm, records its new offset for the
            // handler above.
            popForm.Move += delegate { position = new Size(popForm.Left - TopLevelFrm.Left, popForm.Top - TopLevelFrm.Top); };
            // Shown has already fired for a visible form, so show now.
            if (TopLevelFrm.Visible)
                ShowPopForm();
        }

        private void ShowPopForm()
        {
            // A hidden panel shows no pop form, and a second call while it is up does nothing.
            if (!base.Visible || popForm.Visible)
                return;
            popForm.Location = PointToScreen(Point.Empty);
            // As an owned form it stays above TopLevelFrm.
            popForm.Owner = TopLevelFrm;
            popForm.Show();
        }
    }

    public partial class NdPopForm
    {
        private bool InResizeRegion(Point p)
        {
            // The resize handle is a bottom-right corner of size m_ResizeActiveRegion, and it is
            // off when the form is not resizeable.
            return m_Resizeable && p.X >= ClientSize.Width - m_ResizeActiveRegion.Width && p.Y >= ClientSize.Height - m_ResizeActiveRegion.Height;
        }

        private void SetState(PopPanelState value)
        {
            state = Enabled ? value : PopPanelState.Disabled;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            m_MouseDown = true;
            // Press position in client coordinates, and the bounds at press time, as the base for
            // the resize size.
            startPoint = e.Location;
            theRectangle = Bounds;
            if (InResizeRegion(e.Location))
                isResize = true;
            else if (useSystemDrag)
            {
                // Capture is released and a caption press sent, so the system moves the form
                // itself.
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
                if (SystemDragDrop != null)
                    SystemDragDrop(this, EventArgs.Empty);
            }
            else
                isDrag = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Width and height never drop below the resize region. Dragging 300 px left from a 200
            // px width gives -100, which is clamped to the region width.
            if (isResize)
                Size = new Size(Math.Max(theRectangle.Width + e.X - startPoint.X, m_ResizeActiveRegion.Width),
                    Math.Max(theRectangle.Height + e.Y - startPoint.Y, m_ResizeActiveRegion.Height));
            else if (isDrag)
            {
                // The form moves with the pointer, so e stays relative to it and e - startPoint is
                // the step since the last move.
                Point p = new Point(Left + e.X - startPoint.X, Top + e.Y - startPoint.Y);
                // Unless it may leave it, the pop form stays inside its top-level form.
                if (!isDragOutForm && Owner != null)
                {
                    Rectangle r = Owner.Bounds;
                    // Example: owner Left 100, Right 600, width 200 gives X in 100..400. If the
                    // pop form is wider than the owner, the left and top edges win.
                    p.X = Math.Max(r.Left, Math.Min(p.X, r.Right - Width));
                    p.Y = Math.Max(r.Top, Math.Min(p.Y, r.Bottom - Height));
                }
                Location = p;
            }
            else if (!m_MouseDown)
                Cursor = InResizeRegion(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Read isDrag before the reset. Any press that started a manual drag raises
            // SystemDragDrop, even without movement; a resize does not.
            bool dragged = isDrag;
            m_MouseDown = isDrag = isResize = false;
            if (dragged && SystemDragDrop != null)
                SystemDragDrop(this, EventArgs.Empty);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            SetState(PopPanelState.Hot);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            SetState(PopPanelState.Normal);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            SetState(PopPanelState.Normal);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (mSkin != null && mSkin.Visible)
            {
                Image frame = state == PopPanelState.Hot ? mSkin.HotImage : state == PopPanelState.Disabled ? mSkin.DisableImage : null;
                // Same frame choice as NdPanel. Without a visible skin, a plain border is drawn
                // instead.
                PaintHelper.DrawImage(e.Graphics, frame ?? mSkin.NormaImage, ClientRectangle, mSkin.SkinImage.Padding);
            }
            else
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            base.OnPaint(e);
        }
    }
}
