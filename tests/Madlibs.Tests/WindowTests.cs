/*
 * Checks how the main window behaves at first start, when focus returns to it, and when it is
 * closed. The tests reach the main form as App.Main and read or change its controls through Ui and
 * Post.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dbasic.EnhancedControls;
using Xunit;

namespace Madlibs.Tests
{
    public class WindowTests
    {
        [Fact]
        public void The_first_start_reminds_once_then_the_window_speaks_the_introduction()
        {
            using (App app = new App(firstRun: true))
            {
                // After the first-start reminder, the main menu has only Close and Options, and
                // the mlbs file exists in the program folder.
                Assert.Contains("Check for Updates", app.Press("Reminder", "OK"));
                Assert.Equal(new[] { "Close", "Options" }, app.Ui(() => app.Main.Menu.MenuItems.Cast<MenuItem>().Select(item => item.Text).ToArray()));
                Assert.True(File.Exists(Path.Combine(App.Dir, "mlbs")));
                App.Hears("Adjective 1?\n", last: true);
                Assert.StartsWith("[Stand-in Alice, rate 0, volume 100] Madlib Story Writer by Sam Porter", App.Spoken);
            }
        }

        [Fact]
        public void Coming_back_to_the_window_focuses_the_answer_box_and_speaks_the_prompt_again()
        {
            using (App app = new App())
            {
                app.Answer("red");
                app.Click("Send Message to RenraDex");
                CEnhancedTextBox answer = app.Find<CEnhancedTextBox>("__io_first");
                // Opening the message form takes focus away from the answer box before the main
                // form is sent the message.
                Assert.False(app.Ui(() => answer.Focused));
                // After App.Send with these arguments reaches the main form, the answer box
                // regains focus and the pending prompt is spoken a second time.
                app.Post(() => App.Send(app.Main, 0x6, 1));
                App.Hears("] Adjective 2?\n[Stand-in Alice, rate 0, volume 100] Adjective 2?\n", last: true);
                Assert.True(app.Ui(() => answer.Focused));
            }
        }

        [Fact]
        public void Closing_after_a_story_asks_to_save_it_and_removes_the_log()
        {
            string saved = Path.Combine(Path.GetTempPath(), "madlibs-closed.txt");
            File.Delete(saved);
            using (App app = new App())
            {
                StoryTests.GiveWords(app);
                app.Type("2");
                // displayed.txt exists while the story runs. Closing then offers to save story 2,
                // and after exit the file is gone and the saved text begins with that story.
                Assert.True(File.Exists(Path.Combine(App.Dir, "displayed.txt")));
                app.Click("Close");
                app.Press("Story", "Yes");
                app.SaveAs(saved);
                Assert.True(app.Ends());
                Assert.StartsWith("AN ADULT WESTERN\r\nTex Smith, the Marshall of Tom city", File.ReadAllText(saved));
                Assert.False(File.Exists(Path.Combine(App.Dir, "displayed.txt")));
            }
        }
    }
}
