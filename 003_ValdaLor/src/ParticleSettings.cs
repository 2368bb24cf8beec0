using System;
using Microsoft.Xna.Framework;

namespace ValdaLor
{
    /// <summary>
    /// The settings a ParticleSystem is created with, read from the XML file
    /// "Content/" + settingsName + ".xml" of the title folder. An element left out of the file
    /// keeps the value given here.
    /// </summary>
    public class ParticleSettings
    {
        // Texture used until the game sets one; "Shaders/snowTex" loads "Content/Shaders/snowTex".
        public string TextureName;
        // How many particles can be alive at once; further ones are dropped.
        public int MaxParticles = 100;
        // Seconds a particle lives, lengthened at random by up to DurationRandomness times that.
        public float Duration = 1.0f;
        public float DurationRandomness;
        // Speed added in a random direction of the ground plane, and upwards.
        public float MinHorizontalVelocity;
        public float MaxHorizontalVelocity;
        public float MinVerticalVelocity;
        public float MaxVerticalVelocity;
        // Added to the velocity every second.
        public Vector3 Gravity;
        // Each particle gets a colour between these two and fades out over its life.
        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;
        // Turns per second, in radians.
        public float MinRotateSpeed;
        public float MaxRotateSpeed;
        // Size range (X minimum, Y maximum) at birth and at the end of life.
        public Vector2 StartSize = Vector2.One;
        public Vector2 EndSize = Vector2.One;
    }
}
