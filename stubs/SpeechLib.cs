// Stand-in for SAPI's SpeechLib (the speech engine is a device): it prints what it speaks on
// standard output, one line naming the voice, rate and volume, then the text, and raises the
// engine's events.
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Text.RegularExpressions;

namespace SpeechLib
{
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1
    }

    public delegate void _ISpeechVoiceEvents_StartStreamEventHandler(int StreamNumber, object StreamPosition);
    public delegate void _ISpeechVoiceEvents_EndStreamEventHandler(int StreamNumber, object StreamPosition);
    public delegate void _ISpeechVoiceEvents_SentenceEventHandler(int StreamNumber, object StreamPosition, int CharacterPosition, int Length);
    public delegate void _ISpeechVoiceEvents_WordEventHandler(int StreamNumber, object StreamPosition, int CharacterPosition, int Length);

    public interface ISpeechObjectToken
    {
        string GetDescription(int Locale);
    }

    public interface ISpeechObjectTokens
    {
        int Count { get; }
        ISpeechObjectToken Item(int Index);
    }

    public class SpObjectToken : ISpeechObjectToken
    {
        private string description;

        public SpObjectToken(string description)
        {
            this.description = description;
        }

        public string GetDescription(int Locale)
        {
            return description;
        }
    }

    public class SpObjectTokens : ISpeechObjectTokens
    {
        private ISpeechObjectToken[] tokens;

        public SpObjectTokens(ISpeechObjectToken[] tokens)
        {
            this.tokens = tokens;
        }

        public int Count
        {
            get { return tokens.Length; }
        }

        public ISpeechObjectToken Item(int Index)
        {
            return tokens[Index];
        }
    }

    public class SpVoice
    {
        private static readonly ISpeechObjectToken[] voices = { new SpObjectToken("Stand-in Alice"), new SpObjectToken("Stand-in Bob") };

        public event _ISpeechVoiceEvents_StartStreamEventHandler StartStream;
        public event _ISpeechVoiceEvents_EndStreamEventHandler EndStream;
        public event _ISpeechVoiceEvents_SentenceEventHandler Sentence;
        public event _ISpeechVoiceEvents_WordEventHandler Word;

        /// <summary>
        /// These are plain fields with no range check, where SAPI takes a Rate of -10 to 10 and a
        /// Volume of 0 to 100.
        /// </summary>
        public int Volume = 100;
        public int Rate = 0;
        public ISpeechObjectToken Voice = voices[0];

        private int streams;
        private int sentencesToSkip;
        private Task queue = Task.FromResult(0);
        private ManualResetEvent running = new ManualResetEvent(true);

        /// <summary>
        /// Both attribute filters are ignored and the two fixed voices always come back; SAPI
        /// filters the installed voices by them.
        /// </summary>
        public ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes)
        {
            return new SpObjectTokens(voices);
        }

        /// <summary>
        /// Speaks now, or after what is queued when the flags ask for async, and returns the
        /// stream's number.
        /// </summary>
        public int Speak(string Text, SpeechVoiceSpeakFlags Flags)
        {
            int stream = Interlocked.Increment(ref streams);
            string line = string.Format("[{0}, rate {1}, volume {2}] {3}", Voice.GetDescription(0), Rate, Volume, Text);
            if (Flags == SpeechVoiceSpeakFlags.SVSFlagsAsync)
            {
                lock (this)
                {
                    queue = queue.ContinueWith(done => Say(stream, line, Text));
                }
            }
            else
            {
                Say(stream, line, Text);
            }
            return stream;
        }

        public void Pause()
        {
            running.Reset();
        }

        public void Resume()
        {
            running.Set();
        }

        /// <summary>
        /// Skips the next sentences of the speech under way.
        /// </summary>
        public int Skip(string Type, int NumItems)
        {
            // Type is ignored and NumItems is returned as given; SAPI skips only sentences, moves
            // back on a negative count and returns how many it skipped.
            sentencesToSkip += NumItems;
            return NumItems;
        }

        private void Say(int stream, string line, string text)
        {
            if (StartStream != null) StartStream(stream, 0);
            Console.WriteLine(line);
            foreach (Match sentence in Regex.Matches(text, @"[^.!?\s][^.!?]*[.!?]*"))
            {
                running.WaitOne();
                if (sentencesToSkip > 0)
                {
                    sentencesToSkip--;
                    continue;
                }
                foreach (Match word in Regex.Matches(sentence.Value, @"\S+"))
                {
                    running.WaitOne();
                    // The stream position passed is a character offset, not SAPI's position in the
                    // audio output stream.
                    if (Word != null) Word(stream, sentence.Index + word.Index, sentence.Index + word.Index, word.Length);
                }
                if (Sentence != null) Sentence(stream, sentence.Index + sentence.Length, sentence.Index, sentence.Length);
            }
            sentencesToSkip = 0;
            if (EndStream != null) EndStream(stream, text.Length);
        }
    }
}
