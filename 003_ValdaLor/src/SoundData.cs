using System;
using System.Linq;
using Microsoft.Xna.Framework.Audio;

namespace ValdaLor
{
    /// <summary>
    /// This class catches all the data for creating the Sound component
    /// since it includes parameters that cannot be part of a constructor like
    /// arrays lists or own data types (structures).
    /// </summary>
    public class SoundData
    {
        // the .xap-file in which the songs are stored.
        public string XAPFile;
        // the name of the background sound
        public string backGroundSound;
        // wheter they should be played simultaniously or not
        public Boolean playSimultaneously;
        // if apply sound should be done
        public bool apply3DSound;
        // the volume of the background sound from 0.0f <= x <= 1.0f
        public float volume;
        // the names of the songs
        public string soundName;
        // the sound of the background sound is played in repetition
        public Boolean playBackgroundInLoop;
        // Is used to set the componentname of the targeting component.
        public string componentName;
        // The Sound class will be added by default to the backgroundscreen.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
