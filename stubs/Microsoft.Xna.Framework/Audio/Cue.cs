// Stands in for XNA's Microsoft.Xna.Framework.Audio.Cue. Plays nothing; its flags follow the calls
// made on it: Play -> playing, Pause/Resume, Stop(Immediate) -> stopped, Stop(AsAuthored) ->
// stopping until the engine's next Update, then stopped.
using System;

namespace Microsoft.Xna.Framework.Audio
{
    /// <summary>
    /// Keeps only a playback state; an AsAuthored Stop waits in the engine until the engine's next
    /// Update.
    /// </summary>
    public class Cue
    {
        private enum State { Prepared, Playing, Paused, Stopping, Stopped }

        private readonly AudioEngine audioEngine;
        private readonly string name;
        private State state = State.Prepared;

        internal Cue(AudioEngine audioEngine, string name)
        {
            this.audioEngine = audioEngine;
            this.name = name;
        }

        public bool IsPlaying
        {
            get { return state == State.Playing; }
        }

        public bool IsPaused
        {
            get { return state == State.Paused; }
        }

        public bool IsStopping
        {
            get { return state == State.Stopping; }
        }

        public bool IsStopped
        {
            get { return state == State.Stopped; }
        }

        public void Play()
        {
            state = State.Playing;
        }

        public void Pause()
        {
            if (state == State.Playing)
                state = State.Paused;
        }

        public void Resume()
        {
            if (state == State.Paused)
                state = State.Playing;
        }

        public void Stop(AudioStopOptions options)
        {
            if (state == State.Stopped)
                return;
            if (options == AudioStopOptions.Immediate)
            {
                state = State.Stopped;
            }
            else if (state != State.Stopping)
            {
                state = State.Stopping;
                audioEngine.AddStoppingCue(this);
            }
        }

        internal void FinishStop()
        {
            if (state == State.Stopping)
                state = State.Stopped;
        }

        /// <summary>
        /// Only checks for null: XNA places the cue's sound from listener and emitter, and this
        /// stub ignores both.
        /// </summary>
        public void Apply3D(AudioListener listener, AudioEmitter emitter)
        {
            if (listener == null)
                throw new ArgumentNullException("listener");
            if (emitter == null)
                throw new ArgumentNullException("emitter");
        }

        /// <summary>
        /// The value is ignored, unlike XNA, which sets the named cue variable.
        /// </summary>
        public void SetVariable(string name, float value)
        {
            if (name == null)
                throw new ArgumentNullException("name");
        }
    }
}
