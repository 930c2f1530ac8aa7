/*
 * Checks the speech settings menu in the running program, and the speech library on its own. Every
 * spoken line carries a bracketed prefix with voice, rate and volume, so a test can tell which
 * settings were in force from the text alone. The first two tests read that text through
 * App.Hears. The third sends Console.Out to a StringWriter to capture what the library writes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using Xunit;

namespace Madlibs.Tests
{
    public class SpeechTests
    {
        [Fact]
        public void Speech_settings_set_the_rate_and_voice_and_save_them_for_the_next_start()
        {
            using (App app = new App())
            {
                // Escape opens the settings menu, whose spoken options end with "or 4, cancel.";
                // in these tests 2 sets the rate, 1 the voice, 3 saves and 4 cancels.
                app.Type("\u001b");
                App.Hears("or 4, cancel.\n", last: true);
                app.Type("2");
                App.Hears("How fast do you want the speech rate?");
                // Entering 15 leaves rate 5 in force, as the next prefix shows.
                app.Type("15\r");
                App.Hears("[Stand-in Alice, rate 5, volume 100] Madlib Story Writer");
                app.Type("\u001b1");
                // The voice list is numbered from 1, and each entry is spoken in its own voice.
                App.Hears("] Select from one of 2 voices.\n[Stand-in Alice, rate 5, volume 100] 1, Stand-in Alice\n" +
                    "[Stand-in Bob, rate 5, volume 100] 2, Stand-in Bob\n[Stand-in Alice, rate 5, volume 100] please select by number");
                app.Type("2\r");
                App.Hears("[Stand-in Bob, rate 5, volume 100] Stand-in Bob is selected. Madlib Story Writer");
                app.Type("\u001b3");
                App.Hears("] Settings are saved.");
            }
            // The second run starts with keepSettings: true, and its next prompt comes in the
            // second voice, so the settings saved in the first run were read back.
            using (App app = new App(keepSettings: true))
            {
                app.Answer("red");
                App.Hears("[Stand-in Bob, rate 5, volume 100] Adjective 2?\n", last: true);
            }
        }

        [Fact]
        public void Cancelling_the_speech_settings_keeps_the_voice_and_rate_in_use()
        {
            using (App app = new App())
            {
                app.Type("\u001b2");
                App.Hears("How fast");
                // The rate applies as soon as it is entered; cancelling afterwards keeps rate 5
                // rather than going back to rate 0.
                app.Type("15\r");
                App.Hears("[Stand-in Alice, rate 5, volume 100] Madlib");
                app.Type("\u001b4");
                App.Hears("[Stand-in Alice, rate 5, volume 100] cancelled. You are back inside the application. Madlib");
                app.Answer("red");
                // Escape followed by a space also gives the cancelled message, and then the
                // pending prompt is spoken again.
                app.Type("\u001b ");
                App.Hears("[Stand-in Alice, rate 5, volume 100] cancelled. You are back inside the application. Adjective 2?\n", last: true);
            }
        }

        [Fact]
        public void The_library_speaks_with_its_voice_and_rate_and_names_each_event()
        {
            // The console writer is kept so finally can restore it even when an assert throws;
            // otherwise later output would keep going into the StringWriter.
            TextWriter console = Console.Out;
            StringWriter spoken = new StringWriter();
            List<string> events = new List<string>();
            ManualResetEvent ended = new ManualResetEvent(false);
            Console.SetOut(spoken);
            try
            {
                using (SpeechLibDesktop.SpeechLibDesktop speech = new SpeechLibDesktop.SpeechLibDesktop())
                {
                    // Each sender must be an object array holding the speech object first and the
                    // event's name second, and the names are collected in the order raised.
                    EventHandler record = (sender, e) => { Assert.Same(speech, ((object[])sender)[0]); events.Add((string)((object[])sender)[1]); };
                    speech.StartedSpeaking += record;
                    speech.EndedWord += record;
                    speech.EndedSentence += record;
                    speech.EndedSpeaking += record;
                    Assert.Equal(2, speech.Voices);
                    // Voices are indexed from 0, so 1 selects the second of the two voices, and
                    // rate -3 appears unchanged in the prefix.
                    speech.Voice = 1;
                    speech.SpeechRate = -3;
                    speech.SaySync("Hi there. Bye!");
                    // For "Hi there. Bye!", each of the three words raises EndedWord, each
                    // sentence ends right after its last word, and one start/end pair frames the
                    // whole call.
                    Assert.Equal(new[] { "StartedSpeaking", "EndedWord", "EndedWord", "EndedSentence", "EndedWord", "EndedSentence", "EndedSpeaking" }, events);
                    Assert.Equal("[Stand-in Bob, rate -3, volume 100] Hi there. Bye!\n", spoken.ToString());

                    // SayAsync does not wait for speech to finish, so the test waits up to five
                    // seconds for EndedSpeaking before reading the captured text.
                    speech.EndedSpeaking += (sender, e) => ended.Set();
                    speech.Voice = 0;
                    speech.SayAsync("Later.");
                    Assert.True(ended.WaitOne(5000));
                    Assert.EndsWith("[Stand-in Alice, rate -3, volume 100] Later.\n", spoken.ToString());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
