/*
 * Spawns missiles on a circle around the planet, steers each one at the planet's centre every
 * update, and turns it into a particle burst when it touches the planet or an asteroid. It also
 * runs three warning lines before the first missile. Update takes the player's position and width,
 * the asteroid list and a shared brightness, and reports hits through hitPlayer and HitAsteroid
 * for the caller to act on. load must run first, because each new missile loads its burst through
 * the stored ContentManager. Draw puts missiles in world space through the camera and the warning
 * text in screen space.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    /// <summary>
    /// Homing missiles. pos, rotation and explosionEffect are parallel lists, one entry per
    /// missile, and are always removed at the same index. A missile whose effect is Active is
    /// exploding: it neither moves, hits nor is drawn, and it is removed once the effect ends.
    /// </summary>
    class Missile
    {
        Texture2D MissileTexture;
        SpriteFont font;
        ContentManager content;

        public List<Vector2> pos = new List<Vector2>();
        public List<float> rotation = new List<float>();
        public List<ParticleEffect> explosionEffect = new List<ParticleEffect>();

        /// <summary>
        /// Index into the caller's asteroid list, or -1 for none. Only the first asteroid hit while
        /// it is -1 is recorded. Later hits in that window still explode their missiles but are not
        /// reported here.
        /// </summary>
        public int HitAsteroid = -1;
        /// <summary>
        /// Raised only while the planet is not destroyed; nothing in this class lowers it.
        /// </summary>
        public bool hitPlayer = false;
        public int SpawnDistFromPlayer = 1250;
        public int Speed = 5;
        /// <summary>
        /// Milliseconds. The first missile comes 10500 ms in, which is where the third warning
        /// window ends. Later gaps come from Random.Next(4000, 8000), so from 4000 to 7999.
        /// </summary>
        public int MinSpawnTime = 4000, MaxSpawnTime = 8000, CurSpawnTime = 10500;
        public bool StartSpawning = false;

        /// <summary>
        /// Milliseconds of warning time. The count stops once the first missile has spawned.
        /// </summary>
        public int TextTime = 0;
        /// <summary>
        /// Alphas from 0 to 255, moved 5 at a time by FadeText.
        /// </summary>
        public int Text1Fade = 0, Text2Fade = 0, Text3Fade = 0;

        /// <summary>
        /// Brightness from 0 to 255 passed in by the caller, kept for Draw.
        /// </summary>
        int FadeColor = 0;

        public Missile()
        {

        }

        public void load(ContentManager content)
        {
            // Stored so Update can load a fresh burst for every missile it spawns.
            this.content = content;
            MissileTexture = content.Load<Texture2D>("Sprites/Missile");
            font = content.Load<SpriteFont>("Fonts/standardFont");
        }

        public void Update(GameTime gameTime, Vector2 PlayerPos, int PlayerWidth, bool PlayerDestroyed, List<Asteroids> asteroids, int FadeColor)
        {
            this.FadeColor = FadeColor;
            Random rand = new Random();

            // The warning lines take turns before the first missile, each fading by 5 per update.
            if (!StartSpawning)
            {
                TextTime += gameTime.ElapsedGameTime.Milliseconds;
            }
            // The windows are [0, 3500), [3500, 7000) and [7000, 10500) ms. Once TextTime reaches
            // 10500, all three lines fade out and stay out.
            Text1Fade = FadeText(Text1Fade, TextTime < 3500);
            Text2Fade = FadeText(Text2Fade, TextTime >= 3500 && TextTime < 7000);
            Text3Fade = FadeText(Text3Fade, TextTime >= 7000 && TextTime < 10500);

            //Spawning
            if (!PlayerDestroyed)
            {
                // The countdown pauses while the planet is destroyed. A missile that falls due
                // then spawns on the first update after the planet is back.
                CurSpawnTime -= gameTime.ElapsedGameTime.Milliseconds;
                if (CurSpawnTime <= 0)
                {
                    // Picks a random point on a circle of radius SpawnDistFromPlayer. For example,
                    // an angle of 0 puts the missile 1250 units to the right with a rotation of
                    // pi, so it faces left toward the player.
                    double angle = rand.NextDouble() * Math.PI * 2;
                    pos.Add(new Vector2(PlayerPos.X + (float)Math.Cos(angle) * SpawnDistFromPlayer, PlayerPos.Y + (float)Math.Sin(angle) * SpawnDistFromPlayer));
                    rotation.Add((float)angle + MathHelper.Pi);

                    // Each missile owns its burst. The burst stays inactive until a hit, and that
                    // inactivity is what keeps the missile in flight.
                    ParticleEffect effect = new ParticleEffect();
                    effect.Load(content, 5, 5, 7, 9, 8, 2, -3, "Sprites/Asteroid");
                    explosionEffect.Add(effect);

                    StartSpawning = true;
                    CurSpawnTime = rand.Next(MinSpawnTime, MaxSpawnTime);
                }
            }

            // Removing inside the loop and stepping i back keeps the missile that slides into slot
            // i from being skipped.
            for (int i = 0; i < pos.Count; i++)
            {
                //Exploding
                if (explosionEffect[i].Active)
                {
                    // Moves the burst's particles. Active goes false once every particle has
                    // faded, and the three lists then drop this index together.
                    explosionEffect[i].Update(new Rectangle((int)pos[i].X, (int)pos[i].Y, 0, 0));
                    if (!explosionEffect[i].Active)
                    {
                        pos.RemoveAt(i);
                        rotation.RemoveAt(i);
                        explosionEffect.RemoveAt(i);
                        i--;
                    }
                    continue;
                }

                //Flight: turn to the planet's centre and move Speed units that way
                rotation[i] = (float)Math.Atan2(PlayerPos.Y - pos[i].Y, PlayerPos.X - pos[i].X);
                // Moves Speed units per update straight along the new heading. From 1250 away at
                // speed 5, the missile needs up to 250 updates, fewer because a hit counts within
                // half the player's width.
                pos[i] += new Vector2((float)Math.Cos(rotation[i]), (float)Math.Sin(rotation[i])) * Speed;

                //Hits
                bool hit = false;
                // PlayerWidth / 2 is integer division, so a width of 201 gives a radius of 100. A
                // missile still explodes on a destroyed planet, but hitPlayer is not raised then.
                if (Vector2.Distance(pos[i], PlayerPos) < PlayerWidth / 2)
                {
                    hit = true;
                    if (!PlayerDestroyed)
                    {
                        hitPlayer = true;
                    }
                }
                // The !hit test ends the scan at the first asteroid containing the missile's
                // point. It skips the scan entirely when the planet was already hit.
                for (int j = 0; j < asteroids.Count && !hit; j++)
                {
                    if (asteroids[j].AsteroidRect.Contains(pos[i]))
                    {
                        hit = true;
                        // Main splits one asteroid an update and sets this back to -1.
                        if (HitAsteroid == -1)
                        {
                            HitAsteroid = j;
                        }
                    }
                }
                if (hit)
                {
                    // InstantiateEffect places particles at the centre of the last rectangle given
                    // to Update, so the hit point must be stored first. On the still-empty burst
                    // this Update only stores the point; InstantiateEffect then sets Active.
                    explosionEffect[i].Update(new Rectangle((int)pos[i].X, (int)pos[i].Y, 0, 0));
                    explosionEffect[i].InstantiateEffect();
                }
            }
        }

        /// <summary>
        /// Moves fade 5 toward 255 while shown and 5 toward 0 otherwise. Starting from 0, a line
        /// needs 51 calls to reach full alpha.
        /// </summary>
        static int FadeText(int fade, bool show)
        {
            if (show && fade < 255) return fade + 5;
            if (!show && fade > 0) return fade - 5;
            return fade;
        }

        public void Draw(SpriteBatch spriteBatch, Camera camera)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.transform);
            for (int i = 0; i < pos.Count; i++)
            {
                if (explosionEffect[i].Active)
                {
                    // The burst is drawn inside this batch because ParticleEffect.Draw expects a
                    // begun SpriteBatch. FadeColor is also used as the alpha here.
                    explosionEffect[i].Draw(spriteBatch, new Color(FadeColor, FadeColor, FadeColor, FadeColor));
                }
                else
                {
                    // 20 by 10, centred on its position and turned to its heading.
                    spriteBatch.Draw(MissileTexture, new Rectangle((int)pos[i].X, (int)pos[i].Y, 20, 10), null, new Color(FadeColor, FadeColor, FadeColor),
                        rotation[i], new Vector2(MissileTexture.Width / 2f, MissileTexture.Height / 2f), SpriteEffects.None, 0);
                }
            }
            spriteBatch.End();

            // The warning lines sit in screen coordinates, like Main's hints.
            spriteBatch.Begin();
            // All three lines share one position. During a window change, one line fades out while
            // the next fades in on top of it.
            if (Text1Fade > 0)
                spriteBatch.DrawString(font, "Missiles Are Coming", new Vector2(55, 105), new Color(Text1Fade, Text1Fade, Text1Fade, Text1Fade));
            if (Text2Fade > 0)
                spriteBatch.DrawString(font, "They Follow You", new Vector2(55, 105), new Color(Text2Fade, Text2Fade, Text2Fade, Text2Fade));
            if (Text3Fade > 0)
                spriteBatch.DrawString(font, "Lead Them Into Asteroids", new Vector2(55, 105), new Color(Text3Fade, Text3Fade, Text3Fade, Text3Fade));
            spriteBatch.End();
        }
    }
}
