using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace ValdaLor
{
    /// <summary>
    /// A 3D particle emitter. The particles age on every update of the engine and vanish at the
    /// end of their life; they are drawn as textured quads facing the camera. The engine does not
    /// draw a particle system: the game calls Draw itself.
    /// </summary>
    public class ParticleSystem : Component
    {
        private ParticleSettings settings;
        private Texture2D texture;
        private Vector2 startSize;
        private Vector2 endSize;
        private List<Particle> particles;
        private VertexPositionColorTexture[] vertices;
        private short[] indices;
        private BasicEffect effect;
        private static Random random = new Random();

        #region Accessors

        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        /// <summary>
        /// Size range at birth, X the minimum and Y the maximum; used by the particles added after.
        /// </summary>
        public Vector2 StartSize
        {
            get { return startSize; }
            set { startSize = value; }
        }

        public Vector2 EndSize
        {
            get { return endSize; }
            set { endSize = value; }
        }

        #endregion Accessors

        /// <summary>
        /// Reads the settings file "Content/" + settingsName + ".xml" from the title folder.
        /// </summary>
        public ParticleSystem(string settingsName, GameScreen parent)
            : base(parent)
        {
            using (Stream stream = TitleContainer.OpenStream("Content/" + settingsName + ".xml"))
            {
                settings = (ParticleSettings)new XmlSerializer(typeof(ParticleSettings)).Deserialize(stream);
            }
            if (!string.IsNullOrEmpty(settings.TextureName))
            {
                texture = Engine.Content.Load<Texture2D>("Content/" + settings.TextureName);
            }
            startSize = settings.StartSize;
            endSize = settings.EndSize;
            particles = new List<Particle>();
            // Four corners and two triangles for every particle that can be alive.
            vertices = new VertexPositionColorTexture[settings.MaxParticles * 4];
            indices = new short[settings.MaxParticles * 6];
            for (int i = 0; i < settings.MaxParticles; i++)
            {
                indices[i * 6] = (short)(i * 4);
                indices[i * 6 + 1] = (short)(i * 4 + 1);
                indices[i * 6 + 2] = (short)(i * 4 + 2);
                indices[i * 6 + 3] = (short)(i * 4);
                indices[i * 6 + 4] = (short)(i * 4 + 2);
                indices[i * 6 + 5] = (short)(i * 4 + 3);
            }
            effect = new BasicEffect(Engine.GraphicsDevice);
            effect.TextureEnabled = true;
            effect.VertexColorEnabled = true;
        }

        /// <summary>
        /// Emits one particle at position; the settings add their random speeds to velocity.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            if (particles.Count >= settings.MaxParticles)
                return;
            float angle = (float)random.NextDouble() * MathHelper.TwoPi;
            float horizontal = MathHelper.Lerp(settings.MinHorizontalVelocity, settings.MaxHorizontalVelocity, (float)random.NextDouble());
            velocity.X += horizontal * (float)Math.Cos(angle);
            velocity.Z += horizontal * (float)Math.Sin(angle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity, settings.MaxVerticalVelocity, (float)random.NextDouble());

            Particle particle = new Particle();
            particle.position = position;
            particle.velocity = velocity;
            particle.life = settings.Duration * (1 + settings.DurationRandomness * (float)random.NextDouble());
            particle.color = Color.Lerp(settings.MinColor, settings.MaxColor, (float)random.NextDouble());
            particle.rotateSpeed = MathHelper.Lerp(settings.MinRotateSpeed, settings.MaxRotateSpeed, (float)random.NextDouble());
            particle.startSize = MathHelper.Lerp(startSize.X, startSize.Y, (float)random.NextDouble());
            particle.endSize = MathHelper.Lerp(endSize.X, endSize.Y, (float)random.NextDouble());
            particles.Add(particle);
        }

        /// <summary>
        /// Drops every live particle.
        /// </summary>
        public void Reset()
        {
            particles.Clear();
        }

        /// <summary>
        /// Ages and moves the particles by the time of the frame and removes those whose life is
        /// over.
        /// </summary>
        public override void Update()
        {
            float elapsed = (float)Engine.GameTime.ElapsedGameTime.TotalSeconds;
            for (int i = particles.Count - 1; i >= 0; i--)
            {
                Particle particle = particles[i];
                particle.age += elapsed;
                if (particle.age >= particle.life)
                {
                    particles.RemoveAt(i);
                    continue;
                }
                particle.velocity += settings.Gravity * elapsed;
                particle.position += particle.velocity * elapsed;
                particles[i] = particle;
            }
        }

        /// <summary>
        /// Draws the live particles with the view and projection of the Camera service, outside
        /// any SpriteBatch. Without a texture nothing is drawn.
        /// </summary>
        public new void Draw()
        {
            if (texture == null || particles.Count == 0)
                return;
            Camera camera = Engine.Services.GetService<Camera>();
            Matrix cameraWorld = Matrix.Invert(camera.ViewMatrix);
            for (int i = 0; i < particles.Count; i++)
            {
                Particle particle = particles[i];
                float progress = particle.age / particle.life;
                float halfSize = MathHelper.Lerp(particle.startSize, particle.endSize, progress) / 2;
                float rotation = particle.rotateSpeed * particle.age;
                // The corners turn about the line of sight, in the plane facing the camera.
                Vector3 right = (cameraWorld.Right * (float)Math.Cos(rotation) + cameraWorld.Up * (float)Math.Sin(rotation)) * halfSize;
                Vector3 up = (cameraWorld.Up * (float)Math.Cos(rotation) - cameraWorld.Right * (float)Math.Sin(rotation)) * halfSize;
                Color color = particle.color * (1 - progress);
                vertices[i * 4] = new VertexPositionColorTexture(particle.position - right + up, color, new Vector2(0, 0));
                vertices[i * 4 + 1] = new VertexPositionColorTexture(particle.position + right + up, color, new Vector2(1, 0));
                vertices[i * 4 + 2] = new VertexPositionColorTexture(particle.position + right - up, color, new Vector2(1, 1));
                vertices[i * 4 + 3] = new VertexPositionColorTexture(particle.position - right - up, color, new Vector2(0, 1));
            }
            GraphicsDevice device = Engine.GraphicsDevice;
            BlendState blendState = device.BlendState;
            DepthStencilState depthStencilState = device.DepthStencilState;
            RasterizerState rasterizerState = device.RasterizerState;
            device.BlendState = BlendState.AlphaBlend;
            device.DepthStencilState = DepthStencilState.DepthRead;
            device.RasterizerState = RasterizerState.CullNone;
            effect.View = camera.ViewMatrix;
            effect.Projection = camera.ProjectionMatrix;
            effect.Texture = texture;
            effect.CurrentTechnique.Passes[0].Apply();
            device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, vertices, 0, particles.Count * 4, indices, 0, particles.Count * 2);
            device.BlendState = blendState;
            device.DepthStencilState = depthStencilState;
            device.RasterizerState = rasterizerState;
        }

        /// <summary>
        /// One live particle; ages in seconds.
        /// </summary>
        private struct Particle
        {
            public Vector3 position;
            public Vector3 velocity;
            public Color color;
            public float age;
            public float life;
            public float rotateSpeed;
            public float startSize;
            public float endSize;
        }
    }
}
