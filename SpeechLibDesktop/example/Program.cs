/*
 * Drives the speech library from a console. It hooks printing and counting handlers to its events,
 * lists the voices, picks the last one at rate 2, then speaks once synchronously and once
 * asynchronously, blocking on the ended signal so the asynchronous speech can finish before the
 * library is disposed.
 */
using System;
using System.Threading;

namespace SpeechExample
{
    /// <summary>
    /// Uses the speech library as a caller would: lists the voices, picks one, sets the rate,
    /// speaks synchronously and asynchronously and prints the events.
    /// </summary>
    class Program
    {
        static void Main()
        {
            using (SpeechLibDesktop.SpeechLibDesktop speech = new SpeechLibDesktop.SpeechLibDesktop())
            {
                int words = 0;
                ManualResetEvent ended = new ManualResetEvent(false);
                // Casts sender to an object array and prints its second element as the event's
                // name; words is never reset, so the count runs on across both speeches.
                EventHandler show = (sender, e) => Console.WriteLine("  event " + ((object[])sender)[1] + " after " + words + " words");
                speech.StartedSpeaking += show;
                speech.EndedSentence += show;
                speech.EndedSpeaking += show;
                speech.EndedWord += (sender, e) => words++;
                speech.EndedSpeaking += (sender, e) => ended.Set();

                Console.WriteLine("Speech library " + speech.DLLVersion + " has " + speech.Voices + " voices:");
                for (int voice = 0; voice < speech.Voices; voice++)
                {
                    Console.WriteLine("  " + voice + ": " + speech.VoiceName(voice));
                }
                speech.Voice = speech.Voices - 1;
                speech.SpeechRate = 2;
                speech.SaySync("Hello from the speech library. SaySync returns when this is spoken.");

                // Clears a signal the synchronous speech's EndedSpeaking may have left, so WaitOne
                // below waits for the asynchronous speech.
                ended.Reset();
                speech.SayAsync("SayAsync returns at once, and the events tell how it goes.");
                Console.WriteLine("SayAsync returned.");
                // Waits at most five seconds and ignores the result, so the library is disposed
                // when the using block ends either way.
                ended.WaitOne(5000);
            }
        }
    }
}
