// Stands in for the .fx effect files and MonoGame's effect compiler (mgfxc), which needs Windows' shader
// compiler: describes each placeholder effect the code loads by the parameters and technique the code uses.
using System;
using System.Collections.Generic;

namespace EffectWriter
{
    /// <summary>
    /// The type of an effect parameter, as far as the placeholder effects use them.
    /// </summary>
    public enum ParameterKind
    {
        Float,
        Vector3,
        Matrix,
        Texture2D,
        TextureCube
    }

    /// <summary>
    /// One placeholder effect: every parameter and the technique its callers use, with one plain shader that
    /// transforms positions by its world, view and projection matrices and colours them by one texture.
    /// </summary>
    public class PlaceholderEffect
    {
        public string Technique = "Textured";
        public string World = "World", View = "View", Projection = "Projection";
        public string SampledTexture = "Texture";
        public List<KeyValuePair<string, ParameterKind>> Parameters = new List<KeyValuePair<string, ParameterKind>>();

        /// <summary>
        /// Every placeholder effect declares World, View, Projection and Texture, then the named extras.
        /// </summary>
        public PlaceholderEffect(params object[] extras)
        {
            Add("World", ParameterKind.Matrix);
            Add("View", ParameterKind.Matrix);
            Add("Projection", ParameterKind.Matrix);
            Add("Texture", ParameterKind.Texture2D);
            for (int i = 0; i < extras.Length; i += 2)
                Add((string)extras[i], (ParameterKind)extras[i + 1]);
        }

        private void Add(string name, ParameterKind kind)
        {
            Parameters.Add(new KeyValuePair<string, ParameterKind>(name, kind));
        }

        /// <summary>
        /// The placeholder effects by kind: the file name the code loads, or the class whose effect it is.
        /// </summary>
        public static readonly Dictionary<string, PlaceholderEffect> Kinds = new Dictionary<string, PlaceholderEffect>
        {
            // the games' Content/Shaders
            { "effect_SingleLight", new PlaceholderEffect("xLightPos", ParameterKind.Vector3, "xLightPower", ParameterKind.Float, "xAmbient", ParameterKind.Float) },
            { "MultiLights", new PlaceholderEffect("xAmbient", ParameterKind.Float) },
            { "Shader", new PlaceholderEffect("xLightDir", ParameterKind.Vector3, "InverseWorld", ParameterKind.Matrix,
                "AmbientIntensity", ParameterKind.Float, "AlphaMap", ParameterKind.Texture2D) },
            // the engine's: WaterClass, SkyBox and AnimationGameObject (its effectFileName)
            { "WaterEffect", new PlaceholderEffect("xWorld", ParameterKind.Matrix, "xView", ParameterKind.Matrix,
                "xReflectionView", ParameterKind.Matrix, "xProjection", ParameterKind.Matrix,
                "xReflectionMap", ParameterKind.Texture2D, "xRefractionMap", ParameterKind.Texture2D, "xWaterBumpMap", ParameterKind.Texture2D,
                "xWaveLength", ParameterKind.Float, "xWaveHeight", ParameterKind.Float, "xTime", ParameterKind.Float, "xWindForce", ParameterKind.Float,
                "xCamPos", ParameterKind.Vector3, "xWindDirection", ParameterKind.Vector3)
                { Technique = "Water", World = "xWorld", View = "xView", Projection = "xProjection", SampledTexture = "xWaterBumpMap" } },
            { "SkyBoxEffect", new PlaceholderEffect("SkyBoxTexture", ParameterKind.TextureCube, "EyePosition", ParameterKind.Vector3)
                { SampledTexture = "SkyBoxTexture" } },
            { "Series4Effects", new PlaceholderEffect() },
            { "AnimationGameObject", new PlaceholderEffect("BasicTexture", ParameterKind.Texture2D) { SampledTexture = "BasicTexture" } },
        };
    }
}
