/*
 * Plays whole stories through the answer prompts. GiveWords supplies all the words, then a digit
 * picks a story, a space continues past it, and Press answers the save and replay dialogs that
 * follow. App.Hears checks what was spoken, and App.Displayed checks what was shown.
 */
using System.IO;
using System.Linq;
using Xunit;

namespace Madlibs.Tests
{
    public class StoryTests
    {
        /// <summary>
        /// Answers every prompt up to the 1-4 menu.
        /// </summary>
        internal static void GiveWords(App app)
        {
            // The answers go in prompt order: eleven adjectives, five adverbs, ten nouns and seven
            // more, 33 in all. The first two land in the story as "red car" and "dirty condition".
            app.Answer("red", "dirty", "large", "shiny", "old", "green", "tiny", "loud", "soft", "blue", "happy");
            app.Answer("slowly", "greedily", "madly", "sadly", "gladly");
            app.Answer("insect", "coat", "hat", "lamp", "bone", "nose", "foot", "ear", "tooth", "knee");
            app.Answer("Tom", "Bill", "Sue", "Smith", "Ohio", "milk", "Oops");
        }

        [Fact]
        public void A_whole_story_is_spoken_with_the_given_words()
        {
            using (App app = new App())
            {
                App.Hears("Adjective 1?\n", last: true);
                // Typing x, then backspace, then Enter submits an empty answer, which is refused
                // with "Please enter something!".
                app.Type("x\b\r");
                App.Hears("Please enter something!\n", last: true);
                GiveWords(app);
                App.Hears("Select by number.");
                // Typing 7 starts no story: the next speech after "Select by number." is the "Very
                // good! Would you like" text, and only 1 starts a story.
                app.Type("7");
                App.Hears("Select by number.\n[Stand-in Alice, rate 0, volume 100] Very good! Would you like");
                app.Type("1");
                App.Hears("This red car is in a dirty condition.");
                App.Hears("in the vicinity of Ohio, a loud French Poodle");
                App.Hears("A happy reward is offered.\r\nPress SPACE to continue.\r\nEnd of story.\n", last: true);
                // The last answer, "Oops", must appear in the displayed text.
                Assert.Contains("Oops", App.Displayed);
            }
        }

        [Fact]
        public void Enter_or_space_before_an_answer_speaks_the_prompt_again()
        {
            using (App app = new App())
            {
                app.Answer("red");
                app.Type("\r ");
                // With nothing typed, Enter and space each repeat the prompt aloud, three times in
                // all, while the display shows it only once.
                App.Hears("] Adjective 2?\n[Stand-in Alice, rate 0, volume 100] Adjective 2?\n[Stand-in Alice, rate 0, volume 100] Adjective 2?\n", last: true);
                Assert.Equal(1, App.Displayed.Split('\n').Count(line => line == "Adjective 2?"));
            }
        }

        [Fact]
        public void After_a_story_it_is_saved_then_told_again_with_the_same_or_new_words()
        {
            string saved = Path.Combine(Path.GetTempPath(), "madlibs-story.txt");
            // Deleting the file first means the read at 310 can only see text written by this run.
            File.Delete(saved);
            using (App app = new App())
            {
                GiveWords(app);
                // "1 " picks the first story, and the space continues past its end to the save
                // question.
                app.Type("1 ");
                app.Press("Story", "Yes");
                app.SaveAs(saved);
                Assert.Equal("Want another story?", app.Press("Madlibs", "Yes"));
                // Yes to reusing the words brings the story menu back without any prompts; the No
                // at 317 restarts from Adjective 1 instead.
                Assert.Equal("Use the same words?", app.Press("Madlibs", "Yes"));
                App.Hears("Select by number.\n", last: true);
                Assert.StartsWith("DAILY GRUNT CLASSIFIEDS\r\nFor sale: 1957 Sedan. This red car", File.ReadAllText(saved));

                app.Type("3");
                App.Hears("If you plan on joining the Army, here are some lamp hints");
                app.Type(" ");
                app.Press("Story", "No");
                app.Press("Madlibs", "Yes");
                app.Press("Madlibs", "No");
                App.Hears("Adjective 1?\n", last: true);
                GiveWords(app);
                app.Type("4");
                App.Hears("Contour Waterbed");
                app.Type(" ");
                app.Press("Story", "No");
                app.Press("Madlibs", "No");
                // Declining another story ends the program.
                Assert.True(app.Ends());
            }
        }
    }
}
