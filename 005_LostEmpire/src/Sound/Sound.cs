/*
 * Wraps one XACT cue that plays as a 3D sound and is driven by repeated update calls. The first
 * update fetches the cue from the sound bank, sets its scale variable and starts it. Later updates
 * apply pause changes, refresh the 3D position from the listener and emitter, and carry out a Stop
 * request. update returns true when the sound has finished or could not be started, so a caller
 * can drop it then.
 */
using System;
using Microsoft.Xna.Framework.Audio;

namespace LostEmpire.Sound
{
    public class Sound : I3DSound
    {
        private bool started;
        private AudioEmitter emitter;
        private Cue cue;
        private string soundName;
        private SoundBank soundBank;
        private AudioListener listener;
        private float scale;

        public bool Started
        {
            get { return started; }
            set { started = value; }
        }
        public AudioEmitter Emitter
        {
            get { return emitter; }
            set { emitter = value; }
        }
        public Cue Cue
        {
            get { return cue; }
            set { cue = value; }
        }
        public string SoundName
        {
            get { return soundName; }
            set { soundName = value; }
        }
        public SoundBank SoundBank
        {
            get { return soundBank; }
            set { soundBank = value; }
        }
        public AudioListener Listener
        {
            get { return listener; }
            set { listener = value; }
        }
        public float Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Sound(SoundBank soundBank, string soundName, AudioEmitter emitter, AudioListener listener, float scale)
        {
            this.soundBank = soundBank;
            this.soundName = soundName;
            this.emitter = emitter;
            this.listener = listener;
            // Maps the given scale linearly from 3..203 onto 10..160: 3 gives 10, 103 gives 85 and
            // 203 gives 160; values outside that range extrapolate.
            this.scale = ((scale - 3f) / (203f - 3f)) * 150f + 10f;
            this.started = false;
        }

        private bool pause;
        public bool Pause
        {
            get { return pause; }
            set { pause = value; }
        }

        bool stop;
        public void Stop()
        {
            stop = true;
        }

        private bool lastPausedState = false;

        public bool update()
        {
            if (!started)
            {
                try
                {
                    cue = soundBank.GetCue(soundName);
                    // The first 3D apply uses a new default emitter rather than the stored one;
                    // later updates use the stored emitter.
                    AudioEmitter newEmitter = new AudioEmitter();
                    cue.SetVariable("scale", scale);
                    cue.Apply3D(listener, newEmitter);
                    cue.Play();
                    started = true;
                    return false;
                }
                catch (Exception)
                {
                    // Any failure while getting or starting the cue reports the sound as finished,
                    // and started stays false.
                    return true;
                }
            }
            else
            {
                // The cue is paused or resumed only when Pause has changed since the last update,
                // so it is not told again every frame.
                if (pause != lastPausedState)
                {
                    lastPausedState = pause;
                    if (!cue.IsStopped)
                    {
                        if (pause)
                        {
                            cue.Pause();
                        }
                        else
                        {
                            cue.Resume();
                        }
                    }
                }
                cue.Apply3D(listener, emitter);
                // This bool is set using the instance-controls of the SOUND-Class. (ves a Stop() thingy) 
                if (stop)
                {
                    // stop is never reset, so once Stop has been called every later update stops
                    // the cue again.
                    cue.Stop(AudioStopOptions.Immediate);
                }
                return cue.IsStopped;
            }
        }
    }
}
