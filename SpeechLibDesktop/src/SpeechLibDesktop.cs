using System;
using SpeechLib;

namespace SpeechLibDesktop
{
    public class SpeechLibDesktop : IDisposable
    {
        #region Constructor
        /// <summary>
        /// Creates the speech engine and takes its voices, volume and rate
        /// </summary>
        public SpeechLibDesktop()
        {
            vox = new SpeechLib.SpVoice();
            vox.StartStream += new _ISpeechVoiceEvents_StartStreamEventHandler(StartedEvent);
            vox.EndStream += new _ISpeechVoiceEvents_EndStreamEventHandler(EndedEvent);
            vox.Sentence += new _ISpeechVoiceEvents_SentenceEventHandler(SentenceEvent);
            vox.Word += new _ISpeechVoiceEvents_WordEventHandler(WordEvent);
            eventObject = new object[] { this, null };
            iVoices = vox.GetVoices("", "").Count;
            iVolume = vox.Volume;
            iSpeechRate = vox.Rate;
        }
        #endregion

        #region Events
        /// <summary>
        /// The Started Speaking Event
        /// </summary>
        public event System.EventHandler StartedSpeaking;

        /// <summary>
        /// The Ended Speaking Event
        /// </summary>
        public event System.EventHandler EndedSpeaking;

        /// <summary>
        /// The Ended Sentence Event
        /// </summary>
        public event System.EventHandler EndedSentence;

        /// <summary>
        /// The Ended Word Event
        /// </summary>
        public event System.EventHandler EndedWord;

        /// <summary>
        /// Shared array passed as the sender of every event. Slot 1 is overwritten with the name of
        /// the event being raised, so handlers can tell the events apart but should read it at
        /// once, since the next event replaces it.
        /// </summary>
        private object[] eventObject;

        /// <summary>
        /// The arguments follow the SAPI stream event signature and are ignored here.
        /// </summary>
        private void StartedEvent(int i, object o)
        {
            // Only raise when someone subscribed, so speaking with no handlers does not throw.
            if (StartedSpeaking != null)
            {
                eventObject[1] = "StartedSpeaking";
                StartedSpeaking(eventObject, null);
            }
        }

        private void EndedEvent(int i, object o)
        {
            if (EndedSpeaking != null)
            {
                eventObject[1] = "EndedSpeaking";
                EndedSpeaking(eventObject, null);
            }
        }

        /// <summary>
        /// The extra SAPI arguments are ignored; handlers only learn that a sentence ended.
        /// </summary>
        private void SentenceEvent(int i, object o, int j, int k)
        {
            if (EndedSentence != null)
            {
                eventObject[1] = "EndedSentence";
                EndedSentence(eventObject, null);
            }
        }

        private void WordEvent(int i, object o, int j, int k)
        {
            if (EndedWord != null)
            {
                eventObject[1] = "EndedWord";
                EndedWord(eventObject, null);
            }
        }

        #endregion

        #region Functions
        
        /// <summary>
        /// Pause the speaking
        /// </summary>
        public void Pause()
        {
            vox.Pause();
        }

        /// <summary>
        /// Resume the speaking
        /// </summary>
        public void Resume()
        {
            vox.Resume();
        }

        /// <summary>
        /// Speak text in an ASYNCRONOUS voice
        /// </summary>
        /// <param name="Txt">Text to speak</param>
        public void SayAsync(string Txt)
        {
            try
            {
                // Settings are reapplied on every call, so changes to Volume, SpeechRate or Voice
                // take effect from the next utterance, not the one already playing.
                vox.Volume = iVolume;
                vox.Rate = iSpeechRate;
                // Empty filters list every installed voice, and iVoice indexes that list. An index
                // out of range throws and is swallowed below, so nothing is spoken.
                vox.Voice = vox.GetVoices("", "").Item(iVoice);
                // Returns at once and the text is queued; progress is reported only through the
                // events.
                vox.Speak(Txt, SpeechVoiceSpeakFlags.SVSFlagsAsync);
            }
            catch
            {

            }
        }

        /// <summary>
        /// Speak text in a SYNCRONOUS voice
        /// </summary>
        /// <param name="Txt">Text to speak</param>
        public void SaySync(string Txt)
        {
            try
            {
                vox.Volume = iVolume;
                vox.Rate = iSpeechRate;
                vox.Voice = vox.GetVoices("", "").Item(iVoice);
                // Blocks the caller until the whole text has been spoken.
                vox.Speak(Txt, SpeechVoiceSpeakFlags.SVSFDefault);
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Skip ahead text items
        /// </summary>
        /// <param name="numitems">Number of items to skip</param>
        public void Skip(int numitems)
        {
            // Counts sentences of the current speech.
            vox.Skip("Sentence", numitems);
        }

        /// <summary>
        /// The name for a Voice in the speaker array
        /// </summary>
        /// <param name="voice">The voice number</param>
        /// <returns>Voice name as a string</returns>
        public string VoiceName(int voice)
        {
            // Uses the same voice list as SayAsync and SaySync, so a number here names the same
            // voice as the Voice property.
            ISpeechObjectTokens spObjectTokens = vox.GetVoices("", "");
            SpeechLib.ISpeechObjectToken spObjectToken = spObjectTokens.Item(voice);
            return spObjectToken.GetDescription(0);
        }
        #endregion

        #region Private Variables
        private SpeechLib.SpVoice vox;    //speech engine interface
        #endregion

        #region Properties

        /// <summary>
        /// The current version of this dll
        /// </summary>
        public static double version = 1.2;

        /// <summary>
        /// Current version of this DLL
        /// </summary>
        public double DLLVersion
        {
            get { return version; }
        }

        private int iSpeechRate;

        /// <summary>
        /// Gets or sets the rate of speech
        /// </summary>
        public int SpeechRate
        {
            get { return iSpeechRate; }
            set { iSpeechRate = value; }
        }

        private int iVoice;

        /// <summary>
        /// Gets or sets the spoken voice
        /// </summary>
        public int Voice
        {
            get { return this.iVoice; }
            set { this.iVoice = value; }
        }

        private int iVoices;

        /// <summary>
        /// Get the number of voices
        /// </summary>
        public int Voices
        {
            get { return iVoices; }
        }

        private int iVolume;

        /// <summary>
        /// Gets or sets the volume to use
        /// </summary>
        public int Volume
        {
            get { return this.iVolume; }
            set { this.iVolume = value; }
        }
        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Only drops the reference; speech already queued is not stopped.
            vox = null;
        }

        #endregion
    }
}
