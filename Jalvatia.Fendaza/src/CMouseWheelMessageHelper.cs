/*
 * Routes mouse-wheel messages for one control to a callback through an application-wide message
 * filter. Add installs the filter and removes it when the control is disposed. For each wheel
 * message whose cursor window is exactly that control, the filter builds a MouseEventArgs in
 * client coordinates, calls the callback and swallows the message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Jalvatia.Fendaza
{
    internal static class CMouseWheelMessageHelper
    {
        public static void Add(Control cControl, Action<MouseEventArgs> onMouseWheel)
        {
            if (cControl == null || onMouseWheel == null)
            {
                // Both the control and the callback are required.
                throw new ArgumentNullException();
            }

            var cMouseWheelMessageFilter = new CMouseWheelMessageFilter(cControl, onMouseWheel);
            Application.AddMessageFilter(cMouseWheelMessageFilter);
            // Without this, the filter would stay installed and keep referencing the disposed
            // control.
            cControl.Disposed += (s, e) => Application.RemoveMessageFilter(cMouseWheelMessageFilter);
        }

        private class CMouseWheelMessageFilter : IMessageFilter
        {
            private readonly Control m_cControl;
            private readonly Action<MouseEventArgs> m_OnMouseWheelAction;

            public CMouseWheelMessageFilter(Control cControl, Action<MouseEventArgs> cOnMouseWheel)
            {
                this.m_cControl = cControl;
                this.m_OnMouseWheelAction = cOnMouseWheel;
            }

            public bool PreFilterMessage(ref Message m)
            {
                // 0x20A is WM_MOUSEWHEEL, and every other message passes through untouched.
                if (m.Msg != 0x20A)
                {
                    return false;
                }

                // LParam holds the cursor's screen position, x in the low word and y in the high
                // word.
                var cPoint = new Point((int)m.LParam.ToInt64());
                var cLocatedPoint = this.m_cControl.PointToClient(cPoint);

                // Only the topmost window under the cursor counts. A child control, or a window
                // that is not a WinForms control, makes the comparison fail and the message passes
                // on.
                var cTargetControl = Control.FromHandle(WindowFromPoint(cPoint));

                if (cTargetControl != this.m_cControl)
                {
                    return false;
                }

                var iVal = (int)m.WParam.ToInt64();
                var eButton = GetMouseButtons(iVal);
                // The high word of WParam is the signed wheel delta, and the arithmetic shift
                // keeps its sign: 0xFF880000 >> 16 gives -120.
                var iDelta = iVal >> 16;
                

                this.m_OnMouseWheelAction(new MouseEventArgs(eButton, 0, cLocatedPoint.X, cLocatedPoint.Y, iDelta));

                // Returning true stops dispatch, so the control's own wheel handling does not also
                // run.
                return true;
            }

            private static MouseButtons GetMouseButtons(int iParam)
            {
                var eButtons = MouseButtons.None;

                // Low-word mouse key flags map to buttons. The Shift and Ctrl flags (0x4, 0x8) are
                // not read.
                if (HasFlag(iParam, 0x0001)) eButtons |= MouseButtons.Left;
                if (HasFlag(iParam, 0x0010)) eButtons |= MouseButtons.Middle;
                if (HasFlag(iParam, 0x0002)) eButtons |= MouseButtons.Right;
                if (HasFlag(iParam, 0x0020)) eButtons |= MouseButtons.XButton1;
                if (HasFlag(iParam, 0x0040)) eButtons |= MouseButtons.XButton2;

                return eButtons;
            }
            
            private static bool HasFlag(int iInput, int flag) => (iInput & flag) == flag;

            [System.Runtime.InteropServices.DllImport("user32.dll")]
            static extern IntPtr WindowFromPoint(Point pt);
        }
    }
}
