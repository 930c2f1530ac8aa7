/*
 * A fill-in-the-words story game runs on Windows Forms here. The constructor registers every sub
 * as a delegate in htSubs, builds the forms and controls into htControls, sets the module
 * variables, then starts the game and the message loop. Play is a chain of prompt-and-answer
 * steps: a sub calls __io_inputline or __io_inputcharacter to name the next sub and prints a
 * prompt, then __io_mykey collects keys from the io text boxes and invokes that sub by name
 * through htSubs. The io subs also speak text and run a speech settings menu when cPPC is not
 * "true"; the emailer subs upload user messages by FTP, and the updater subs fetch announcements,
 * version files and update packages. All state lives in shared string fields, with flags and
 * numbers kept as strings and parsed under cul, and methods that can fail in stages use CEnhDummy,
 * an err__ field and localVars to re-enter themselves and jump to a recovery branch instead of
 * reporting through ShowError.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Drawing;
using System.Threading;
using System.Collections;
using Dbasic;
using Dbasic.EnhancedControls;
using System.Globalization;
using System.Windows.Forms;

namespace Dbasic
{
    /// <summary>
    /// All subs return string, even when the value is unused, so each one fits one of the del0 to
    /// del3 delegate types stored in htSubs.
    /// </summary>
    public class b4p
    {
        public const double fixX = 1;
        public const double fixY = 1;
        /// <summary>
        /// Culture for every parse, format and ToLower call in the class. Passing false ignores
        /// user overrides of the regional settings, so "2.5" parses as 2.5 and formats back the
        /// same way on any machine.
        /// </summary>
        static public CultureInfo cul = new CultureInfo("en-US", false);
        public Color transColor = Color.Violet;
        public SolidBrush foreBrush = new SolidBrush(Color.Violet);
        /// <summary>
        /// Maps lower-case keys of the form "__module_sub" to del0 to del3 delegates. initialize
        /// fills it once, and it is read whenever a stored sub name must be called, as in
        /// __io_mykey, __io_go_tick and __io_nextsub.
        /// </summary>
        public Hashtable htSubs = new Hashtable();
        /// <summary>
        /// Name-keyed registry of every control and library object. Most code reaches controls
        /// through it by key rather than through the typed fields, and CloseProgram disposes what
        /// it holds.
        /// </summary>
        public CHtControls htControls = new CHtControls();
        public ASCIIEncoding ae = new ASCIIEncoding();
        /// <summary>
        /// Read by __io_mykey as the htControls key of the text box whose key press is being
        /// handled.
        /// </summary>
        public string sender = "";
        /// <summary>
        /// Open readers and writers keyed by names such as "_io_c". Each use adds, writes and
        /// removes its own entry, and CloseProgram closes whatever remains.
        /// </summary>
        public Hashtable htStreams = new Hashtable();

        public static double scaleX = 1;
        public static double scaleY = 1;
        public static bool autoScale = false;
        private Random rnd = new Random();
        public int screenY = 268;
        public int screenX = 238;
        public string icon = "";
        public CEnhancedForm mainForm;
        public CEnhancedForm shownForm;
        public Dbasic.EnhancedControls.CEnhancedObject CEnhancedObject;
        public CaseInsensitiveComparer caseNotCompare;
        public Comparer caseCompare;
        public CCompareNumbers numbersCompare;
        /// <summary>
        /// Set once the program is shutting down; ShowError then returns at once without a dialog.
        /// </summary>
        public bool quitFlag = false;
        private Other Other;
        /// <summary>
        /// Snapshot of a method's locals, taken in its catch block so the re-entered call can
        /// restore them. Each method reads back only the indexes it wrote.
        /// </summary>
        private string[] localVars;
        /// <summary>
        /// Overwritten by __emailer_sendthemessage_click with a long date pattern and a 12-hour
        /// time pattern.
        /// </summary>
        public string dateFormat;
        public string timeFormat;
        public string b4pdir;
        /// <summary>
        /// Set to "false" in the constructor, so every branch guarded by cPPC != "true" runs,
        /// including those that use the SpeechLibDesktop object in htControls["__io_spl"].
        /// </summary>
        public static string cPPC;
        public Thread tdRunning;
        /// <summary>
        /// Holds the exception that triggered the most recent re-entry into a recovering method.
        /// </summary>
        public Exception lastError;
        public ArrayList alFormsDisplayOrder;
        private string[] var__main_args;

        private CEnhancedForm __emailer_form1;
        private CEnhancedTextBox __emailer_textbox2;
        private CEnhancedTextBox __emailer_textbox1;
        private CEnhancedMenu __emailer_cancelmessage;
        private CEnhancedMenu __emailer_sendthemessage;
        private CEnhancedForm __updater_features;
        private CEnhancedTextBox __updater_updates;
        private CEnhancedMenu __updater_closefeatures;
        private CEnhancedForm __io_form1;
        private SaveFileDialog __io_save1;
        private ControlEvents.ControlEvents __emailer_emailere;
        private HTTP.WebResponse __emailer_response;
        private HTTP.WebRequest __emailer_request;
        private Bitwise.Bitwise __emailer_bw;
        private System.Hardware __updater_hw;
        private FTP.FTP __updater_files;
        private ControlEvents.ControlEvents __updater_featurese;
        private dzZipLib.dzZipLib __updater_dzip;
        private MainMenu.MenuItem __io_checkforupdates;
        private MainMenu.MainMenu __io_mm;
        private MainMenu.MenuItem __io_mi2;
        private MainMenu.MenuItem __io_sendmessage;
        private MainMenu.MenuItem __io_closeprogram;
        private MainMenu.MenuItem __io_checkforannouncements;
        private ControlEvents.ControlEvents __io_thisform;

        /// <summary>
        /// Pieces of the downloaded version file. __updater_getdown and __updater_showfeatures read
        /// indexes 1, 2 and 3, so __updater_check must have filled it before they run.
        /// </summary>
        private string[] var__updater_temp;
        private string[] var__main_adjectives;
        private string[] var__main_adverbs;
        private string[] var__main_nouns;

        /// <summary>
        /// Each err__ field holds the stage number recorded when its method failed, or 0. The
        /// re-entered call reads it, resets it to 0 and takes the matching recovery branch.
        /// </summary>
        private int err__io_thisform_gotfocus;
        private int err__emailer_sendthemessage_click;
        private int err__updater_anyannouncements;
        private int err__io_wantspeech;
        private int err__updater_getdown;
        private int err__emailer_softwaremessage;
        private int err__io_speechsettings;
        private int err__updater_check;

        private string var__io_savedvoice = "";
        private string var__io_savedinput = "";
        /// <summary>
        /// Name of the sub __io_go_tick invokes when the one-shot timer fires. An empty value makes
        /// the tick do nothing.
        /// </summary>
        private string var__io_timersub = "";
        /// <summary>
        /// When "true", the next single key ends a story read-out and goes to __io_nextsub instead
        /// of a main sub.
        /// </summary>
        private string var__io_readingdone = "";
        private string var__io_savedrate = "";
        private string var__io_savedcontrolchars = "";
        /// <summary>
        /// Works together with var__io_speech: while both are "true", a single-key read swallows
        /// one key press and clears this flag first.
        /// </summary>
        private string var__io_spch = "";
        private string var__io_inputsub = "";
        /// <summary>
        /// Speech settings menu state: "0" closed, "1" main menu, "2" choosing a voice, "3"
        /// entering a rate.
        /// </summary>
        private string var__io_settingsstep = "";
        private string var__io_punctuation = "";
        private string var__io_speech = "";
        private string var__io_lastext = "";
        /// <summary>
        /// Key routing mode for __io_mykey: "0" waiting for the first key of a line, "1" typing a
        /// line, "2" reading a single key.
        /// </summary>
        private string var__io_inputmode = "";
        private string var__io_controlchars = "";
        private string var__io_numbers = "";
        private string var__io_letters = "";
        private string var__io_lastsub = "";
        /// <summary>
        /// Whether key presses are accepted. With "false", __io_mykey swallows every key; on the
        /// non-cPPC path Escape is still handled, because it is checked first.
        /// </summary>
        private string var__io_input = "";
        private string var__updater_pversion = "";
        private string var__updater_myappname = "";
        private string var__updater_myappexe = "";
        private string var__updater_onlycheck = "";
        private string var__updater_upd = "";
        private string var__emailer_usertext = "";
        private string var__emailer_askingname = "";
        private string var__emailer_keepopen = "";
        private string var__emailer_textname = "";
        private string var__main_liquid = "";
        private string var__main_man2 = "";
        private string var__main_girl = "";
        private string var__main_menuoptions = "";
        private string var__main_story = "";
        private string var__main_instory = "";
        private string var__main_location = "";
        private string var__main_man1 = "";
        private string var__main_explanatoryword = "";
        private string var__main_lastname = "";
        /// <summary>
        /// Word counter kept as a string. The collecting subs increment it before storing, so the
        /// first word lands at index 1 and index 0 stays empty.
        /// </summary>
        private string var__main_i = "";

        /// <summary>
        /// Delegate shapes for subs with zero to three string parameters. An htSubs entry must be
        /// cast to its matching type before Invoke, or the cast throws.
        /// </summary>
        public delegate string del0();
        public delegate string del1(string a);
        public delegate string del2(string a, string b);
        public delegate string del3(string a, string b, string c);

        /// <summary>
        /// Order matters here: initialize creates the emailer, updater and io forms that _globals
        /// then moves and fills, and both must finish before __main_app_start prints to the io text
        /// boxes.
        /// </summary>
        public b4p(string[] args)
        {
            try
            {
                CEnhancedObject = new Dbasic.EnhancedControls.CEnhancedObject(this);
                Other = new Other(this);
                dateFormat = "MM/dd/yyyy";
                timeFormat = "HH:mm";
                tdRunning = Thread.CurrentThread;
                b4pdir = Application.StartupPath;
                cPPC = "false";
                alFormsDisplayOrder = new System.Collections.ArrayList();
                var__main_args = args;
                initialize();
                _globals();
                __main_app_start();
                // The message loop starts only if some form has been recorded in shownForm;
                // otherwise the constructor returns and Main ends.
                if (shownForm != null) Application.Run(shownForm);
            }
            catch(Exception e)
            {
                // Any exception during setup ends startup with this single message, and nothing
                // after the failing step runs.
                MessageBox.Show("Error loading program." + '\n' + e.Message, "Basic4ppc", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
        
        }
        /// <summary>
        /// Windows Forms dialogs such as the SaveFileDialog need the main thread to be a
        /// single-threaded apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The whole program runs inside the constructor, including Application.Run, so this
            // call returns only when the program has ended.
            new b4p(args);
        }
        /// <summary>
        /// Controls implementing IEnhancedControl take the event hookup themselves. Any other
        /// object is hooked up through CEnhancedObject, which receives the object and its name.
        /// </summary>
        private void AddRuntimeEvent(string name, string eventName, string subName)
        {
            if (htControls[name] is IEnhancedControl)
            {
                ((IEnhancedControl)htControls[name]).AddRunTimeEvent(eventName, subName);
            }
            else
            {
                CEnhancedObject.AddRunTimeEvent(htControls[name], name, eventName, subName); 
            }
        }
        /// <summary>
        /// Treats an empty string and "0" as equal in either order, so an unset variable matches
        /// zero. ("", "0") and ("0", "") both give true, while ("", "00") gives false.
        /// </summary>
        public bool CompareEqual(string lSide, string rSide)
        {
            if ((lSide == "" && rSide == "0") || (lSide == "0" && rSide == "")) return true;
            return lSide == rSide;
        }
        /// <summary>
        /// One-sided form: only an empty left side matches a "0" right side, so ("", "0") is true
        /// but ("0", "") is false. Callers put the variable on the left, so LCompareEqual(x, "0")
        /// is also true when x is empty.
        /// </summary>
        public bool LCompareEqual(string lSide, string rSide)
        {
            if (lSide == "" && rSide == "0") return true;
            return lSide == rSide;
        }
        /// <summary>
        /// Mirror of LCompareEqual: only ("0", "") gets the special match.
        /// </summary>
        public bool RCompareEqual(string lSide, string rSide)
        {
            if (lSide == "0" && rSide == "") return true;
            return lSide == rSide;
        }
        /// <summary>
        /// Asks whether to continue after an error in subName. It returns true when the program is
        /// quitting and false when it goes on. The callers in this class ignore the result and
        /// return an empty string either way.
        /// </summary>
        public bool ShowError(Exception ex, string subName)
        {
            Cursor.Current = Cursors.Default;
            // Once the program is quitting, errors raised during teardown are passed over without
            // a dialog.
            if (quitFlag)
            {
                return true;
            }
            // Enabled timers are stopped while the dialog is up, so their ticks cannot raise more
            // errors behind it. Only timers that were running are remembered and restarted.
            ArrayList alTimers = new ArrayList();
            foreach (DictionaryEntry de in htControls)
            {
                object value = de.Value;
                if (value is System.Windows.Forms.Timer)
                {
                    if (((System.Windows.Forms.Timer)value).Enabled)
                    {
                        ((System.Windows.Forms.Timer)value).Enabled = false;
                        alTimers.Add(value);
                    }
                }
            }
            if (MessageBox.Show(
                "An error occurred on sub " + subName + "." + "\r\n\r\n" +
                ex.Message + "\r\n" +
                "Continue?",
                "Basic4ppc",
                MessageBoxButtons.YesNo,
                MessageBoxIcon.Error, MessageBoxDefaultButton.Button1)
                == DialogResult.No)
            {
                // Choosing No marks the program as quitting and closes the main form if there is
                // one. With no main form, nothing else is closed here.
                quitFlag = true;
                if (mainForm != null)
                {
                    mainForm.Close();
                }
                return true;
            }
            else
            {
                // Choosing Yes restarts exactly the timers that were paused above.
                foreach (System.Windows.Forms.Timer t in alTimers)
                {
                     t.Enabled = true;
                }
                return false;
            }
 
        }
        /// <summary>
        /// Teardown in order: mark quitting, close streams, close every form except mainForm, stop
        /// timers, dispose disposable entries, empty the registry, then end the UI thread's message
        /// loop.
        /// </summary>
        public void CloseProgram()
        {
            quitFlag = true;
            shownForm = null;
            if (CEnhancedObject.htShemotAzamim != null)
                CEnhancedObject.htShemotAzamim.Clear();
            // Every htStreams value is cast to IStream; the table is emptied after all of them are
            // closed.
            foreach (DictionaryEntry d in htStreams)
            {
                ((IStream)d.Value).Close();
            }
            htStreams.Clear();
            foreach (DictionaryEntry de in htControls)
            {
                object value = de.Value;
                // mainForm is not closed here, though the dispose step below still reaches it if
                // it is in the registry.
                if (value is CEnhancedForm && value != (object)mainForm)
                {
                    ((CEnhancedForm)value).Close();
                }
                else if (value is System.Windows.Forms.Timer)
                {
                    ((System.Windows.Forms.Timer)value).Enabled = false;
                }
                // Dispose failures are swallowed, so one bad object cannot stop the rest of the
                // teardown.
                try
                {
                    if (value != null)
                        if (value is IDisposable)
                            ((IDisposable)value).Dispose();
                }
                catch
                {
                }
            }
            htControls.Clear();

            GC.Collect();
            // ExitThread ends the message loop on this thread, which returns control from
            // Application.Run in the constructor.
            Application.ExitThread();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// Sets the module variables to their starting values and builds the io controls, menus and
        /// library objects created at run time. It has to run after initialize, because it moves
        /// the emailer text boxes created there and looks up the io and emailer forms by module and
        /// name.
        /// </summary>
        private string _globals() {
var__io_settingsstep = "0";
var__io_savedinput = "false";
var__io_savedvoice = "0";
var__io_savedrate = "0";
var__io_readingdone = "false";
var__io_lastsub = "";
var__io_savedcontrolchars = "false";
var__io_input = "false";
var__io_inputsub = "";
var__io_timersub = "";
var__io_inputmode = "0";
// One-shot timer for delayed calls. It starts disabled, and __io_go_tick disables it again on each
// tick.
CEnhancedTimer CEnh_t__io_go = new CEnhancedTimer(this);
CEnh_t__io_go.name = "_" + Other.FixRuntimeControlName("go", "io").ToLower(cul);
CEnh_t__io_go.Enabled = false;
// Removing the name first means an earlier entry under the same name is replaced rather than added
// twice. The same pattern repeats for each control below.
htControls.Remove(CEnh_t__io_go.name);
htControls.Add(CEnh_t__io_go.name, CEnh_t__io_go);
CEnh_t__io_go.AddEvents();
var__io_numbers = "true";
var__io_punctuation = "true";
var__io_controlchars = "true";
var__io_letters = "true";
var__io_speech = "true";
var__io_spch = "true";
var__io_lastext = "";
CEnhancedForm CEnh_f__io_form1 = new CEnhancedForm(this);
CEnh_f__io_form1.name = "_" + Other.FixRuntimeControlName("Form1", "io").ToLower(cul);
CEnh_f__io_form1.Text = "Module";
CEnh_f__io_form1.BackColor = Color.FromArgb(-1);
htControls.Remove(CEnh_f__io_form1.name);
htControls.Add(CEnh_f__io_form1.name, CEnh_f__io_form1);
CEnh_f__io_form1.AddEvents();
// Each control is added to the form stored under "__io_form1"; the key is this lower-cased string
// with an extra leading underscore.
string CEnh_io_form10 = "_io_form1".ToLower(cul);
// The two text boxes share the same bounds and are shown one at a time; the print subs switch
// between them.
CEnhancedTextBox CEnh_t__io_first = new CEnhancedTextBox(this);
CEnh_t__io_first.name = "_" + Other.FixRuntimeControlName("first", "io").ToLower(cul);
CEnh_t__io_first.Left = 40;
CEnh_t__io_first.Top = 40;
CEnh_t__io_first.Width = 300;
CEnh_t__io_first.Height = 100;
CEnh_t__io_first.Text = "";
CEnh_t__io_first.BackColor = Color.FromArgb(255, 255, 255);
CEnh_t__io_first.ForeColor = Color.Black;
((Control)htControls["_" + CEnh_io_form10]).Controls.Add(CEnh_t__io_first);
htControls.Remove(CEnh_t__io_first.name);
htControls.Add(CEnh_t__io_first.name, CEnh_t__io_first);
CEnh_t__io_first.AddEvents();
string CEnh_io_form11 = "_io_form1".ToLower(cul);
CEnhancedTextBox CEnh_t__io_second = new CEnhancedTextBox(this);
CEnh_t__io_second.name = "_" + Other.FixRuntimeControlName("second", "io").ToLower(cul);
CEnh_t__io_second.Left = 40;
CEnh_t__io_second.Top = 40;
CEnh_t__io_second.Width = 300;
CEnh_t__io_second.Height = 100;
CEnh_t__io_second.Text = "";
CEnh_t__io_second.BackColor = Color.FromArgb(255, 255, 255);
CEnh_t__io_second.ForeColor = Color.Black;
((Control)htControls["_" + CEnh_io_form11]).Controls.Add(CEnh_t__io_second);
htControls.Remove(CEnh_t__io_second.name);
htControls.Add(CEnh_t__io_second.name, CEnh_t__io_second);
CEnh_t__io_second.AddEvents();
((CEnhancedTextBox)htControls["__io_first"]).multiline = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).multiline = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Visible = bool.Parse("false".ToLower(cul));
// The two labels also overlap and are switched by __io_displaystatus. Like the text boxes, both
// start hidden and disabled.
string CEnh_io_form12 = "_io_form1".ToLower(cul);
CEnhancedLabel CEnh_l__io_label1 = new CEnhancedLabel(this);
CEnh_l__io_label1.name = "_" + Other.FixRuntimeControlName("label1", "io").ToLower(cul);
CEnh_l__io_label1.Left = 40;
CEnh_l__io_label1.Top = 105;
CEnh_l__io_label1.Width = 300;
CEnh_l__io_label1.Height = 100;
CEnh_l__io_label1.Text = "";
CEnh_l__io_label1.BackColor = Color.FromArgb(-2830136);
CEnh_l__io_label1.ForeColor = Color.Black;
((Control)htControls["_" + CEnh_io_form12]).Controls.Add(CEnh_l__io_label1);
htControls.Remove(CEnh_l__io_label1.name);
htControls.Add(CEnh_l__io_label1.name, CEnh_l__io_label1);
string CEnh_io_form13 = "_io_form1".ToLower(cul);
CEnhancedLabel CEnh_l__io_label2 = new CEnhancedLabel(this);
CEnh_l__io_label2.name = "_" + Other.FixRuntimeControlName("label2", "io").ToLower(cul);
CEnh_l__io_label2.Left = 40;
CEnh_l__io_label2.Top = 105;
CEnh_l__io_label2.Width = 300;
CEnh_l__io_label2.Height = 100;
CEnh_l__io_label2.Text = "";
CEnh_l__io_label2.BackColor = Color.FromArgb(-2830136);
CEnh_l__io_label2.ForeColor = Color.Black;
((Control)htControls["_" + CEnh_io_form13]).Controls.Add(CEnh_l__io_label2);
htControls.Remove(CEnh_l__io_label2.name);
htControls.Add(CEnh_l__io_label2.name, CEnh_l__io_label2);
((CEnhancedLabel)htControls["__io_label1"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label1"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Enabled = bool.Parse("false".ToLower(cul));
// Key presses in both text boxes go to the same sub, __io_mykey, which reads the sender field to
// tell them apart.
AddRuntimeEvent("_" + Other.FixRuntimeControlName("first", "io"), "keypress", "_" + Other.FixRuntimeControlName("mykey", "io"));
AddRuntimeEvent("_" + Other.FixRuntimeControlName("second", "io"), "keypress", "_" + Other.FixRuntimeControlName("mykey", "io"));
// For each library object, the previous object's entry in htShemotAzamim is removed before a new
// object is created and mapped to its name, so the map holds the current object under each name.
if (htControls["__io_thisform"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_thisform"]);
__io_thisform = new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("io", "form1"));
htControls["__io_thisform"] = __io_thisform;
CEnhancedObject.htShemotAzamim[__io_thisform] = "__io_thisform";
__io_thisform.GotFocus += new EventHandler(CEnhancedObject.MetapelEruim);
if (htControls["__io_mm"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_mm"]);
// Builds the menu tree: Close at the top level, and an Options item holding the message, update
// and announcement items.
__io_mm = new MainMenu.MainMenu(20);
htControls["__io_mm"] = __io_mm;
CEnhancedObject.htShemotAzamim[__io_mm] = "__io_mm";
__io_mm.NewMainMenu();
if (htControls["__io_closeprogram"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_closeprogram"]);
__io_closeprogram = new MainMenu.MenuItem();
htControls["__io_closeprogram"] = __io_closeprogram;
CEnhancedObject.htShemotAzamim[__io_closeprogram] = "__io_closeprogram";
__io_closeprogram.Click += new EventHandler(CEnhancedObject.MetapelEruim);
__io_closeprogram.NewMenuItem("Close", bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("true".ToLower(cul)));
__io_mm.AddMenuItem(__io_closeprogram.ControlRef);
if (htControls["__io_mi2"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_mi2"]);
__io_mi2 = new MainMenu.MenuItem();
htControls["__io_mi2"] = __io_mi2;
CEnhancedObject.htShemotAzamim[__io_mi2] = "__io_mi2";
// Options gets no click handler; it only groups the items added to it below.
__io_mi2.NewMenuItem("Options", bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)));
if (htControls["__io_sendmessage"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_sendmessage"]);
__io_sendmessage = new MainMenu.MenuItem();
htControls["__io_sendmessage"] = __io_sendmessage;
CEnhancedObject.htShemotAzamim[__io_sendmessage] = "__io_sendmessage";
__io_sendmessage.Click += new EventHandler(CEnhancedObject.MetapelEruim);
__io_sendmessage.NewMenuItem("Send Message to RenraDex", bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("true".ToLower(cul)));
__io_mi2.AddMenuItem(__io_sendmessage.ControlRef);
if (htControls["__io_checkforupdates"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforupdates"]);
__io_checkforupdates = new MainMenu.MenuItem();
htControls["__io_checkforupdates"] = __io_checkforupdates;
CEnhancedObject.htShemotAzamim[__io_checkforupdates] = "__io_checkforupdates";
__io_checkforupdates.Click += new EventHandler(CEnhancedObject.MetapelEruim);
__io_checkforupdates.NewMenuItem("Check for Updates", bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("true".ToLower(cul)));
__io_mi2.AddMenuItem(__io_checkforupdates.ControlRef);
if (htControls["__io_checkforannouncements"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_checkforannouncements"]);
__io_checkforannouncements = new MainMenu.MenuItem();
htControls["__io_checkforannouncements"] = __io_checkforannouncements;
CEnhancedObject.htShemotAzamim[__io_checkforannouncements] = "__io_checkforannouncements";
__io_checkforannouncements.Click += new EventHandler(CEnhancedObject.MetapelEruim);
__io_checkforannouncements.NewMenuItem("Check for Announcements", bool.Parse("true".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("false".ToLower(cul)), bool.Parse("true".ToLower(cul)));
__io_mi2.AddMenuItem(__io_checkforannouncements.ControlRef);
__io_mm.AddMenuItem(__io_mi2.ControlRef);
// Attached to the io form last, after every item is in the tree.
__io_mm.AddMainMenu(((Form)CEnhancedObject.GetControlStringOrRef("io", "Form1")));
// Path.Combine returns its second argument when that argument is rooted, so this deletes
// displayed.txt in the program folder. File.Delete does not throw when the file is absent, so each
// run starts with an empty display log.
File.Delete(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"));
var__updater_onlycheck = "false";
// Stays empty until __updater_check splits a version file into it.
var__updater_temp = new string[0];
if (htControls["__updater_featurese"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_featurese"]);
__updater_featurese = new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("updater", "features"));
htControls["__updater_featurese"] = __updater_featurese;
CEnhancedObject.htShemotAzamim[__updater_featurese] = "__updater_featurese";
__updater_featurese.GotFocus += new EventHandler(CEnhancedObject.MetapelEruim);
// Emailer starting state: no name captured, not asking for one, and keepopen "true", so the form
// refuses to close until Cancel or a successful Send clears it.
var__emailer_textname = "";
__emailer_textbox2.Text = "";
var__emailer_usertext = "";
var__emailer_askingname = "false";
var__emailer_keepopen = "true";
// Replaces the 75-by-21 layout from initialize: instructions on top, the message box below, both
// multiline.
__emailer_textbox1.Height = 90;
__emailer_textbox2.Height = 90;
__emailer_textbox1.Left = 40;
__emailer_textbox2.Left = 40;
__emailer_textbox1.Top = 40;
__emailer_textbox2.Top = 135;
__emailer_textbox1.Width = 300;
__emailer_textbox2.Width = 300;
__emailer_textbox1.multiline = bool.Parse("true".ToLower(cul));
__emailer_textbox2.multiline = bool.Parse("true".ToLower(cul));
// textbox1 holds the instructions; __emailer_sendthemessage_click swaps them for a name prompt and
// then puts them back.
__emailer_textbox1.Text = "Type in a message that you want RenraDex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";
if (htControls["__emailer_bw"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_bw"]);
// Used by __emailer_encode for its DecToHex calls.
__emailer_bw = new Bitwise.Bitwise();
htControls["__emailer_bw"] = __emailer_bw;
CEnhancedObject.htShemotAzamim[__emailer_bw] = "__emailer_bw";
if (htControls["__emailer_emailere"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_emailere"]);
__emailer_emailere = new ControlEvents.ControlEvents((Control)CEnhancedObject.GetControlStringOrRef("emailer", "form1"));
htControls["__emailer_emailere"] = __emailer_emailere;
CEnhancedObject.htShemotAzamim[__emailer_emailere] = "__emailer_emailere";
__emailer_emailere.GotFocus += new EventHandler(CEnhancedObject.MetapelEruim);
// The 12, 6 and 11 slots hold 11 adjectives, 5 adverbs and 10 nouns, filled from index 1 upward.
var__main_adjectives = new string[12];
var__main_adverbs = new string[6];
var__main_nouns = new string[11];
var__main_man1 = "";
var__main_man2 = "";
var__main_girl = "";
var__main_lastname = "";
var__main_location = "";
var__main_liquid = "";
var__main_explanatoryword = "";
// instory stays "false" until a story has been chosen; __main_closemainprogram offers to save only
// while it is "true".
var__main_instory = "false";
var__main_i = "0";
var__main_story = "";
// Menu text for the single-digit story choice. It is shown again whenever the choice is out of
// range or the same words are reused.
var__main_menuoptions = "Very good! Would you like\r\n1 a newspaper ad\r\n2 a western\r\n3 a story about the army\r\nor 4 a water-bed? Select by number.";
return "";
}
/// <summary>
/// Runs when the io form closes: clears the display log, then lets __main_closemainprogram offer to
/// save a story that is on screen.
/// </summary>
private string __io_form1_close()
{
try {
File.Delete(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"));
__main_closemainprogram();
return "";
} catch (Exception err) {
ShowError(err, "__io_form1_close");
return "";
}
}
/// <summary>
/// Arms line input: stops any pending timer call, accepts keys and records which main sub gets the
/// finished line. It leaves var__io_inputmode alone, so the mode is expected to be "0" already. The
/// caller prints the prompt afterwards.
/// </summary>
private string __io_inputline(string var__io_c)
{
try {
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("false".ToLower(cul));
var__io_input = "true";
var__io_inputsub = var__io_c;
return "";
} catch (Exception err) {
ShowError(err, "__io_inputline");
return "";
}
}
/// <summary>
/// keepopen is cleared first, so __emailer_form1_close does not refuse this close.
/// </summary>
private string __emailer_cancelmessage_click()
{
try {
var__emailer_keepopen = "false";
((CEnhancedForm)htControls["__emailer_form1"]).close();
return "";
} catch (Exception err) {
ShowError(err, "__emailer_cancelmessage_click");
return "";
}
}
/// <summary>
/// Closes the changes form that __updater_showfeatures opened.
/// </summary>
private string __updater_closefeatures_click()
{
try {
((CEnhancedForm)htControls["__updater_features"]).close();
return "";
} catch (Exception err) {
ShowError(err, "__updater_closefeatures_click");
return "";
}
}
/// <summary>
/// Central key handler for the io text boxes. Checks run in this order: Escape on the non-cPPC
/// path, the input-off gate, the character-class filters, then routing by var__io_inputmode.
/// Setting handled on the sender swallows a key; returning without it lets the text box take the
/// key normally. Sub names are looked up in htSubs at call time.
/// </summary>
private string __io_mykey(string var__io_key)
{
try {
// Escape is special only on the non-cPPC path. It saves the current input flag so a cancelled or
// finished settings menu can restore it.
if (cPPC.ToLower(cul) != "true") {
if (var__io_key[0] == (char)Keys.Escape) {
var__io_savedinput = var__io_input;
// Escape inside an open settings menu is swallowed rather than reopening the menu.
if ((!(CompareEqual(var__io_settingsstep, ""))) && double.Parse(var__io_settingsstep, cul) > 0) {
((CEnhancedTextBox)htControls["__io_first"]).handled = true;
return "";
}
var__io_input = "true";
// An empty argument while settingsstep is "0" opens the main settings menu.
__io_speechsettings("");
return "";
}}
if (var__io_input.ToLower(cul) != "true") {
((CEnhancedTextBox)htControls[sender]).handled = true;
return "";
}
// In line mode, Backspace skips every filter and is left to the text box, so it deletes even while
// control characters are filtered.
if (var__io_key[0] == (char)Keys.Back && LCompareEqual(var__io_inputmode, "1")) {
return "";
}
// Digit filter. Enter is always exempt so a line can be finished, and digits still pass while the
// non-cPPC settings menu is open, because its choices are numbers.
if (var__io_key[0] != (char)Keys.Enter && var__io_numbers.ToLower(cul) != "true" && char.IsDigit(var__io_key[0]) && !(cPPC.ToLower(cul) != "true" && (!(CompareEqual(var__io_settingsstep, ""))) && double.Parse(var__io_settingsstep, cul) > 0)) {
((CEnhancedTextBox)htControls[sender]).handled = true;
return "";
}
// Punctuation filter; for example '?' is dropped while var__io_punctuation is "false".
if (var__io_key[0] != (char)Keys.Enter && var__io_punctuation.ToLower(cul) != "true" && char.IsPunctuation(var__io_key[0])) {
((CEnhancedTextBox)htControls[sender]).handled = true;
return "";
}
// Letter filter. __main_getx turns letters off so that only a digit reaches the story choice.
if (var__io_key[0] != (char)Keys.Enter && var__io_letters.ToLower(cul) != "true" && char.IsLetter(var__io_key[0])) {
((CEnhancedTextBox)htControls[sender]).handled = true;
return "";
}
// Anything that is not a letter, digit or punctuation, such as a space or '+', counts as a control
// character here.
if (var__io_key[0] != (char)Keys.Enter && var__io_controlchars.ToLower(cul) != "true" && !char.IsLetter(var__io_key[0]) && !char.IsDigit(var__io_key[0]) && !char.IsPunctuation(var__io_key[0])) {
((CEnhancedTextBox)htControls[sender]).handled = true;
return "";
}
// Mode "0": the first key of a new answer.
if (LCompareEqual(var__io_inputmode, "0")) {
// Enter or Space before anything is typed does not start an answer. Inside the settings menu it
// cancels; otherwise, on the non-cPPC path, it repeats the last spoken text.
if (var__io_key[0] == (char)Keys.Enter || LCompareEqual(var__io_key, " ")) {
((CEnhancedTextBox)htControls[sender]).handled = true;
if (cPPC.ToLower(cul) != "true") {
if ((!(CompareEqual(var__io_settingsstep, ""))) && double.Parse(var__io_settingsstep, cul) > 0) {
__io_speechsettings("cancel");
}}
if (cPPC.ToLower(cul) != "true" && LCompareEqual(var__io_settingsstep, "0")) {
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(var__io_lastext);
}
return "";
}
// Any other key switches to line mode and clears the box. The key is not marked handled, so it
// becomes the first character of the answer.
var__io_inputmode = "1";
((CEnhancedTextBox)htControls[sender]).Text = "";
return "";
}
// Mode "1": a line is typed until Enter.
if (LCompareEqual(var__io_inputmode, "1")) {
if (var__io_key[0] == (char)Keys.Enter) {
// Input is closed and the mode reset before dispatch, so the called sub can arm the next prompt
// with __io_inputline.
var__io_input = "false";
var__io_inputmode = "0";
if (cPPC.ToLower(cul) != "true") {
if ((!(CompareEqual(var__io_settingsstep, ""))) && double.Parse(var__io_settingsstep, cul) > 0) {
// The settings menu reads its answer from __io_first, not from the sender.
__io_speechsettings(((CEnhancedTextBox)htControls["__io_first"]).Text);
return "";
}}
// The finished line is appended to displayed.txt, the Enter is swallowed, and the line is passed
// to the sub found in htSubs under a key built from "main." plus var__io_inputsub.
StreamWriter CEnh_s_io_c = new CStreamWriter(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"), true, Encoding.ASCII);
htStreams.Add("_io_c", CEnh_s_io_c);
((StreamWriter)htStreams["_io_c"]).WriteLine(((CEnhancedTextBox)htControls[sender]).Text);
// Closing and removing the entry right after the write keeps "_io_c" out of htStreams, so the next
// Add under that key does not throw for a duplicate.
if (htStreams.Contains("_io_c")) {
CEnh_s_io_c.Close();
htStreams.Remove("_io_c");
GC.Collect();
}
((CEnhancedTextBox)htControls[sender]).handled = true;
((del1)htSubs["_" + Other.FixRuntimeControlName("main." + var__io_inputsub, "io").ToLower(cul)]).Invoke(((CEnhancedTextBox)htControls[sender]).Text);
return "";
}
// Other keys in line mode were not swallowed, so they are typed into the box.
return "";
}
// Mode "2": a single key is the whole answer.
if (LCompareEqual(var__io_inputmode, "2")) {
// With speech on and spch set, the first key is swallowed and spch cleared. The next key is the
// one processed, and spch is set again afterwards while speech stays on.
if (var__io_speech.ToLower(cul) == "true" && var__io_spch.ToLower(cul) == "true") {
((CEnhancedTextBox)htControls[sender]).handled = true;
var__io_spch = "false";
return "";
}
var__io_inputmode = "0";
var__io_input = "false";
((CEnhancedTextBox)htControls[sender]).handled = true;
if (var__io_speech.ToLower(cul) == "true") {
var__io_spch = "true";
}
// After a story read-out the key only moves on. The sub named by inputsub, "NextSub" from
// __io_donereading, is looked up without the "main." prefix and invoked with no argument.
if (var__io_readingdone.ToLower(cul) == "true") {
((del0)htSubs["_" + Other.FixRuntimeControlName(var__io_inputsub, "io").ToLower(cul)]).Invoke();
return "";
}
if (cPPC.ToLower(cul) != "true") {
if ((!(CompareEqual(var__io_settingsstep, ""))) && double.Parse(var__io_settingsstep, cul) > 0) {
// Inside the settings menu, the single key is the menu choice.
__io_speechsettings(var__io_key);
return "";
}}
// Logs the key with its character code, for example "5 = 53", then passes the key itself to the
// main sub.
StreamWriter CEnh_s_io_c = new CStreamWriter(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"), true, Encoding.ASCII);
htStreams.Add("_io_c", CEnh_s_io_c);
((StreamWriter)htStreams["_io_c"]).WriteLine(var__io_key + " = " + ((int)(var__io_key[0])).ToString(cul));
if (htStreams.Contains("_io_c")) {
CEnh_s_io_c.Close();
htStreams.Remove("_io_c");
GC.Collect();
}
((del1)htSubs["_" + Other.FixRuntimeControlName("main." + var__io_inputsub, "io").ToLower(cul)]).Invoke(var__io_key);
return "";
}
return "";
} catch (Exception err) {
ShowError(err, "__io_mykey");
return "";
}
}
/// <summary>
/// Leaving the changes form goes straight on to the download question.
/// </summary>
private string __updater_features_close()
{
try {
__updater_getdown();
return "";
} catch (Exception err) {
ShowError(err, "__updater_features_close");
return "";
}
}
/// <summary>
/// Each collecting sub follows one pattern: an empty answer re-arms the same sub and prints a
/// complaint; otherwise the answer is stored, the next sub is armed by name and its prompt printed.
/// Here the chain goes from the girl's name on to the last name.
/// </summary>
private string __main_getgirl(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetGirl");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_girl = var__main_n;
__io_inputline("GetLast");
__io_printwithnotime("And someone's last name?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getgirl");
return "";
}
}
/// <summary>
/// Collects five adverbs into indexes 1 to 5, then resets the counter and moves on to nouns.
/// </summary>
private string __main_getadv(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetAdv");
__io_printwithnotime("Please enter something.");
return "";
}
// For example, with var__main_i at "2" the answer goes to adverbs[3] and the prompt asks for
// adverb 4.
var__main_i = (double.Parse(var__main_i, cul) + 1).ToString(cul);
var__main_adverbs[int.Parse(var__main_i, cul)] = var__main_n;
if (LCompareEqual(var__main_i, "5")) {
var__main_i = "0";
__io_inputline("GetNouns");
__io_printwithnotime("And now, ten nouns. E.G. tellatype, insect, coat, ETC. Noun 1?");
return "";
}
__io_inputline("GetAdv");
__io_printwithnotime("Adverb " + (double.Parse(var__main_i, cul) + 1).ToString(cul) + "?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getadv");
return "";
}
}
/// <summary>
/// Puts focus in whichever io text box is enabled and, on the non-cPPC path, repeats the last text.
/// A failure in stage 1 re-enters with err__io_thisform_gotfocus at 1, which only resets the flag
/// and returns, so such errors show no dialog.
/// </summary>
private string __io_thisform_gotfocus()
{
int CEnhDummy = 0;
try {
if (err__io_thisform_gotfocus > 0 && err__io_thisform_gotfocus == 1) {
err__io_thisform_gotfocus = 0;
}
else {
CEnhDummy = 1;
if (((CEnhancedTextBox)htControls["__io_first"]).Enabled) {
((CEnhancedTextBox)htControls["__io_first"]).Focus();
}
else {
((CEnhancedTextBox)htControls["__io_second"]).Focus();
}
if (cPPC.ToLower(cul) != "true") {
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(var__io_lastext);
}
}
return "";
} catch (Exception CEnhErr) {
// CEnhDummy is still 0 only if the failure came before stage 1 began; those failures go to
// ShowError.
if (CEnhDummy > 0) {
lastError = CEnhErr;
err__io_thisform_gotfocus = CEnhDummy;
localVars = new string[0];
return __io_thisform_gotfocus();
}
else {
ShowError(CEnhErr, "__io_thisform_gotfocus");
return "";
}
}
}
/// <summary>
/// Send handler for the message form, run on every press of Send. The first press with no known
/// name keeps the message and asks for a name. The next press checks that the name has a space and
/// stores it. The message is then written to m.txt with a timestamp and uploaded by FTP as the name
/// plus ".txt".
/// </summary>
private string __emailer_sendthemessage_click()
{
string CEnhLocalRestore0 = "";
int CEnhDummy = 0;
try {
bool sendFailed = false;
// On re-entry the saved local is restored. Stage 1 means the upload failed, so validation and
// upload are skipped and only the retry branch below runs.
if (err__emailer_sendthemessage_click > 0) {
CEnhLocalRestore0 = localVars[0];
if (err__emailer_sendthemessage_click == 1) {
err__emailer_sendthemessage_click = 0;
sendFailed = true;
}
}
if (!sendFailed) {
// The multiline check limits the ten-character minimum to the message step; while a name is being
// asked for, the box is single-line, so a short name passes. For example, "hello" (5 characters)
// is refused as a message.
if (((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text.Length < 10 && ((CEnhancedTextBox)htControls["__emailer_textbox2"]).multiline) {
MessageBox.Show("The message has to be at least ten characters or more! Either type in an appropriate message, or activate the CANCEL option to abort and return to the program.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
return "";
}
// First Send with no known name: the message moves into var__emailer_usertext, and the box is
// cleared and made single-line for the name.
if (var__emailer_askingname.ToLower(cul) != "true" && LCompareEqual(var__emailer_textname, "")) {
var__emailer_askingname = "true";
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Text = "Please enter your first and last name, then activate the SEND option again.";
var__emailer_usertext = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text;
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text = "";
((CEnhancedTextBox)htControls["__emailer_textbox2"]).multiline = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Focus();
return "";
}
// Second Send: the box now holds the name. IndexOf returns -1 when there is no space, and that
// number is compared as the string "-1", so a single word is refused while two words with a space
// between them are accepted.
if (LCompareEqual(var__emailer_textname, "")) {
CEnhLocalRestore0 = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text.IndexOf(" ", 0).ToString(cul);
if (LCompareEqual(CEnhLocalRestore0, (-1d).ToString(cul))) {
MessageBox.Show("Please enter your first and last name separated by a space then activate the SEND option again.", "Invalid Input", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Focus();
return "";
}
var__emailer_askingname = "false";
var__emailer_keepopen = "false";
// The name is kept for later sends, so the name step runs only once per run.
var__emailer_textname = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text;
}
else {
// With a name already known, the box holds the message itself.
var__emailer_keepopen = "false";
var__emailer_usertext = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text;
}
((CEnhancedTextBox)htControls["__emailer_textbox2"]).multiline = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Text = "Type in a message that you want RenraDex to see then activate the SEND option with the right soft-key or from the MenuBar on your unit. Don't forget to include an email address or phone number where we can reach you if you are asking us a question. The message can be as long as you like. To cancel, press the Left Soft-key, or select it from the MenuBar from your unit and activate it. To get back to this message, press TAB or Control+TAB.";
// m.txt is opened for appending, so a message left behind by a failed upload is kept and goes up
// together with this one.
StreamWriter CEnh_s_emailer_c = new CStreamWriter(Path.Combine(b4pdir, "m.txt"), true, Encoding.ASCII);
htStreams.Add("_emailer_c", CEnh_s_emailer_c);
// Lower-casing leaves "dddd, mmmm dd, yyyy", and the Replace turns it into "dddd, MMMM dd, yyyy"
// with full day and month names. The time pattern stays "hh:mm tt". Both overwrite the shared
// format fields.
dateFormat = "dddd, mmmm dd, yyyy".ToLower(cul).Replace("m", "M");
timeFormat = "hh:mm tt".Replace("M", "m").Replace("S", "s").Replace("T", "t");
((StreamWriter)htStreams["_emailer_c"]).WriteLine("Message written on " + new DateTime(DateTime.Now.Ticks).ToString(dateFormat, cul) + " at " + new DateTime(DateTime.Now.Ticks).ToString(timeFormat, cul) + ".");
((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__emailer_usertext + "\r\n");
if (htStreams.Contains("_emailer_c")) {
CEnh_s_emailer_c.Close();
htStreams.Remove("_emailer_c");
GC.Collect();
}
// Stage 1 covers the FTP upload; a failure from here on re-enters this method and takes the retry
// branch.
CEnhDummy = 1;
if (htControls["__updater_files"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
__updater_files = new FTP.FTP();
htControls["__updater_files"] = __updater_files;
CEnhancedObject.htShemotAzamim[__updater_files] = "__updater_files";
__updater_files.Open("server.example", "MESSAGE_FTP_USER", "MESSAGE_FTP_PASSWORD");
// The remote file is named after the stored name, so the entry "first last" uploads as "first
// last.txt".
__updater_files.PutFile(Path.Combine(b4pdir, "m.txt"), var__emailer_textname + ".txt");
__updater_files.Close();
// m.txt is deleted only after the upload succeeds.
System.IO.File.Delete(Path.Combine(b4pdir, "m.txt"));
MessageBox.Show("Your message has been submitted. Thanks!", "Emailer", MessageBoxButtons.OK, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
((CEnhancedForm)htControls["__emailer_form1"]).close();
return "";
}
// Failure path: the message stays in m.txt, and TrySendingAgain.exe in the program folder is
// scheduled to run 20 seconds from now.
if (htControls["__updater_hw"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
__updater_hw = new System.Hardware();
htControls["__updater_hw"] = __updater_hw;
CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
System.Hardware.RunAppAtTime(b4pdir + "\\TrySendingAgain.exe",
new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks);
MessageBox.Show("We are sorry, but we are unable to send your message at this time. Your machine will keep trying. You can still use your machine normally.", "Emailer", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
return "";
} catch (Exception CEnhErr) {
// Re-entry passes CEnhLocalRestore0 through localVars, so the new call starts with the value it
// had at the failure.
if (CEnhDummy > 0) {
lastError = CEnhErr;
err__emailer_sendthemessage_click = CEnhDummy;
localVars = new string[1] { CEnhLocalRestore0 };
return __emailer_sendthemessage_click();
}
else {
ShowError(CEnhErr, "__emailer_sendthemessage_click");
return "";
}
}
}
/// <summary>
/// Focuses the instructions box while no message has been typed, otherwise the message box. Keys
/// typed into the instructions box are forwarded to the message by __emailer_textbox1_keypress.
/// </summary>
private string __emailer_emailere_gotfocus()
{
try {
if (((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text.Length == 0) {
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Focus();
}
else {
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Focus();
}
return "";
} catch (Exception err) {
ShowError(err, "__emailer_emailere_gotfocus");
return "";
}
}
/// <summary>
/// Runs once per arming: the timer is disabled first, then the main sub named in var__io_timersub,
/// if one is set, is invoked with no argument.
/// </summary>
private string __io_go_tick()
{
try {
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("false".ToLower(cul));
if (LCompareEqual(var__io_timersub, "")) {
return "";
}
((del0)htSubs["_" + Other.FixRuntimeControlName("main." + var__io_timersub, "io").ToLower(cul)]).Invoke();
return "";
} catch (Exception err) {
ShowError(err, "__io_go_tick");
return "";
}
}
/// <summary>
/// Percent-encodes text for the error-log query. Letters and digits pass through; every other
/// character becomes '%' followed by what __emailer_bw.DecToHex returns for it. For example, "a b"
/// becomes "a", then the encoded space, then "b".
/// </summary>
private string __emailer_encode(string var__emailer_m)
{
string encoded = "";
try {
// An empty string gives last = -1, so the loop never runs and "" is returned.
double last = var__emailer_m.Length - 1;
for (double counter = 0; counter <= last; counter += 1)
{
char current = var__emailer_m[(int)counter];
if (! char.IsDigit(current) && ! char.IsLetter(current)) {
encoded += "%" + __emailer_bw.DecToHex(current);
}
else {
encoded += current.ToString(cul);
}
}
return encoded;
} catch (Exception err) {
ShowError(err, "__emailer_encode");
return "";
}
}
/// <summary>
/// Last word of the set. After it is stored, input switches to a single key with letters,
/// punctuation and control characters filtered, so only a digit can reach __main_getchoice.
/// </summary>
private string __main_getx(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetX");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_explanatoryword = var__main_n;
__io_inputcharacter("GetChoice");
var__io_letters = "false";
var__io_controlchars = "false";
var__io_punctuation = "false";
__io_printwithnotime(var__main_menuoptions);
return "";
} catch (Exception err) {
ShowError(err, "__main_getx");
return "";
}
}
/// <summary>
/// Runs the chosen story. Only digits get through the filters, and "0" or "5" to "9" fail the
/// 1-to-4 range check, so the menu is shown again.
/// </summary>
private string __main_getchoice(string var__main_n)
{
try {
if ((double.Parse(var__main_n, cul) < 1) || (double.Parse(var__main_n, cul) > 4)) {
__io_inputcharacter("GetChoice");
__io_printwithnotime(var__main_menuoptions);
return "";
}
var__main_instory = "true";
bool CEnhInSelectStr = false;
string CEnhRestoreCase = var__main_n;
// The loop always exits on its first pass, because the choice is never empty; it only picks one
// story builder by exact string match.
while (true)
{
if (CEnhRestoreCase == "1") {
__main_newspaperad();
CEnhInSelectStr = true;
}
else if (CEnhRestoreCase == "2") {
__main_western();
CEnhInSelectStr = true;
}
else if (CEnhRestoreCase == "3") {
__main_army();
CEnhInSelectStr = true;
}
else if (CEnhRestoreCase == "4") {
__main_waterbed();
CEnhInSelectStr = true;
}
if (CEnhInSelectStr || CEnhRestoreCase != "") {
break;
}
else {
CEnhRestoreCase = "0";
}
}
// With speech off, the reader needs a cue to continue; with speech on, no cue is added.
if (var__io_speech.ToLower(cul) != "true") {
var__main_story += "\r\nPress SPACE to continue.";
}
// __io_donereading must come before the print, so that the next key goes to __io_nextsub and on to
// __main_ns rather than to a collecting sub.
__io_donereading("ns");
__io_printwithnotime(var__main_story + "\r\nEnd of story.");
return "";
} catch (Exception err) {
ShowError(err, "__main_getchoice");
return "";
}
}
/// <summary>
/// Post-story questions: offer to save, then either quit, show the menu again with the same words,
/// or restore the filters and start collecting adjectives again.
/// </summary>
private string __main_ns()
{
string answer = "";
try {
// The MessageBox result becomes the string of its integer value, and DialogResult.Yes is converted
// the same way for the comparison.
answer = ((int)(MessageBox.Show("Do you want to save this story?", "Story", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1))).ToString(cul);
if (LCompareEqual(answer, ((int)DialogResult.Yes).ToString(cul))) {
// A cancelled save dialog skips only the save; the questions after it still run.
if (__io_save1.ShowDialog() != DialogResult.Cancel) {
// SaveFileDialog.FileName is a full path, so Path.Combine returns it unchanged. The file is
// overwritten, not appended to.
StreamWriter CEnh_s_main_c = new CStreamWriter(Path.Combine(b4pdir, __io_save1.FileName), false, Encoding.ASCII);
htStreams.Add("_main_c", CEnh_s_main_c);
((StreamWriter)htStreams["_main_c"]).WriteLine(var__main_story);
if (htStreams.Contains("_main_c")) {
CEnh_s_main_c.Close();
htStreams.Remove("_main_c");
GC.Collect();
}
}}
answer = ((int)(MessageBox.Show("Want another story?", "Madlibs", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1))).ToString(cul);
// Clearing instory first stops __main_closemainprogram from offering the save again when the form
// closes.
if (LCompareEqual(answer, ((int)DialogResult.No).ToString(cul))) {
var__main_instory = "false";
if (mainForm != null)
{
mainForm.Close();
}
else CloseProgram();
return "";
}
// Reusing the words goes back to the single-digit menu, whose filters are still set from
// __main_getx.
answer = ((int)(MessageBox.Show("Use the same words?", "Madlibs", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1))).ToString(cul);
if (LCompareEqual(answer, ((int)DialogResult.Yes).ToString(cul))) {
__io_inputcharacter("GetChoice");
__io_printwithnotime(var__main_menuoptions);
return "";
}
// New words: the filters turned off in __main_getx are turned back on. var__main_i is already "0"
// from the last collecting step, so adjectives start at index 1 again.
var__main_instory = "false";
var__io_letters = "true";
var__io_punctuation = "true";
var__io_controlchars = "true";
__io_inputline("GetAdj");
__io_printwithnotime("Madlib Story Writer by Sam Porter \r\nBased on a program from the Apple II Computer by Dave Ahl, which he got from Ray Linden, John Glenn HS.\r\nOK, we're going to write some Madlibs together. You supply the words, I supply the plot. First, I need 11 adjectives. Adjectives modify Nouns; E.G. red, dirty, large, ETC. Adjective 1?");
return "";
} catch (Exception err) {
ShowError(err, "__main_ns");
return "";
}
}
/// <summary>
/// Arms single-key input: stops any pending timer call, switches to mode "2" and turns input on.
/// </summary>
private string __io_inputcharacter(string var__io_c)
{
try {
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("false".ToLower(cul));
var__io_inputmode = "2";
var__io_input = "true";
var__io_inputsub = var__io_c;
return "";
} catch (Exception err) {
ShowError(err, "__io_inputcharacter");
return "";
}
}
/// <summary>
/// Runs through htSubs after a story read-out. It restores the control-character filter saved by
/// __io_donereading and calls the main sub recorded in var__io_lastsub.
/// </summary>
private string __io_nextsub()
{
try {
var__io_readingdone = "false";
var__io_controlchars = var__io_savedcontrolchars;
((del0)htSubs["_" + Other.FixRuntimeControlName("main." + var__io_lastsub, "io").ToLower(cul)]).Invoke();
return "";
} catch (Exception err) {
ShowError(err, "__io_nextsub");
return "";
}
}
private string __updater_pathonly(string var__updater_f)
{
string position = "";
try {
position = (var__updater_f.Length - 1).ToString(cul);
while ((!(CompareEqual(var__updater_f[int.Parse(position, cul)].ToString(cul), "\\"))))
{
position = ((double.Parse(position, cul) - 1).ToString(cul));
}
return Other.SubString(var__updater_f, 0, int.Parse(position, cul));
} catch (Exception err) {
ShowError(err, "__updater_pathonly");
return "";
}
}
/// <summary>
/// Game entry point: sets the identity that the updater and error reports use, shows the io form,
/// sets up speech and asks for the first adjective.
/// </summary>
private string __main_app_start()
{
try {
var__updater_myappname = "Madlibs";
var__updater_myappexe = Path.Combine(b4pdir, "Madlibs.exe");
var__updater_pversion = Application.ProductVersion;
var__updater_upd = "Madlibs.upd";
// The second argument names a marker file; while it is absent, __io_show gives a one-time
// reminder.
__io_show("Madlibs", "mlbs");
__io_wantspeech();
__io_inputline("GetAdj");
__io_printwithnotime("Madlib Story Writer by Sam Porter \r\nBased on a program from the Apple II Computer by Dave Ahl, which he got from Ray Linden, John Glenn HS.\r\nOK, we're going to write some Madlibs together. You supply the words, I supply the plot. First, I need 11 adjectives. Adjectives modify Nouns; E.G. red, dirty, large, ETC. Adjective 1?");
return "";
} catch (Exception err) {
ShowError(err, "__main_app_start");
return "";
}
}
/// <summary>
/// Swallows every key so the changes text cannot be edited.
/// </summary>
private string __updater_updates_keypress(string var__updater_key)
{
try {
((CEnhancedTextBox)htControls["__updater_updates"]).handled = true;
return "";
} catch (Exception err) {
ShowError(err, "__updater_updates_keypress");
return "";
}
}
/// <summary>
/// Like __io_printwithnotime, but it also arranges a call to the sub named by var__io_cc. On the
/// cPPC path the timer calls it after var__io_i seconds; otherwise the text is spoken synchronously
/// and the sub runs right away.
/// </summary>
private string __io_printandtime(string var__io_c, string var__io_i, string var__io_cc)
{
try {
StreamWriter CEnh_s_io_d = new CStreamWriter(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"), true, Encoding.ASCII);
htStreams.Add("_io_d", CEnh_s_io_d);
((StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);
if (htStreams.Contains("_io_d")) {
CEnh_s_io_d.Close();
htStreams.Remove("_io_d");
GC.Collect();
}
if (cPPC.ToLower(cul) != "true") {
var__io_lastext = var__io_c;
}
// Seconds become milliseconds: "2.5" gives an Interval of 2500, and an empty value gives 0.
if (cPPC.ToLower(cul) == "true") {
((CEnhancedTimer)htControls["__io_go"]).Interval = ((int)((var__io_i == "" ? 0 : double.Parse(var__io_i, cul)) * 1000));
// When the first box is in use, the text goes to the second box and the first is disabled, so the
// next print switches back. The two boxes take turns.
if (((CEnhancedTextBox)htControls["__io_first"]).Enabled) {
((CEnhancedTextBox)htControls["__io_second"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Text = var__io_c;
((CEnhancedTextBox)htControls["__io_second"]).Focus();
var__io_timersub = var__io_cc;
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("true".ToLower(cul));
return "";
}}
((CEnhancedTextBox)htControls["__io_first"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Enabled = bool.Parse("false".ToLower(cul));
if (cPPC.ToLower(cul) == "true") {
((CEnhancedTextBox)htControls["__io_first"]).Text = var__io_c;
}
var__io_timersub = var__io_cc;
if (cPPC.ToLower(cul) == "true") {
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("true".ToLower(cul));
}
((CEnhancedTextBox)htControls["__io_first"]).Focus();
if (cPPC.ToLower(cul) != "true") {
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(var__io_c);
// Calls the tick handler directly, so on this path the timer is never armed.
__io_go_tick();
}
return "";
} catch (Exception err) {
ShowError(err, "__io_printandtime");
return "";
}
}
/// <summary>
/// Stores the location and moves on to ask for a liquid.
/// </summary>
private string __main_getlo(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetLo");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_location = var__main_n;
__io_inputline("GetLiquid");
__io_printwithnotime("A liquid?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getlo");
return "";
}
}
/// <summary>
/// Collects ten nouns into indexes 1 to 10, then moves on to two men's names.
/// </summary>
private string __main_getnouns(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetNouns");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_i = (double.Parse(var__main_i, cul) + 1).ToString(cul);
var__main_nouns[int.Parse(var__main_i, cul)] = var__main_n;
if (LCompareEqual(var__main_i, "10")) {
var__main_i = "0";
__io_inputline("GetMen");
__io_printwithnotime("And now, how about two first names of men? Name 1?");
return "";
}
__io_inputline("GetNouns");
__io_printwithnotime("Noun " + (double.Parse(var__main_i, cul) + 1).ToString(cul) + "?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getnouns");
return "";
}
}
/// <summary>
/// Stores the last name and moves on to the location.
/// </summary>
private string __main_getlast(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetLast");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_lastname = var__main_n;
__io_inputline("GetLo");
__io_printwithnotime("Please enter a geography location.");
return "";
} catch (Exception err) {
ShowError(err, "__main_getlast");
return "";
}
}
/// <summary>
/// Fetches the announcement text by HTTP and shows it unless the server answers "none". Returns
/// "true" when something was shown and "false" otherwise. A failed request re-enters with stage 1
/// and returns "false" without a dialog.
/// </summary>
private string __updater_anyannouncements()
{
string CEnhLocalRestore0 = "";
int CEnhDummy = 0;
try {
bool requestFailed = false;
if (err__updater_anyannouncements > 0) {
CEnhLocalRestore0 = localVars[0];
if (err__updater_anyannouncements == 1) {
err__updater_anyannouncements = 0;
requestFailed = true;
}
}
if (!requestFailed) {
CEnhDummy = 1;
if (htControls["__emailer_response"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
__emailer_response = new HTTP.WebResponse();
htControls["__emailer_response"] = __emailer_response;
CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
if (htControls["__emailer_request"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
__emailer_request = new HTTP.WebRequest("http://server.example/cgi-bin/anymessages.exw");
htControls["__emailer_request"] = __emailer_request;
CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
__emailer_response.Value = __emailer_request.GetResponse();
CEnhLocalRestore0 = __emailer_response.GetString();
__emailer_response.Close();
if (!LCompareEqual(CEnhLocalRestore0, "none")) {
MessageBox.Show(CEnhLocalRestore0, "THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
return "true";
}
}
return "false";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__updater_anyannouncements = CEnhDummy;
localVars = new string[1] { CEnhLocalRestore0 };
return __updater_anyannouncements();
}
else
{
ShowError(CEnhErr, "__updater_anyannouncements");
return "";
}
}
}
/// <summary>
/// Opens the message form. Clearing askingname means the next Send with no known name starts by
/// asking for it.
/// </summary>
private string __emailer_writemessage()
{
try {
var__emailer_askingname = "false";
((CEnhancedForm)htControls["__emailer_form1"]).show();
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Focus();
return "";
} catch (Exception err) {
ShowError(err, "__emailer_writemessage");
return "";
}
}
/// <summary>
/// Sets up speech. On the non-cPPC path it creates the speech object, sets var__io_speech to
/// "false" and loads the saved voice and rate from SpeechSettings.bsf. On the cPPC path it asks a
/// Yes/No question and turns speech off on No.
/// </summary>
private string __io_wantspeech()
{
string CEnhLocalRestore1 = "";
string CEnhLocalRestore0 = "";
int CEnhDummy = 0;
try {
// A stage 1 failure, such as settings lines that do not parse as numbers, closes the reader if it
// is still registered and skips the saved settings.
if (err__io_wantspeech > 0) {
CEnhLocalRestore1 = localVars[1];
CEnhLocalRestore0 = localVars[0];
if (err__io_wantspeech == 1) {
err__io_wantspeech = 0;
if (htStreams.Contains("_io_aa")) {
((StreamReader)htStreams["_io_aa"]).Close();
htStreams.Remove("_io_aa");
}
return "";
}
}
if (cPPC.ToLower(cul) != "true") {
if (htControls["__io_spl"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__io_spl"]);
htControls["__io_spl"] = new SpeechLibDesktop.SpeechLibDesktop();
CEnhancedObject.htShemotAzamim[htControls["__io_spl"]] = "__io_spl";
CEnhancedObject.AddEventsForUnknownControls(htControls["__io_spl"], "__io_spl");
// On this path var__io_speech is always "false", so the spch gate in __io_mykey never swallows a
// key here.
var__io_speech = "false";
// When exactly one voice is reported, the settings file is not read.
if (((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voices == 1) {
return "";
}
// Stage 1 covers reading the settings file.
CEnhDummy = 1;
// The file holds the voice index on its first line and the rate on its second, as
// __io_speechsettings writes them.
if (File.Exists(Path.Combine(b4pdir, "SpeechSettings.bsf"))) {
StreamReader CEnh_s_io_aa = new CStreamReader(Path.Combine(b4pdir, "SpeechSettings.bsf"), Encoding.UTF8);
htStreams.Add("_io_aa", CEnh_s_io_aa);
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice = ((int)(double.Parse(((StreamReader)htStreams["_io_aa"]).ReadLine(), cul)));
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SpeechRate = ((int)(double.Parse(((StreamReader)htStreams["_io_aa"]).ReadLine(), cul)));
if (htStreams.Contains("_io_aa")) {
CEnh_s_io_aa.Close();
htStreams.Remove("_io_aa");
GC.Collect();
}
}
return "";
}
// The question has an empty message body and the caption "speech".
if (MessageBox.Show("", "speech", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1) == DialogResult.No) {
var__io_speech = "false";
}
return "";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__io_wantspeech = CEnhDummy;
localVars = new string[2] { CEnhLocalRestore0,CEnhLocalRestore1 };
return __io_wantspeech();
}
else
{
ShowError(CEnhErr, "__io_wantspeech");
return "";
}
}
}
/// <summary>
/// Only builds the story text; __main_getchoice prints it. It uses adjective, adverb and noun slots
/// from index 1 upward, plus the girl's name and the last name.
/// </summary>
private string __main_waterbed()
{
try {
var__main_story = "BUST-A-BUTTON AND DUCK DEPARTMENT STORE\r\nDIX HILLS, NEW YORK\r\nDear Sirs,\r\nLast week I purchased a " + var__main_adjectives[2] + " Contour Waterbed in your store. I got it especially for my " + var__main_adjectives[4] + " husband who sleeps very " + var__main_adverbs[1] + " and says that " + var__main_adjectives[6] + " water beds that have " + var__main_nouns[1] + "s in them make his " + var__main_nouns[3] + " ache. When the bed arrived my husband tested it " + var__main_adverbs[2] + " and said the " + var__main_adjectives[8] + " " + var__main_nouns[5] + " was bent and kept pressing into his " + var__main_nouns[6] + ". He says this could lead to a " + var__main_adjectives[10] + " condition of the " + var__main_nouns[8] + ". I would like to exchange this " + var__main_adjectives[9] + " bed for one that will allow my husband to sleep " + var__main_adverbs[4] + " and won't make his " + var__main_nouns[10] + " sore.\r\nYOURS " + var__main_adverbs[5] + ",\r\n" + var__main_girl + " " + var__main_lastname;
return "";
} catch (Exception err) {
ShowError(err, "__main_waterbed");
return "";
}
}
/// <summary>
/// Marks the end of a story read-out. It saves the control-character filter and turns it on, so
/// Space can continue even though __main_getx filtered control characters. It then arms a single
/// key for NextSub and records where to go after that.
/// </summary>
private string __io_donereading(string var__io_c)
{
try {
var__io_savedcontrolchars = var__io_controlchars;
var__io_controlchars = "true";
// spch is cleared so the continuing key is not swallowed by the speech gate.
var__io_spch = "false";
__io_inputcharacter("NextSub");
var__io_lastsub = var__io_c;
// Set last; __io_mykey checks readingdone to send the next key to __io_nextsub.
var__io_readingdone = "true";
return "";
} catch (Exception err) {
ShowError(err, "__io_donereading");
return "";
}
}
/// <summary>
/// Keeps the instructions box unchanged: Tab moves to the message box, and any other key is
/// appended to the message box, the caret moved to its end and focus moved there, while the key
/// itself is swallowed here.
/// </summary>
private string __emailer_textbox1_keypress(string var__emailer_key)
{
try {
if (LCompareEqual(var__emailer_key, "\t")) {
((CEnhancedTextBox)htControls["__emailer_textbox1"]).handled = true;
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Focus();
return "";
}
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text + var__emailer_key;
((CEnhancedTextBox)htControls["__emailer_textbox2"]).SelectionStart = ((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text.Length;
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Focus();
((CEnhancedTextBox)htControls["__emailer_textbox1"]).handled = true;
return "";
} catch (Exception err) {
ShowError(err, "__emailer_textbox1_keypress");
return "";
}
}
/// <summary>
/// Shows a "no announcements" note whenever __updater_anyannouncements did not report showing one,
/// which includes a failed request.
/// </summary>
private string __io_checkforannouncements_click()
{
try {
if (__updater_anyannouncements().ToLower(cul) != "true") {
MessageBox.Show("There are no new important announcements at this time.", "Check for Announcements", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
}
return "";
} catch (Exception err) {
ShowError(err, "__io_checkforannouncements_click");
return "";
}
}
/// <summary>
/// Stores the second man's name and moves on to the girl's name.
/// </summary>
private string __main_getmen2(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetMen2");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_man2 = var__main_n;
__io_inputline("GetGirl");
__io_printwithnotime("The first name of a girl?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getmen2");
return "";
}
}
/// <summary>
/// Tab moves focus back to the instructions box; other keys are left to the text box.
/// </summary>
private string __emailer_textbox2_keypress(string var__emailer_key)
{
try {
if (LCompareEqual(var__emailer_key, "\t")) {
((CEnhancedTextBox)htControls["__emailer_textbox2"]).handled = true;
((CEnhancedTextBox)htControls["__emailer_textbox1"]).Focus();
return "";
}
return "";
} catch (Exception err) {
ShowError(err, "__emailer_textbox2_keypress");
return "";
}
}
/// <summary>
/// Moves focus on the changes form to its read-only text box.
/// </summary>
private string __updater_featurese_gotfocus()
{
try {
((CEnhancedTextBox)htControls["__updater_updates"]).Focus();
return "";
} catch (Exception err) {
ShowError(err, "__updater_featurese_gotfocus");
return "";
}
}
/// <summary>
/// rnd.Next(2, 9) excludes its upper bound, so the shot count is 2 to 8.
/// </summary>
private string __main_western()
{
try {
var__main_story = "AN ADULT WESTERN\r\nTex " + var__main_lastname + ", the Marshall of " + var__main_man1 + " city road into town. He sat " + var__main_adverbs[2] + " in the saddle, ready for trouble. He knew that his " + var__main_adjectives[1] + " his enemy, " + var__main_man2 + " the kid was in town. The kid was in love with Tex's horse, " + var__main_girl + ". Suddenly the kid came out of the " + var__main_adjectives[7] + " Nugget Salloon. " + '\u0022' + "DRAW TEX!" + '\u0022' + " he yelled " + var__main_adverbs[3] + ". Tex reached for his " + var__main_adverbs[4] + ", but before he could get it out of his " + var__main_nouns[5] + ", the kid fired, hitting Tex in the " + var__main_nouns[6] + " and the " + var__main_nouns[7] + ". As Tex fell, he pulled out his own " + var__main_nouns[8] + " shot the kid " + rnd.Next(2, 9).ToString(cul) + " times in the " + var__main_nouns[9] + ". The kid dropped in a pool of " + var__main_liquid + ". " + var__main_explanatoryword + " Tex said, " + '\u0022' + "I hated to do it, but he was on the wrong side of the " + var__main_nouns[10] + "." + '\u0022';
return "";
} catch (Exception err) {
ShowError(err, "__main_western");
return "";
}
}
/// <summary>
/// Offers to save the current story while one is on screen; cancelling the file dialog skips the
/// save.
/// </summary>
private string __main_closemainprogram()
{
try {
if (var__main_instory.ToLower(cul) == "true") {
string answer = ((int)(MessageBox.Show("Do you want to save this story?", "Story", MessageBoxButtons.YesNo, MessageBoxIcon.None, MessageBoxDefaultButton.Button1))).ToString(cul);
if (LCompareEqual(answer, ((int)DialogResult.Yes).ToString(cul))) {
if (__io_save1.ShowDialog() == DialogResult.Cancel) return "";
StreamWriter CEnh_s_main_c = new CStreamWriter(Path.Combine(b4pdir, __io_save1.FileName), false, Encoding.ASCII);
htStreams.Add("_main_c", CEnh_s_main_c);
((StreamWriter)htStreams["_main_c"]).WriteLine(var__main_story);
if (htStreams.Contains("_main_c")) {
CEnh_s_main_c.Close();
htStreams.Remove("_main_c");
GC.Collect();
}}}
return "";
} catch (Exception err) {
ShowError(err, "__main_closemainprogram");
return "";
}
}
/// <summary>
/// Closes through mainForm when one exists, and otherwise tears down directly with CloseProgram.
/// The same pattern ends the program elsewhere in the class.
/// </summary>
private string __io_closeprogram_click()
{
try {
if (mainForm != null)
{
mainForm.Close();
}
else CloseProgram();
return "";
} catch (Exception err) {
ShowError(err, "__io_closeprogram_click");
return "";
}
}
/// <summary>
/// Uses all eleven adjective slots, adverb 1, nouns 1 to 5, the location and the girl's name.
/// </summary>
private string __main_newspaperad()
{
try {
var__main_story = "DAILY GRUNT CLASSIFIEDS\r\nFor sale: 1957 Sedan. This " + var__main_adjectives[1] + " car is in a " + var__main_adjectives[2] + " condition. It was formerly owned by a " + var__main_adjectives[3] + " school teacher who always drove it " + var__main_adverbs[1] + ". There is a " + var__main_adjectives[4] + " " + var__main_nouns[1] + " in the back seat. It has a chrome " + var__main_nouns[2] + " on the hood, a " + var__main_adjectives[5] + " paint job, " + var__main_adjectives[6] + " tires and the back opens into a " + var__main_adjectives[7] + " " + var__main_nouns[3] + ". Will consider taking a slightly used " + var__main_nouns[4] + " in trade\r\n\r\nlost: in the vicinity of " + var__main_location + ", a " + var__main_adjectives[8] + " French Poodle with " + var__main_adjectives[9] + " hair and a " + var__main_adjectives[10] + " tail. It answers to THE NAME OF " + var__main_girl + ". When last seen it was carrying a " + var__main_nouns[5] + " in its mouth. A " + var__main_adjectives[11] + " reward is offered.";
return "";
} catch (Exception err) {
ShowError(err, "__main_newspaperad");
return "";
}
}
/// <summary>
/// Shows the changes text from index 3 of the version file, with ?? giving an empty box for a null
/// entry. A file split into fewer than four pieces throws here, and ShowError reports it.
/// </summary>
private string __updater_showfeatures()
{
try {
((CEnhancedTextBox)htControls["__updater_updates"]).Text = var__updater_temp[3] ?? "";
((CEnhancedForm)htControls["__updater_features"]).show();
return "";
} catch (Exception err) {
ShowError(err, "__updater_showfeatures");
return "";
}
}
/// <summary>
/// Stores the first man's name and asks for the second.
/// </summary>
private string __main_getmen(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetMen");
__io_printwithnotime("Please enter something.");
return "";
}
var__main_man1 = var__main_n;
__io_inputline("GetMen2");
__io_printwithnotime("Name 2?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getmen");
return "";
}
}
/// <summary>
/// While keepopen is "true", the close is refused by setting cancelClose; Cancel and a successful
/// Send clear keepopen first. Either way keepopen is reset to "true" and the message box emptied
/// for the next time the form opens.
/// </summary>
private string __emailer_form1_close()
{
try {
if (var__emailer_keepopen.ToLower(cul) == "true") {
((CEnhancedForm)htControls["__emailer_form1"]).cancelClose = true;
}
var__emailer_keepopen = "true";
((CEnhancedTextBox)htControls["__emailer_textbox2"]).Text = "";
return "";
} catch (Exception err) {
ShowError(err, "__emailer_form1_close");
return "";
}
}
/// <summary>
/// Status display: appends the text to displayed.txt, shows it in one of the two overlapping
/// labels, and can arm the timer to call the sub var__io_c after var__io_i seconds.
/// </summary>
private string __io_displaystatus(string var__io_t, string var__io_i, string var__io_c)
{
try {
StreamWriter CEnh_s_io_c = new CStreamWriter(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"), true, Encoding.ASCII);
htStreams.Add("_io_c", CEnh_s_io_c);
((StreamWriter)htStreams["_io_c"]).WriteLine(var__io_t);
if (htStreams.Contains("_io_c")) {
CEnh_s_io_c.Close();
htStreams.Remove("_io_c");
GC.Collect();
}
// If label1 is enabled, the text goes to label2. label1 is hidden but left enabled, so the next
// call takes this branch again.
if (((CEnhancedLabel)htControls["__io_label1"]).Enabled) {
((CEnhancedLabel)htControls["__io_label2"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Text = var__io_t;
((CEnhancedLabel)htControls["__io_label1"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label1"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Focus();
// No timer is armed when the delay is "0" or empty (LCompareEqual treats "" as "0") or when no sub
// is named.
if ((LCompareEqual(var__io_i, "0")) || (LCompareEqual(var__io_c, ""))) {
return "";
}
((CEnhancedTimer)htControls["__io_go"]).Interval = ((int)((var__io_i == "" ? 0 : double.Parse(var__io_i, cul)) * 1000));
var__io_timersub = var__io_c;
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("true".ToLower(cul));
return "";
}
((CEnhancedLabel)htControls["__io_label1"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedLabel)htControls["__io_label1"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedLabel)htControls["__io_label1"]).Text = var__io_t;
((CEnhancedLabel)htControls["__io_label2"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label2"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedLabel)htControls["__io_label1"]).Focus();
if ((LCompareEqual(var__io_i, "0")) || (LCompareEqual(var__io_c, ""))) {
return "";
}
var__io_timersub = var__io_c;
((CEnhancedTimer)htControls["__io_go"]).Interval = ((int)((var__io_i == "" ? 0 : double.Parse(var__io_i, cul)) * 1000));
((CEnhancedTimer)htControls["__io_go"]).Enabled = bool.Parse("true".ToLower(cul));
return "";
} catch (Exception err) {
ShowError(err, "__io_displaystatus");
return "";
}
}
/// <summary>
/// Asks about, downloads and installs an update described in var__updater_temp: index 1 is the
/// remote file, index 2 the local file. A zip is unpacked into the local file's folder; the program
/// then schedules itself to start 5 seconds later and closes. Stages: 1 download, 2 unzip, 3
/// cleanup after the user gives up.
/// </summary>
private string __updater_getdown()
{
string answer = "";
string fileName = "";
string localFile = "";
int CEnhDummy = 0;
try {
bool downloadFailed = false;
// Re-entry restores the locals. Stage 1 falls through to the Retry question below; stages 2 and 3
// finish here.
if (err__updater_getdown > 0) {
localFile = localVars[0];
fileName = localVars[1];
answer = localVars[3];
if (err__updater_getdown == 1) {
err__updater_getdown = 0;
downloadFailed = true;
}
else if (err__updater_getdown == 2) {
err__updater_getdown = 0;
// Unzip failure: the downloaded file is deleted and reported through __emailer_softwaremessage
// before the user is told.
localFile = var__updater_temp[2];
System.IO.File.Delete(Path.Combine(b4pdir, localFile));
fileName = var__updater_temp[1];
__emailer_softwaremessage(fileName + " is reported as corrupted.");
MessageBox.Show("The file that was downloaded is corrupted and has been reported to RenraDex. The program will continue after you push OK.", "Update Unsuccessful", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
return "";
}
else if (err__updater_getdown == 3) {
// Stage 3 means disposing the zip object failed after the user gave up; nothing more is done.
err__updater_getdown = 0;
return "";
}
}
if (downloadFailed) {
// Retry falls through to the download. CEnhDummy stays 0 on this path, so a second download
// failure goes to ShowError instead of re-entering.
answer = ((int)(MessageBox.Show("Please make sure you are connected to the Internet, and then try again.", "Cannot download files", MessageBoxButtons.RetryCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))).ToString(cul);
if (!LCompareEqual(answer, ((int)DialogResult.Retry).ToString(cul))) {
MessageBox.Show("The uppdate wasn't installed. It will try again when you restart the program.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
CEnhDummy = 3;
if (__updater_dzip is IDisposable)
((IDisposable)__updater_dzip).Dispose();
return "";
}
}
else {
answer = ((int)(MessageBox.Show("Want to download and install this update?", "Downloader", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))).ToString(cul);
if (LCompareEqual(answer, ((int)DialogResult.No).ToString(cul))) {
return "";
}
// Stage 1 begins only after the user agrees to the update.
CEnhDummy = 1;
}
__updater_files.Open("server.example", "UPDATER_FTP_USER", "UPDATER_FTP_PASSWORD");
fileName = var__updater_temp[1];
localFile = var__updater_temp[2];
__updater_files.GetFile(fileName, localFile);
__updater_files.Close();
// The last three characters decide unpacking, so "pack.zip" is unzipped while "pack.exe" stays
// where it was saved. The comparison is case-sensitive.
if (Other.SubString(fileName, fileName.Length - 3, 3) == "zip") {
CEnhDummy = 2;
if (htControls["__updater_dzip"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_dzip"]);
__updater_dzip = new dzZipLib.dzZipLib();
htControls["__updater_dzip"] = __updater_dzip;
CEnhancedObject.htShemotAzamim[__updater_dzip] = "__updater_dzip";
// Extracts into the folder that __updater_pathonly returns for the local file.
__updater_dzip.UnZipFiles(__updater_pathonly(localFile), localFile);
}
MessageBox.Show("The update was installed successfully. To finish the update, the program must be restarted.", "Update!", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
if (htControls["__updater_hw"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
__updater_hw = new System.Hardware();
htControls["__updater_hw"] = __updater_hw;
CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
// Schedules var__updater_myappexe to start 5 seconds from now, then closes this instance.
System.Hardware.RunAppAtTime(var__updater_myappexe,
new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(5).Ticks);
if (mainForm != null)
{
mainForm.Close();
}
else CloseProgram();
return "";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__updater_getdown = CEnhDummy;
// Only indexes 0, 1 and 3 are read back on re-entry.
localVars = new string[9] { localFile, fileName, fileName, answer, fileName, fileName, localFile, localFile, localFile };
return __updater_getdown();
}
else
{
ShowError(CEnhErr, "__updater_getdown");
return "";
}
}
}
/// <summary>
/// Reports an error text by HTTP GET to the error-log script, passing the app name and message
/// percent-encoded by __emailer_encode and the version unencoded. If the request fails, stage 1
/// writes the report to error.dat and schedules TrySendingErrorAgain.exe to run 20 seconds later.
/// </summary>
private string __emailer_softwaremessage(string var__emailer_m)
{
int CEnhDummy = 0;
try {
if (err__emailer_softwaremessage > 0 && err__emailer_softwaremessage == 1) {
err__emailer_softwaremessage = 0;
// error.dat is overwritten and holds the app name, version and message on three lines.
StreamWriter CEnh_s_emailer_c = new CStreamWriter(Path.Combine(b4pdir, "error.dat"), false, Encoding.UTF8);
htStreams.Add("_emailer_c", CEnh_s_emailer_c);
((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__updater_myappname);
((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__updater_pversion);
((StreamWriter)htStreams["_emailer_c"]).WriteLine(var__emailer_m);
if (htStreams.Contains("_emailer_c")) {
CEnh_s_emailer_c.Close();
htStreams.Remove("_emailer_c");
GC.Collect();
}
if (htControls["__updater_hw"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_hw"]);
__updater_hw = new System.Hardware();
htControls["__updater_hw"] = __updater_hw;
CEnhancedObject.htShemotAzamim[__updater_hw] = "__updater_hw";
System.Hardware.RunAppAtTime(b4pdir + "\\TrySendingErrorAgain.exe",
new DateTime(DateTime.Now.Ticks).AddHours(0).AddMinutes(0).AddSeconds(20).Ticks);
return "";
}
CEnhDummy = 1;
if (htControls["__emailer_response"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
__emailer_response = new HTTP.WebResponse();
htControls["__emailer_response"] = __emailer_response;
CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
if (htControls["__emailer_request"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
__emailer_request = new HTTP.WebRequest("http://server.example/cgi-bin/errorlog.exw?program=" + __emailer_encode(var__updater_myappname) + "&version=" + var__updater_pversion + "&desc=" + __emailer_encode(var__emailer_m));
htControls["__emailer_request"] = __emailer_request;
CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
__emailer_response.Value = __emailer_request.GetResponse();
__emailer_response.Close();
return "";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__emailer_softwaremessage = CEnhDummy;
localVars = new string[0];
// Only the message argument is passed again on re-entry; there are no locals to save.
return __emailer_softwaremessage(var__emailer_m);
}
else
{
ShowError(CEnhErr, "__emailer_softwaremessage");
return "";
}
}
}
/// <summary>
/// Uses nouns 1 to 10, adjectives 5, 7 and 9, and the explanatory word.
/// </summary>
private string __main_army()
{
try {
var__main_story = "If you plan on joining the Army, here are some " + var__main_nouns[4] + " hints that will help you become a " + var__main_nouns[10] + " soldier. The Army is made up of officers, non-coms, and " + var__main_nouns[1] + "s. You can recognize an officer by the " + var__main_nouns[2] + "s on his shoulders and the funny looking " + var__main_nouns[3] + "s on his cap. When you address an officer, always say '" + var__main_adjectives[5] + "'. If you get a " + var__main_adjectives[9] + " haircut, keep your " + var__main_nouns[5] + "s shined, and see that your " + var__main_nouns[6] + " is cleaned at all times. The Army builds better " + var__main_nouns[7] + "s! At roll call, when the " + var__main_nouns[8] + " sargeant calls your name, shout '" + var__main_explanatoryword + "' loud and clear. You will become familiar with weapons like the .30 Calibre " + var__main_nouns[8] + " and the Automatic " + var__main_nouns[9] + ". Follow this advice and you may win the ... " + var__main_adjectives[7] + " conduct " + var__main_nouns[10] + ".";
return "";
} catch (Exception err) {
ShowError(err, "__main_army");
return "";
}
}
/// <summary>
/// Speech settings menu driven by var__io_settingsstep, with __io_mykey passing one answer per
/// call. "cancel" restores the voice, rate and input flag saved when the menu opened. An answer
/// that matches no step ends in cancel, and so does a failure in stage 1.
/// </summary>
private string __io_speechsettings(string var__io_j)
{
string CEnhLocalRestore0 = "";
string CEnhLocalRestore1 = "";
int CEnhDummy = 0;
try {
bool settingsFailed = false;
// On re-entry after a failure, the steps are skipped and the call drops to the final cancel.
if (err__io_speechsettings > 0) {
CEnhLocalRestore1 = localVars[1];
CEnhLocalRestore0 = localVars[0];
if (err__io_speechsettings == 1) {
err__io_speechsettings = 0;
settingsFailed = true;
}
}
if (!settingsFailed) {
CEnhDummy = 1;
((CEnhancedTextBox)htControls["__io_first"]).Text = "";
// Cancel works from any step and leaves settingsstep at "0".
if (LCompareEqual(var__io_j, "cancel")) {
var__io_settingsstep = "0";
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice = ((int)(var__io_savedvoice == "" ? 0 : double.Parse(var__io_savedvoice, cul)));
var__io_input = var__io_savedinput;
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SpeechRate = ((int)(var__io_savedrate == "" ? 0 : double.Parse(var__io_savedrate, cul)));
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("cancelled. You are back inside the application. " + var__io_lastext);
return "";
}
// Opening the menu saves voice and rate for a later cancel and switches to single-key input for
// the choice.
if (LCompareEqual(var__io_settingsstep, "0")) {
var__io_savedvoice = ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice.ToString(cul);
var__io_savedrate = ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SpeechRate.ToString(cul);
var__io_settingsstep = "1";
var__io_inputmode = "2";
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("speech settings menu, select from: 1, select a new voice, 2, change speech rate, 3, save and exit, or 4, cancel.");
return "";
}
if (LCompareEqual(var__io_settingsstep, "1")) {
// Choices outside 1 to 3 cancel, so "4" is the cancel choice, and an empty answer counts as 0 and
// cancels too.
if (((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) > 3) || ((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) < 1)) {
__io_speechsettings("cancel");
return "";
}
// The rate is a typed line, so input is turned on and the next answer arrives after Enter.
if (LCompareEqual(var__io_j, "2")) {
var__io_input = "true";
var__io_settingsstep = "3";
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("How fast do you want the speech rate? Enter a number between 1 and 20. For the default speed, enter 10 as your choice.");
return "";
}
// Save writes the current voice index and rate as two lines, the format __io_wantspeech reads at
// start.
if (LCompareEqual(var__io_j, "3")) {
var__io_settingsstep = "0";
var__io_input = var__io_savedinput;
StreamWriter CEnh_s_io_aa = new CStreamWriter(Path.Combine(b4pdir, "SpeechSettings.bsf"), false, Encoding.UTF8);
htStreams.Add("_io_aa", CEnh_s_io_aa);
((StreamWriter)htStreams["_io_aa"]).WriteLine(((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice.ToString(cul) + "\r\n" + ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SpeechRate.ToString(cul));
if (htStreams.Contains("_io_aa")) {
CEnh_s_io_aa.Close();
htStreams.Remove("_io_aa");
GC.Collect();
}
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("Settings are saved. " + var__io_lastext);
return "";
}
if (LCompareEqual(var__io_j, "1")) {
// With only one voice reported there is nothing to choose, so the menu closes.
if (((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voices == 1) {
var__io_settingsstep = "0";
var__io_input = var__io_savedinput;
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("This option isn't available at this time because you have no voices to choose from. " + var__io_lastext);
return "";
}
var__io_settingsstep = "2";
var__io_input = "true";
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("Select from one of " + ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voices.ToString(cul) + " voices.");
CEnhLocalRestore0 = "0";
double lastVoice = ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voices - 1;
// Speaks each voice as "number, name", numbered from 1 while Voice is set from 0.
// Application.DoEvents lets key presses be handled between voices, and any text appearing in
// __io_first stops the listing so the typed number can be used.
for (double counter = double.Parse(CEnhLocalRestore0, cul); counter <= lastVoice; counter += 1)
{
System.Windows.Forms.Application.DoEvents();
if (((CEnhancedTextBox)htControls["__io_first"]).Text.Length > 0) {
return "";
}
CEnhLocalRestore1 = ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).VoiceName((int)counter);
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice = ((int)counter);
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync((counter + 1).ToString(cul) + ", " + CEnhLocalRestore1);
System.Windows.Forms.Application.DoEvents();
if (((CEnhancedTextBox)htControls["__io_first"]).Text.Length > 0) {
return "";
}
CEnhLocalRestore0 = (counter + 1).ToString(cul);
}
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice = ((int)(var__io_savedvoice == "" ? 0 : double.Parse(var__io_savedvoice, cul)));
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync("please select by number, or press space to cancel.");
return "";
}}
// Rate step: settingsstep and input are restored before validation, so a bad rate both cancels and
// closes the menu. Values 1 to 20 become SpeechRate value minus 10: "10" gives 0, "20" gives 10
// and "1" gives -9.
if (LCompareEqual(var__io_settingsstep, "3")) {
var__io_input = var__io_savedinput;
var__io_settingsstep = "0";
if (((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) < 1) || ((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) > 20)) {
__io_speechsettings("cancel");
return "";
}
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SpeechRate = ((int)((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) - 10));
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(var__io_lastext);
return "";
}
// Voice step: "0" replays the list, and 1 up to Voices picks the voice at answer minus 1, so "3"
// selects index 2. Anything else cancels.
if (LCompareEqual(var__io_settingsstep, "2")) {
if (((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) < 0) || ((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) > ((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voices)) {
__io_speechsettings("cancel");
return "";
}
if (LCompareEqual(var__io_j, "0")) {
var__io_settingsstep = "1";
__io_speechsettings("1");
return "";
}
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice = ((int)((var__io_j == "" ? 0 : double.Parse(var__io_j, cul)) - 1));
var__io_input = var__io_savedinput;
var__io_settingsstep = "0";
((CEnhancedTextBox)htControls["__io_first"]).Text = "";
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).VoiceName(((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).Voice) + " is selected. " + var__io_lastext);
return "";
}
}
// Reached when settingsstep matched none of the branches, or after a failed call.
__io_speechsettings("cancel");
return "";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__io_speechsettings = CEnhDummy;
localVars = new string[2] { CEnhLocalRestore0,CEnhLocalRestore1 };
return __io_speechsettings(var__io_j);
}
else
{
ShowError(CEnhErr, "__io_speechsettings");
return "";
}
}
}
/// <summary>
/// Titles and shows the io form. On first run, detected by the marker file var__io_f being absent
/// from the program folder, it creates that file empty and shows a one-time reminder.
/// </summary>
private string __io_show(string var__io_t, string var__io_f)
{
try {
((CEnhancedForm)htControls["__io_form1"]).Text = var__io_t;
((CEnhancedForm)htControls["__io_form1"]).show();
if (!File.Exists(Path.Combine(b4pdir, var__io_f))) {
StreamWriter CEnh_s_io_c = new CStreamWriter(Path.Combine(b4pdir, var__io_f), false, Encoding.UTF8);
htStreams.Add("_io_c", CEnh_s_io_c);
if (htStreams.Contains("_io_c")) {
CEnh_s_io_c.Close();
htStreams.Remove("_io_c");
GC.Collect();
}
MessageBox.Show("Remember, the easiest way to keep all RenraDex titles up-to-date is to connect your unit to the Internet before running the program. There is also a " + '\u0022' + "Check for Updates" + '\u0022' + " option in the Program Options menu.", "Reminder", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
}
return "";
} catch (Exception err) {
ShowError(err, "__io_show");
return "";
}
}
/// <summary>
/// Checks for a newer version: validates the updater identity, shows an announcement unless only
/// checking, downloads the version file by FTP and compares its first piece with
/// var__updater_pversion. Returns "true" when the versions differ and the user has moved on to the
/// changes or download step, and "false" when they match or the version file could not be fetched.
/// </summary>
private string __updater_check()
{
string CEnhLocalRestore0 = "";
string CEnhLocalRestore1 = "";
string CEnhLocalRestore2 = "";
string CEnhLocalRestore3 = "";
int CEnhDummy = 0;
try {
bool announcementsFailed = false;
// A stage 1 failure (announcement fetch) only skips the announcement; a stage 2 failure (version
// file) returns "false" at once.
if (err__updater_check > 0) {
CEnhLocalRestore3 = localVars[3];
CEnhLocalRestore2 = localVars[2];
CEnhLocalRestore1 = localVars[1];
CEnhLocalRestore0 = localVars[0];
if (err__updater_check == 1) {
err__updater_check = 0;
announcementsFailed = true;
}
else if (err__updater_check == 2) {
err__updater_check = 0;
return "false";
}
}
if (!announcementsFailed) {
// If any of the four identity values is empty, the program stops after a message; __main_app_start
// sets all four.
if (LCompareEqual(var__updater_upd, "") || LCompareEqual(var__updater_myappname, "") || LCompareEqual(var__updater_myappexe, "") || LCompareEqual(var__updater_pversion, "")) {
MessageBox.Show("Please fill out variables upd, MyAppExe, MyAppName, and pversion.", "", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
if (mainForm != null)
{
mainForm.Close();
}
else CloseProgram();
return "";
}
// The announcement step runs only when onlycheck is not "true"; the menu's update check sets it to
// "true".
if (var__updater_onlycheck.ToLower(cul) != "true") {
CEnhDummy = 1;
if (htControls["__emailer_response"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_response"]);
__emailer_response = new HTTP.WebResponse();
htControls["__emailer_response"] = __emailer_response;
CEnhancedObject.htShemotAzamim[__emailer_response] = "__emailer_response";
if (htControls["__emailer_request"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__emailer_request"]);
__emailer_request = new HTTP.WebRequest("http://server.example/cgi-bin/anymessages.exw");
htControls["__emailer_request"] = __emailer_request;
CEnhancedObject.htShemotAzamim[__emailer_request] = "__emailer_request";
__emailer_response.Value = __emailer_request.GetResponse();
CEnhLocalRestore3 = __emailer_response.GetString();
__emailer_response.Close();
if (!LCompareEqual(CEnhLocalRestore3, "none")) {
MessageBox.Show(CEnhLocalRestore3, "THIS IS A PUBLIC RENRADEX ANNOUNCEMENT.", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
}}
}
CEnhDummy = 2;
if (htControls["__updater_files"] != null)
	CEnhancedObject.htShemotAzamim.Remove(htControls["__updater_files"]);
__updater_files = new FTP.FTP();
htControls["__updater_files"] = __updater_files;
CEnhancedObject.htShemotAzamim[__updater_files] = "__updater_files";
__updater_files.Open("server.example", "UPDATER_FTP_USER", "UPDATER_FTP_PASSWORD");
// The version file is downloaded into the program folder, read whole and then deleted.
__updater_files.GetFile(var__updater_upd, Path.Combine(b4pdir, var__updater_upd));
__updater_files.Close();
StreamReader CEnh_s_updater_c = new CStreamReader(Path.Combine(b4pdir, var__updater_upd), Encoding.ASCII);
htStreams.Add("_updater_c", CEnh_s_updater_c);
CEnhLocalRestore3 = ((StreamReader)htStreams["_updater_c"]).ReadToEnd();
if (htStreams.Contains("_updater_c")) {
CEnh_s_updater_c.Close();
htStreams.Remove("_updater_c");
GC.Collect();
}
System.IO.File.Delete(Path.Combine(b4pdir, var__updater_upd));
// Each '\r' and each '\n' is its own separator and empty entries are kept, so indexes count line
// breaks. CRLF endings put an empty string between lines, while single-character breaks map line n
// to index n.
var__updater_temp = CEnhLocalRestore3.Split("\r\n".ToCharArray());
CEnhLocalRestore0 = var__updater_temp[0];
// Any difference counts as an update, not only a higher version. CompareEqual also treats "" and
// "0" as the same version.
if (!CompareEqual(var__updater_pversion, CEnhLocalRestore0)) {
CEnhLocalRestore1 = var__updater_temp[0];
CEnhLocalRestore2 = ((int)(MessageBox.Show(var__updater_myappname + " version " + CEnhLocalRestore1 + " is now available! Would you like to read the changes and enhancements?", "Updater", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1))).ToString(cul);
// Yes shows the changes form first; No goes straight to the download question.
if (LCompareEqual(CEnhLocalRestore2, ((int)DialogResult.Yes).ToString(cul))) {
__updater_showfeatures();
}
else {
__updater_getdown();
}
return "true";
}
return "false";
}
catch (Exception CEnhErr)
{
if (CEnhDummy > 0)
{
lastError = CEnhErr;
err__updater_check = CEnhDummy;
localVars = new string[4] { CEnhLocalRestore0,CEnhLocalRestore1,CEnhLocalRestore2,CEnhLocalRestore3 };
return __updater_check();
}
else
{
ShowError(CEnhErr, "__updater_check");
return "";
}
}
}
/// <summary>
/// Shows or speaks text without arming the timer. It always appends the text to displayed.txt. On
/// the cPPC path it switches between the two text boxes; otherwise it keeps the text in
/// var__io_lastext for replays and speaks it synchronously.
/// </summary>
private string __io_printwithnotime(string var__io_c)
{
try {
StreamWriter CEnh_s_io_d = new CStreamWriter(Path.Combine(b4pdir, b4pdir + "\\displayed.txt"), true, Encoding.ASCII);
htStreams.Add("_io_d", CEnh_s_io_d);
((StreamWriter)htStreams["_io_d"]).WriteLine(var__io_c);
if (htStreams.Contains("_io_d")) {
CEnh_s_io_d.Close();
htStreams.Remove("_io_d");
GC.Collect();
}
if (cPPC.ToLower(cul) != "true") {
var__io_lastext = var__io_c;
}
// The boxes take turns the same way as in __io_printandtime.
if (cPPC.ToLower(cul) == "true") {
if (((CEnhancedTextBox)htControls["__io_first"]).Enabled) {
((CEnhancedTextBox)htControls["__io_second"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Enabled = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Text = var__io_c;
((CEnhancedTextBox)htControls["__io_second"]).Focus();
return "";
}}
((CEnhancedTextBox)htControls["__io_first"]).Enabled = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_first"]).Visible = bool.Parse("true".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Visible = bool.Parse("false".ToLower(cul));
((CEnhancedTextBox)htControls["__io_second"]).Enabled = bool.Parse("false".ToLower(cul));
// The first box's Text is set only on the cPPC path; on the other path the box is shown and
// focused but the text is spoken instead.
if (cPPC.ToLower(cul) == "true") {
((CEnhancedTextBox)htControls["__io_first"]).Text = var__io_c;
}
((CEnhancedTextBox)htControls["__io_first"]).Focus();
if (cPPC.ToLower(cul) != "true") {
((SpeechLibDesktop.SpeechLibDesktop)htControls["__io_spl"]).SaySync(var__io_c);
}
return "";
} catch (Exception err) {
ShowError(err, "__io_printwithnotime");
return "";
}
}
/// <summary>
/// Stores the liquid and asks for the explanatory word.
/// </summary>
private string __main_getliquid(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetLiquid");
__io_printwithnotime("Please enter something");
return "";
}
var__main_liquid = var__main_n;
__io_inputline("GetX");
__io_printwithnotime("And finally, an explanatory word or two.");
return "";
} catch (Exception err) {
ShowError(err, "__main_getliquid");
return "";
}
}
/// <summary>
/// Menu handler that opens the message form.
/// </summary>
private string __io_sendmessage_click()
{
try {
__emailer_writemessage();
return "";
} catch (Exception err) {
ShowError(err, "__io_sendmessage_click");
return "";
}
}
private string __io_checkforupdates_click()
{
try {
// onlycheck makes __updater_check skip its announcement step. Nothing in this class sets it back
// to "false", so later checks skip it too. Any result other than "true", including "false" from a
// failed version download, shows the no-updates note.
var__updater_onlycheck = "true";
if (__updater_check().ToLower(cul) != "true") {
MessageBox.Show("There are no updates available for this program.", "Update Request", MessageBoxButtons.OK, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
}
return "";
} catch (Exception err) {
ShowError(err, "__io_checkforupdates_click");
return "";
}
}
/// <summary>
/// Collects eleven adjectives into indexes 1 to 11. With var__main_i at "0" the answer goes to
/// adjectives[1], the counter becomes "1" and the prompt asks for adjective 2; at "11" the counter
/// resets and adverbs begin.
/// </summary>
private string __main_getadj(string var__main_n)
{
try {
if (LCompareEqual(var__main_n, "")) {
__io_inputline("GetAdj");
__io_printwithnotime("Please enter something!");
return "";
}
var__main_i = (double.Parse(var__main_i, cul) + 1).ToString(cul);
var__main_adjectives[int.Parse(var__main_i, cul)] = var__main_n;
if (LCompareEqual(var__main_i, "11")) {
var__main_i = "0";
__io_inputline("GetAdv");
__io_printwithnotime("Now, I need 5 adverbs. They modify verbs and endin l y. E.G. Slowly, greedily, ETC. Adverb 1?");
return "";
}
__io_inputline("GetAdj");
__io_printwithnotime("Adjective " + (double.Parse(var__main_i, cul) + 1).ToString(cul) + "?");
return "";
} catch (Exception err) {
ShowError(err, "__main_getadj");
return "";
}
}
/// <summary>
/// Registers every sub in htSubs under its lower-case key, then creates the emailer, updater and io
/// forms with their controls, menu items and the save dialog. htSubs.Add throws on a duplicate key,
/// so each sub may appear only once.
/// </summary>
private void initialize() {
htSubs.Add("__main_getadj", new del1(__main_getadj));
htSubs.Add("__io_checkforupdates_click", new del0(__io_checkforupdates_click));
htSubs.Add("__io_sendmessage_click", new del0(__io_sendmessage_click));
htSubs.Add("__main_getliquid", new del1(__main_getliquid));
htSubs.Add("__io_printwithnotime", new del1(__io_printwithnotime));
htSubs.Add("__updater_check", new del0(__updater_check));
htSubs.Add("__io_show", new del2(__io_show));
htSubs.Add("__io_speechsettings", new del1(__io_speechsettings));
htSubs.Add("__main_army", new del0(__main_army));
htSubs.Add("__emailer_softwaremessage", new del1(__emailer_softwaremessage));
htSubs.Add("__updater_getdown", new del0(__updater_getdown));
htSubs.Add("__io_displaystatus", new del3(__io_displaystatus));
htSubs.Add("__emailer_form1_close", new del0(__emailer_form1_close));
htSubs.Add("__main_getmen", new del1(__main_getmen));
htSubs.Add("__updater_showfeatures", new del0(__updater_showfeatures));
htSubs.Add("__main_newspaperad", new del0(__main_newspaperad));
htSubs.Add("__io_closeprogram_click", new del0(__io_closeprogram_click));
htSubs.Add("__main_closemainprogram", new del0(__main_closemainprogram));
htSubs.Add("__main_western", new del0(__main_western));
htSubs.Add("__updater_featurese_gotfocus", new del0(__updater_featurese_gotfocus));
htSubs.Add("__emailer_textbox2_keypress", new del1(__emailer_textbox2_keypress));
htSubs.Add("__main_getmen2", new del1(__main_getmen2));
htSubs.Add("__io_checkforannouncements_click", new del0(__io_checkforannouncements_click));
htSubs.Add("__emailer_textbox1_keypress", new del1(__emailer_textbox1_keypress));
htSubs.Add("__io_donereading", new del1(__io_donereading));
htSubs.Add("__main_waterbed", new del0(__main_waterbed));
htSubs.Add("__io_wantspeech", new del0(__io_wantspeech));
htSubs.Add("__emailer_writemessage", new del0(__emailer_writemessage));
htSubs.Add("__updater_anyannouncements", new del0(__updater_anyannouncements));
htSubs.Add("__main_getlast", new del1(__main_getlast));
htSubs.Add("__main_getnouns", new del1(__main_getnouns));
htSubs.Add("__main_getlo", new del1(__main_getlo));
htSubs.Add("__io_printandtime", new del3(__io_printandtime));
htSubs.Add("__updater_updates_keypress", new del1(__updater_updates_keypress));
htSubs.Add("__main_app_start", new del0(__main_app_start));
htSubs.Add("__updater_pathonly", new del1(__updater_pathonly));
htSubs.Add("__io_nextsub", new del0(__io_nextsub));
htSubs.Add("__io_inputcharacter", new del1(__io_inputcharacter));
htSubs.Add("__main_ns", new del0(__main_ns));
htSubs.Add("__main_getchoice", new del1(__main_getchoice));
htSubs.Add("__main_getx", new del1(__main_getx));
htSubs.Add("__emailer_encode", new del1(__emailer_encode));
htSubs.Add("__io_go_tick", new del0(__io_go_tick));
htSubs.Add("__emailer_emailere_gotfocus", new del0(__emailer_emailere_gotfocus));
htSubs.Add("__emailer_sendthemessage_click", new del0(__emailer_sendthemessage_click));
htSubs.Add("__io_thisform_gotfocus", new del0(__io_thisform_gotfocus));
htSubs.Add("__main_getadv", new del1(__main_getadv));
htSubs.Add("__main_getgirl", new del1(__main_getgirl));
htSubs.Add("__updater_features_close", new del0(__updater_features_close));
htSubs.Add("__io_mykey", new del1(__io_mykey));
htSubs.Add("__emailer_cancelmessage_click", new del0(__emailer_cancelmessage_click));
htSubs.Add("__updater_closefeatures_click", new del0(__updater_closefeatures_click));
htSubs.Add("__io_inputline", new del1(__io_inputline));
htSubs.Add("__io_form1_close", new del0(__io_form1_close));
// Sets the screen size back to the field defaults, 238 by 268.
screenX = 238;
screenY = 268;
__emailer_form1 = new CEnhancedForm(this);
__emailer_form1.name = "__emailer_form1";
__emailer_form1.Text = "Form1";
__emailer_form1.BackColor = Color.FromArgb(-2894893);
// Paints the form's background color over its graphics surface at its current size.
__emailer_form1.graphics.FillRectangle(new SolidBrush(__emailer_form1.BackColor), 0, 0, __emailer_form1.Width, __emailer_form1.Height);
__emailer_form1.AddEvents();
htControls.Add("__emailer_form1", __emailer_form1);
// The emailer text boxes start at 75 by 21; _globals later resizes and moves them.
__emailer_textbox2 = new CEnhancedTextBox(this);
__emailer_textbox2.name = "__emailer_textbox2";
__emailer_textbox2.Left = 95;
__emailer_textbox2.Top = 95;
__emailer_textbox2.Width = 75;
__emailer_textbox2.Text = "TextBox2";
__emailer_textbox2.BackColor = Color.FromArgb(-1);
__emailer_textbox2.ForeColor = Color.FromArgb(-16777216);
__emailer_textbox2.Enabled = true;
__emailer_textbox2.Visible = true;
__emailer_textbox2.Height = 21;
__emailer_textbox2.Font = new Font(__emailer_textbox2.Font.Name, 9, __emailer_textbox2.Font.Style);
__emailer_textbox2.multiline = false;
__emailer_textbox2.AddEvents();
__emailer_form1.Controls.Add(__emailer_textbox2);
htControls.Add("__emailer_textbox2", __emailer_textbox2);
__emailer_textbox1 = new CEnhancedTextBox(this);
__emailer_textbox1.name = "__emailer_textbox1";
__emailer_textbox1.Left = 95;
__emailer_textbox1.Top = 95;
__emailer_textbox1.Width = 75;
__emailer_textbox1.Text = "TextBox1";
__emailer_textbox1.BackColor = Color.FromArgb(-1);
__emailer_textbox1.ForeColor = Color.FromArgb(-16777216);
__emailer_textbox1.Enabled = true;
__emailer_textbox1.Visible = true;
__emailer_textbox1.Height = 21;
__emailer_textbox1.Font = new Font(__emailer_textbox1.Font.Name, 9, __emailer_textbox1.Font.Style);
__emailer_textbox1.multiline = false;
__emailer_textbox1.AddEvents();
__emailer_form1.Controls.Add(__emailer_textbox1);
htControls.Add("__emailer_textbox1", __emailer_textbox1);
__emailer_cancelmessage = new CEnhancedMenu(this);
__emailer_cancelmessage.name = "__emailer_cancelmessage";
__emailer_cancelmessage.Text = "Cancel";
__emailer_cancelmessage.Enabled = true;
__emailer_cancelmessage.Checked = false;
// Attaches the menu item to "__emailer_form1" by name, after that form has been added to
// htControls above.
__emailer_cancelmessage.AddToObject("__emailer_form1");
__emailer_cancelmessage.AddEvents();
htControls.Add("__emailer_cancelmessage", __emailer_cancelmessage);
__emailer_sendthemessage = new CEnhancedMenu(this);
__emailer_sendthemessage.name = "__emailer_sendthemessage";
__emailer_sendthemessage.Text = "Send";
__emailer_sendthemessage.Enabled = true;
__emailer_sendthemessage.Checked = false;
__emailer_sendthemessage.AddToObject("__emailer_form1");
__emailer_sendthemessage.AddEvents();
htControls.Add("__emailer_sendthemessage", __emailer_sendthemessage);
__updater_features = new CEnhancedForm(this);
__updater_features.name = "__updater_features";
__updater_features.Text = "Addendum";
__updater_features.BackColor = Color.FromArgb(-2894893);
__updater_features.graphics.FillRectangle(new SolidBrush(__updater_features.BackColor), 0, 0, __updater_features.Width, __updater_features.Height);
__updater_features.AddEvents();
htControls.Add("__updater_features", __updater_features);
__updater_updates = new CEnhancedTextBox(this);
__updater_updates.name = "__updater_updates";
__updater_updates.Left = 40;
__updater_updates.Top = 40;
__updater_updates.Width = 300;
__updater_updates.Text = "";
__updater_updates.BackColor = Color.FromArgb(-1);
__updater_updates.ForeColor = Color.FromArgb(-16777216);
__updater_updates.Enabled = true;
__updater_updates.Visible = true;
__updater_updates.Height = 21;
__updater_updates.Font = new Font(__updater_updates.Font.Name, 9, __updater_updates.Font.Style);
// The changes text box is multiline from the start, unlike the emailer boxes.
__updater_updates.multiline = true;
__updater_updates.AddEvents();
__updater_features.Controls.Add(__updater_updates);
htControls.Add("__updater_updates", __updater_updates);
__updater_closefeatures = new CEnhancedMenu(this);
__updater_closefeatures.name = "__updater_closefeatures";
__updater_closefeatures.Text = "Close Addendum";
__updater_closefeatures.Enabled = true;
__updater_closefeatures.Checked = false;
__updater_closefeatures.AddToObject("__updater_features");
__updater_closefeatures.AddEvents();
htControls.Add("__updater_closefeatures", __updater_closefeatures);
// Registered as "__io_form1", the key _globals uses when it adds the io text boxes and labels.
__io_form1 = new CEnhancedForm(this);
__io_form1.name = "__io_form1";
__io_form1.Text = "Form1";
__io_form1.BackColor = Color.FromArgb(-2894893);
__io_form1.graphics.FillRectangle(new SolidBrush(__io_form1.BackColor), 0, 0, __io_form1.Width, __io_form1.Height);
__io_form1.AddEvents();
htControls.Add("__io_form1", __io_form1);
// Shared by both save prompts; its filter offers only .txt files.
__io_save1 = new SaveFileDialog();
__io_save1.Filter = "Text Files|*.txt";
htControls.Add("__io_save1", __io_save1);
}
}
}
