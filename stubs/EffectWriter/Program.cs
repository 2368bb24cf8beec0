// Stands in for MonoGame's effect compiler (mgfxc) and content builder for .fx files, which need Windows'
// shader compiler: writes each placeholder effect as an .xnb holding MonoGame 3.8.3's compiled effect
// (MGFX version 10, OpenGL profile, GLSL shaders), read by the runtime's EffectReader.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace EffectWriter
{
    /// <summary>
    /// EffectWriter &lt;content folder&gt; &lt;asset&gt;[=&lt;kind&gt;] ... writes &lt;content folder&gt;/&lt;asset&gt;.xnb for each
    /// asset; the kind names a PlaceholderEffect and defaults to the asset's file name.
    /// </summary>
    public static class Program
    {
        private const int MGFXSignature = 0x5846474D;
        private const int MGFXVersion = 10;
        private const string EffectReader = "Microsoft.Xna.Framework.Content.EffectReader, MonoGame.Framework, Version=3.8.3.0, Culture=neutral, PublicKeyToken=null";

        public static int Main(string[] args)
        {
            for (int i = 1; i < args.Length; i++)
            {
                string[] assetAndKind = args[i].Split('=');
                string asset = assetAndKind[0];
                string kind = assetAndKind.Length > 1 ? assetAndKind[1] : Path.GetFileName(asset);
                string file = Path.Combine(args[0], asset + ".xnb");
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
                File.WriteAllBytes(file, Xnb(Mgfx(PlaceholderEffect.Kinds[kind])));
            }
            return 0;
        }

        #region XNB

        /// <summary>
        /// An uncompressed DesktopGL XNB (version 5) whose one object is the effect code, read by EffectReader.
        /// </summary>
        private static byte[] Xnb(byte[] effectCode)
        {
            MemoryStream content = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(content);
            writer.Write7BitEncodedInt(1);
            writer.Write(EffectReader);
            writer.Write(0);
            writer.Write7BitEncodedInt(0);
            writer.Write7BitEncodedInt(1);
            writer.Write(effectCode.Length);
            writer.Write(effectCode);

            MemoryStream xnb = new MemoryStream();
            writer = new BinaryWriter(xnb);
            writer.Write(Encoding.ASCII.GetBytes("XNBd"));
            writer.Write((byte)5);
            writer.Write((byte)0);
            writer.Write((uint)(10 + content.Length));
            writer.Write(content.ToArray());
            return xnb.ToArray();
        }

        #endregion

        #region MGFX

        /// <summary>
        /// The MGFX effect code as Effect.ReadEffect reads it: one vertex constant buffer holding the three
        /// transform matrices, a vertex and a pixel shader, the parameters, one technique with one pass.
        /// </summary>
        private static byte[] Mgfx(PlaceholderEffect effect)
        {
            List<string> names = effect.Parameters.ConvertAll(p => p.Key);
            ParameterKind sampledKind = effect.Parameters[names.IndexOf(effect.SampledTexture)].Value;

            MemoryStream body = new MemoryStream();
            BinaryWriter writer = new BinaryWriter(body);

            writer.Write(1);
            writer.Write("vs_uniforms_vec4");
            writer.Write((short)192);
            writer.Write(3);
            string[] matrices = { effect.World, effect.View, effect.Projection };
            for (int i = 0; i < matrices.Length; i++)
            {
                writer.Write(names.IndexOf(matrices[i]));
                writer.Write((ushort)(64 * i));
            }

            writer.Write(2);
            WriteShader(writer, true, VertexShader(sampledKind));
            writer.Write((byte)0);
            writer.Write((byte)1);
            writer.Write((byte)0);
            writer.Write((byte)2);
            WriteAttribute(writer, "vs_v0", 0);
            WriteAttribute(writer, "vs_v1", 2);

            WriteShader(writer, false, PixelShader(sampledKind));
            writer.Write((byte)1);
            writer.Write((byte)(sampledKind == ParameterKind.TextureCube ? 1 : 0));
            writer.Write((byte)0);
            writer.Write((byte)0);
            writer.Write(false);
            writer.Write("ps_s0");
            writer.Write((byte)names.IndexOf(effect.SampledTexture));
            writer.Write((byte)0);
            writer.Write((byte)0);

            writer.Write(effect.Parameters.Count);
            foreach (KeyValuePair<string, ParameterKind> parameter in effect.Parameters)
                WriteParameter(writer, parameter.Key, parameter.Value);

            writer.Write(1);
            writer.Write(effect.Technique);
            writer.Write(0);
            writer.Write(1);
            writer.Write("P0");
            writer.Write(0);
            writer.Write(0);
            writer.Write(1);
            writer.Write(false);
            writer.Write(false);
            writer.Write(false);
            writer.Write(MGFXSignature);

            // The runtime caches effects by this key, so it tells the effects apart by their content.
            int key = unchecked((int)2166136261);
            foreach (byte b in body.ToArray())
                key = unchecked((key ^ b) * 16777619);

            MemoryStream mgfx = new MemoryStream();
            writer = new BinaryWriter(mgfx);
            writer.Write(MGFXSignature);
            writer.Write((byte)MGFXVersion);
            writer.Write((byte)0);
            writer.Write(key);
            writer.Write(body.ToArray());
            return mgfx.ToArray();
        }

        private static void WriteShader(BinaryWriter writer, bool isVertexShader, string glsl)
        {
            byte[] code = Encoding.ASCII.GetBytes(glsl);
            writer.Write(isVertexShader);
            writer.Write(code.Length);
            writer.Write(code);
        }

        /// <summary>
        /// A vertex attribute the GL shader names, bound by its usage (0 Position, 2 TextureCoordinate) and index 0.
        /// </summary>
        private static void WriteAttribute(BinaryWriter writer, string name, byte usage)
        {
            writer.Write(name);
            writer.Write(usage);
            writer.Write((byte)0);
            writer.Write((short)0);
        }

        /// <summary>
        /// Class, type, name, semantic, annotations, rows, columns, elements, members and the initial value
        /// (identity for matrices, zero otherwise); textures hold no value.
        /// </summary>
        private static void WriteParameter(BinaryWriter writer, string name, ParameterKind kind)
        {
            bool texture = kind == ParameterKind.Texture2D || kind == ParameterKind.TextureCube;
            int rows = texture ? 0 : kind == ParameterKind.Matrix ? 4 : 1;
            int columns = texture ? 0 : kind == ParameterKind.Matrix ? 4 : kind == ParameterKind.Vector3 ? 3 : 1;
            writer.Write((byte)(texture ? 3 : kind == ParameterKind.Matrix ? 2 : kind == ParameterKind.Vector3 ? 1 : 0));
            writer.Write((byte)(kind == ParameterKind.Texture2D ? 7 : kind == ParameterKind.TextureCube ? 9 : 3));
            writer.Write(name);
            writer.Write("");
            writer.Write(0);
            writer.Write((byte)rows);
            writer.Write((byte)columns);
            writer.Write(0);
            writer.Write(0);
            for (int i = 0; i < rows * columns; i++)
                writer.Write(kind == ParameterKind.Matrix && i % 5 == 0 ? 1f : 0f);
        }

        #endregion

        #region GLSL

        /// <summary>
        /// Transforms the position by World, View and Projection (the constant buffer holds each matrix
        /// transposed, so its four registers are the matrix's columns) and ends as MonoGame's GL shaders do
        /// (posFixup, depth range). A cube texture is looked up by the model-space position.
        /// </summary>
        private static string VertexShader(ParameterKind sampledKind)
        {
            return "#ifdef GL_ES\nprecision highp float;\nprecision mediump int;\n#endif\n" +
                "uniform vec4 vs_uniforms_vec4[12];\nuniform vec4 posFixup;\n" +
                "attribute vec4 vs_v0;\nattribute vec4 vs_v1;\nvarying vec4 vTexCoord0;\n" +
                "void main()\n{\n" +
                "\tmat4 world = mat4(vs_uniforms_vec4[0], vs_uniforms_vec4[1], vs_uniforms_vec4[2], vs_uniforms_vec4[3]);\n" +
                "\tmat4 view = mat4(vs_uniforms_vec4[4], vs_uniforms_vec4[5], vs_uniforms_vec4[6], vs_uniforms_vec4[7]);\n" +
                "\tmat4 projection = mat4(vs_uniforms_vec4[8], vs_uniforms_vec4[9], vs_uniforms_vec4[10], vs_uniforms_vec4[11]);\n" +
                "\tgl_Position = vs_v0 * world * view * projection;\n" +
                (sampledKind == ParameterKind.TextureCube ? "\tvTexCoord0 = vs_v0;\n" : "\tvTexCoord0 = vs_v1;\n") +
                "\tgl_Position.y = gl_Position.y * posFixup.y;\n" +
                "\tgl_Position.xy += posFixup.zw * gl_Position.ww;\n" +
                "\tgl_Position.z = gl_Position.z * 2.0 - gl_Position.w;\n}\n";
        }

        /// <summary>
        /// Colours the pixel by the sampled texture, no lighting.
        /// </summary>
        private static string PixelShader(ParameterKind sampledKind)
        {
            return "#ifdef GL_ES\nprecision mediump float;\nprecision mediump int;\n#endif\n" +
                (sampledKind == ParameterKind.TextureCube
                    ? "uniform samplerCube ps_s0;\nvarying vec4 vTexCoord0;\nvoid main()\n{\n\tgl_FragColor = textureCube(ps_s0, vTexCoord0.xyz);\n}\n"
                    : "uniform sampler2D ps_s0;\nvarying vec4 vTexCoord0;\nvoid main()\n{\n\tgl_FragColor = texture2D(ps_s0, vTexCoord0.xy);\n}\n");
        }

        #endregion
    }
}
