// Replacement for the MainMenu library, handing on to WinForms' menus.
using System;
using System.Windows.Forms;

namespace MainMenu
{
    public class MainMenu
    {
        private System.Windows.Forms.MainMenu menu;

        public MainMenu(int size)
        {
        }

        public void NewMainMenu()
        {
            menu = new System.Windows.Forms.MainMenu();
        }

        public void AddMenuItem(System.Windows.Forms.MenuItem item)
        {
            menu.MenuItems.Add(item);
        }

        /// <summary>
        /// Puts the menu bar on the form.
        /// </summary>
        public void AddMainMenu(Form form)
        {
            form.Menu = menu;
        }
    }

    public class MenuItem
    {
        public event EventHandler Click;
        public System.Windows.Forms.MenuItem ControlRef;

        /// <summary>
        /// raiseClick: a click raises Click.
        /// </summary>
        public void NewMenuItem(string text, bool enabled, bool isChecked, bool radioCheck, bool raiseClick)
        {
            ControlRef = new System.Windows.Forms.MenuItem(text);
            ControlRef.Enabled = enabled;
            ControlRef.Checked = isChecked;
            ControlRef.RadioCheck = radioCheck;
            if (raiseClick)
            {
                ControlRef.Click += new EventHandler(Raise);
            }
        }

        public void AddMenuItem(System.Windows.Forms.MenuItem child)
        {
            ControlRef.MenuItems.Add(child);
        }

        private void Raise(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(new object[] { this, "Click" }, e);
            }
        }
    }
}
