using System;
using System.Drawing;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

namespace Dbasic.EnhancedControls
{
    /// <summary>
    /// Joins the events of the program's objects to its subs.
    /// </summary>
    public class CEnhancedObject
    {
        private b4p b4p;
        private Other other;
        /// <summary>
        /// The name of every object whose events reach a sub.
        /// </summary>
        public Hashtable htShemotAzamim = new Hashtable();
        private Hashtable htRunTimeEvents = new Hashtable();

        public CEnhancedObject(b4p b4p)
        {
            this.b4p = b4p;
            other = new Other(b4p);
        }

        public object GetControlStringOrRef(string module, string name)
        {
            return b4p.htControls["_" + other.FixRuntimeControlName(name, module).ToLower(b4p.cul)];
        }

        /// <summary>
        /// The named event of obj calls subName instead of name_event.
        /// </summary>
        public void AddRunTimeEvent(object obj, string name, string eventName, string subName)
        {
            htShemotAzamim[obj] = name;
            htRunTimeEvents[(name + "_" + eventName).ToLower(b4p.cul)] = subName;
        }

        /// <summary>
        /// Every EventHandler event of obj reaches MetapelEruim.
        /// </summary>
        public void AddEventsForUnknownControls(object obj, string name)
        {
            htShemotAzamim[obj] = name;
            foreach (EventInfo ev in obj.GetType().GetEvents())
            {
                if (ev.EventHandlerType == typeof(EventHandler))
                {
                    ev.AddEventHandler(obj, new EventHandler(MetapelEruim));
                }
            }
        }

        /// <summary>
        /// The event dispatcher: sender is { theObject, "EventName" }, and the sub called is
        /// name_eventname, when the program has one.
        /// </summary>
        public void MetapelEruim(object sender, EventArgs e)
        {
            object[] source = (object[])sender;
            string name = (string)htShemotAzamim[source[0]];
            if (name == null)
            {
                return;
            }
            string subName = (name + "_" + source[1]).ToLower(b4p.cul);
            RunSub((string)htRunTimeEvents[subName] ?? subName);
        }

        internal void RunSub(string subName, params object[] args)
        {
            Delegate sub = b4p.htSubs[subName.ToLower(b4p.cul)] as Delegate;
            if (sub != null)
            {
                sub.DynamicInvoke(args);
            }
        }
    }

    /// <summary>
    /// A control whose events can be sent to another sub at run time.
    /// </summary>
    public interface IEnhancedControl
    {
        void AddRunTimeEvent(string eventName, string subName);
    }

    public class CEnhancedForm : Form
    {
        private b4p b4p;
        public string name;
        /// <summary>
        /// Set by the close sub to keep the form open.
        /// </summary>
        public bool cancelClose;
        /// <summary>
        /// Draws on the form's background.
        /// </summary>
        public Graphics graphics;

        public CEnhancedForm(b4p b4p)
        {
            this.b4p = b4p;
            BackgroundImage = new Bitmap(Width, Height);
            graphics = Graphics.FromImage(BackgroundImage);
        }

        public void AddEvents()
        {
            FormClosing += new FormClosingEventHandler(Closing_);
            FormClosed += new FormClosedEventHandler(Closed_);
        }

        private void Closing_(object sender, FormClosingEventArgs e)
        {
            if (b4p.quitFlag)
            {
                return;
            }
            cancelClose = false;
            b4p.CEnhancedObject.RunSub(name + "_close");
            e.Cancel = cancelClose;
            if (!e.Cancel && this != b4p.mainForm)
            {
                // Only hidden, so that it can be shown again.
                e.Cancel = true;
                Hide();
            }
        }

        private void Closed_(object sender, FormClosedEventArgs e)
        {
            if (this == b4p.mainForm)
            {
                b4p.CloseProgram();
            }
        }

        /// <summary>
        /// The first form shown is the program's main form.
        /// </summary>
        public void show()
        {
            if (b4p.mainForm == null)
            {
                b4p.mainForm = this;
                b4p.shownForm = this;
            }
            Show();
            Activate();
        }

        public void close()
        {
            Close();
        }
    }

    public class CEnhancedTextBox : TextBox, IEnhancedControl
    {
        private b4p b4p;
        private Hashtable htRunTimeEvents = new Hashtable();
        public string name;
        /// <summary>
        /// Set by the key-press sub to keep the key from the box.
        /// </summary>
        public bool handled;

        public CEnhancedTextBox(b4p b4p)
        {
            this.b4p = b4p;
        }

        public bool multiline
        {
            get { return Multiline; }
            set { Multiline = value; }
        }

        public void AddEvents()
        {
            KeyPress += new KeyPressEventHandler(KeyPress_);
        }

        public void AddRunTimeEvent(string eventName, string subName)
        {
            htRunTimeEvents[eventName.ToLower(b4p.cul)] = subName;
        }

        private void KeyPress_(object sender, KeyPressEventArgs e)
        {
            b4p.sender = name;
            handled = false;
            b4p.CEnhancedObject.RunSub((string)htRunTimeEvents["keypress"] ?? name + "_keypress", e.KeyChar.ToString());
            e.Handled = handled;
        }
    }

    public class CEnhancedLabel : Label
    {
        public string name;

        public CEnhancedLabel(b4p b4p)
        {
        }
    }

    public class CEnhancedTimer : System.Windows.Forms.Timer
    {
        private b4p b4p;
        public string name;

        public CEnhancedTimer(b4p b4p)
        {
            this.b4p = b4p;
        }

        public void AddEvents()
        {
            Tick += new EventHandler(Tick_);
        }

        private void Tick_(object sender, EventArgs e)
        {
            b4p.CEnhancedObject.RunSub(name + "_tick");
        }
    }

    public class CEnhancedMenu : MenuItem
    {
        private b4p b4p;
        public string name;

        public CEnhancedMenu(b4p b4p)
        {
            this.b4p = b4p;
        }

        /// <summary>
        /// Puts the item on the menu bar of the named form.
        /// </summary>
        public void AddToObject(string formName)
        {
            Form form = (Form)b4p.htControls[formName];
            if (form.Menu == null)
            {
                form.Menu = new System.Windows.Forms.MainMenu();
            }
            form.Menu.MenuItems.Add(this);
        }

        public void AddEvents()
        {
            Click += new EventHandler(Click_);
        }

        private void Click_(object sender, EventArgs e)
        {
            b4p.CEnhancedObject.RunSub(name + "_click");
        }
    }
}
