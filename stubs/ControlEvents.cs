// Replacement for the ControlEvents library, handing on to WinForms.
using System;
using System.Windows.Forms;

namespace ControlEvents
{
    public class ControlEvents
    {
        /// <summary>
        /// Raised when the control gets the focus; for a form, when its window is activated.
        /// </summary>
        public event EventHandler GotFocus;

        public ControlEvents(Control control)
        {
            if (control is Form)
            {
                ((Form)control).Activated += new EventHandler(Raise);
            }
            else
            {
                control.GotFocus += new EventHandler(Raise);
            }
        }

        private void Raise(object sender, EventArgs e)
        {
            if (GotFocus != null)
            {
                GotFocus(new object[] { this, "GotFocus" }, e);
            }
        }
    }
}
