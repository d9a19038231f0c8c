/*
 * Scatters 20000 stars once at load inside the Min and Max bounds. Each update resizes them to the
 * planet's width and records the player's rectangle and brightness. Draw keeps only stars near the
 * player's centre. DrawDist starts at 0, so nothing is drawn until a caller raises it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    /// <summary>
    /// The star field of play. Its bounds are also the player's respawn limits.
    /// </summary>
    class Stars
    {
        /// <summary>
        /// Random.Next excludes its upper bound, so star corners range from -10000 to 9999 on each
        /// axis.
        /// </summary>
        public int MinX = -10000, MaxX = 10000, MinY = -10000, MaxY = 10000;
        public int DrawDist = 0;

        public List<Rectangle> StarRect = new List<Rectangle>();
        /// <summary>
        /// Base sizes from 2 to 5, kept apart from StarRect so each update computes from the base
        /// instead of compounding growth.
        /// </summary>
        public List<int> StarScale = new List<int>();

        Texture2D StarTexture;
        Rectangle playerRect;
        int FadeColor = 0;

        public Stars()
        {

        }

        public void Load(ContentManager content)
        {
            StarTexture = content.Load<Texture2D>("Sprites/Star");

            Random r = new Random();
            for (int i = 0; i < 20000; i++)
            {
                int size = r.Next(2, 6);
                StarRect.Add(new Rectangle(r.Next(MinX, MaxX), r.Next(MinY, MaxY), size, size));
                StarScale.Add(size);
            }
        }

        public void Update(Rectangle playerRect, int FadeColor, int PlayerWidth)
        {
            this.playerRect = playerRect;
            this.FadeColor = FadeColor;

            // Stars grow with the planet, so they stay visible as the camera zooms out.
            for (int i = 0; i < StarRect.Count; i++)
            {
                // For example, a base of 3 with a PlayerWidth of 450 gives 3 + 4 = 7.
                StarRect[i] = new Rectangle(StarRect[i].X, StarRect[i].Y, StarScale[i] + PlayerWidth / 100, StarScale[i] + PlayerWidth / 100);
            }
        }

        public void Draw(SpriteBatch spriteBatch, Camera camera)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.transform);
            Vector2 playerPos = new Vector2(playerRect.X + playerRect.Width / 2, playerRect.Y + playerRect.Height / 2);
            for (int i = 0; i < StarRect.Count; i++)
            {
                // Only stars whose centre is closer than DrawDist to the player centre are drawn.
                if (Vector2.Distance(playerPos, new Vector2(StarRect[i].X + StarRect[i].Width / 2, StarRect[i].Y + StarRect[i].Height / 2)) < DrawDist)
                {
                    spriteBatch.Draw(StarTexture, StarRect[i], new Color(FadeColor, FadeColor, FadeColor));
                }
            }
            spriteBatch.End();
        }
    }
}
