/*
 * Holds one burst as four parallel particle lists. Load sets the texture and the random ranges.
 * Update stores a rectangle and moves every particle. InstantiateEffect spawns particles at that
 * rectangle's centre, so Update must be given the spot before InstantiateEffect runs. Draw only
 * issues sprites; the caller begins and ends the batch.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    /// <summary>
    /// A burst of square particles flying out from the centre of the last rectangle given to
    /// Update. Each particle fades by FadeStep per update and is gone at an alpha of 0.
    /// </summary>
    class ParticleEffect
    {
        Texture2D ParticleTexture;

        int MinSize, MaxSize;
        int MinParticles, MaxParticles;
        int MaxSpeed, MinSpeed;
        /// <summary>
        /// Added to each alpha every update, so it must be negative for particles to fade. With -3,
        /// a particle starting at 255 lasts 85 updates.
        /// </summary>
        int FadeStep;

        /// <summary>
        /// Only its centre is used, as the spawn point.
        /// </summary>
        Rectangle EffectRect;

        List<Vector2> ParticlePos = new List<Vector2>();
        List<Vector2> ParticleVel = new List<Vector2>();
        List<int> ParticleSize = new List<int>();
        List<int> ParticleAlpha = new List<int>();

        public bool Active = false;

        public ParticleEffect()
        {

        }

        /// <summary>
        /// MaxSpeed comes before MinSpeed here. Missile's arguments 8, 2 therefore give speeds from
        /// 2 to 7.
        /// </summary>
        public void Load(ContentManager content, int MinSize, int MaxSize, int MinParticles, int MaxParticles, int MaxSpeed, int MinSpeed, int FadeStep, string TextureName)
        {
            ParticleTexture = content.Load<Texture2D>(TextureName);
            this.MinSize = MinSize;
            this.MaxSize = MaxSize;
            this.MinParticles = MinParticles;
            this.MaxParticles = MaxParticles;
            this.MaxSpeed = MaxSpeed;
            this.MinSpeed = MinSpeed;
            this.FadeStep = FadeStep;
        }

        public void InstantiateEffect()
        {
            Random rand = new Random();
            // Integer division: a 0 by 0 rectangle at (10, 20) has its centre at (10, 20).
            Vector2 center = new Vector2(EffectRect.X + EffectRect.Width / 2, EffectRect.Y + EffectRect.Height / 2);

            // Upper bounds are exclusive, as Random.Next is used everywhere else.
            int count = rand.Next(MinParticles, MaxParticles);
            // With Missile's 7 and 9, the count is 7 or 8 particles.
            for (int i = 0; i < count; i++)
            {
                double angle = rand.NextDouble() * Math.PI * 2;
                int speed = rand.Next(MinSpeed, MaxSpeed);

                ParticlePos.Add(center);
                // Velocity is fixed for a particle's life; nothing slows it.
                ParticleVel.Add(new Vector2((float)Math.Cos(angle) * speed, (float)Math.Sin(angle) * speed));
                ParticleSize.Add(rand.Next(MinSize, MaxSize));
                ParticleAlpha.Add(255);
            }
            // A second call adds particles alongside any still alive.
            Active = true;
        }

        public void Update(Rectangle EffectRect)
        {
            this.EffectRect = EffectRect;

            for (int i = 0; i < ParticlePos.Count; i++)
            {
                ParticlePos[i] += ParticleVel[i];
                ParticleAlpha[i] += FadeStep;

                // The four lists are parallel and always removed at the same index.
                if (ParticleAlpha[i] <= 0)
                {
                    ParticlePos.RemoveAt(i);
                    ParticleVel.RemoveAt(i);
                    ParticleSize.RemoveAt(i);
                    ParticleAlpha.RemoveAt(i);
                    i--;
                }
            }
            // An update with no particles sets Active to false. That is why Missile calls
            // InstantiateEffect after its Update, not before.
            Active = ParticlePos.Count > 0;
        }

        /// <summary>
        /// The caller must have begun the SpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Color color)
        {
            for (int i = 0; i < ParticlePos.Count; i++)
            {
                // A square of the particle's size centred on its position, with the colour scaled
                // by alpha / 255.
                spriteBatch.Draw(ParticleTexture,
                    new Rectangle((int)ParticlePos[i].X - ParticleSize[i] / 2, (int)ParticlePos[i].Y - ParticleSize[i] / 2, ParticleSize[i], ParticleSize[i]),
                    color * (ParticleAlpha[i] / 255f));
            }
        }
    }
}
