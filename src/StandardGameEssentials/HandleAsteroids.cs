/*
 * Spawns, updates, removes and draws a stream of asteroid and planet sprites around the player.
 * Load must run first to fill the texture list and set the first spawn delay. Each Update counts
 * one frame, and once the count reaches the delay it places one sprite on a random side of the
 * player with a random size and drift, then updates every sprite and removes those beyond
 * DespawnDist. Draw uses the player rectangle saved by the last Update to skip sprites farther
 * than DrawDist.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class HandleAsteroids
    {
        /// <summary>
        /// Base distance from which Update recomputes SpawnDist and DespawnDist every frame, so
        /// changing it takes effect on the next Update.
        /// </summary>
        public int DrawDist = 1080;

        public List<Asteroids> asteroids = new List<Asteroids>();
        List<Texture2D> AsteroidTexture = new List<Texture2D>();
        int MaximumSpawn = 50, MaximumSpawnDist = 300;
        public int MinSpawnTime = 15, MaxSpawnTime = 75;
        /// <summary>
        /// Frames since the last spawn, and the frame count that triggers the next one.
        /// </summary>
        int CurSpawnCount = 0, CurSpawnTime = 0;
        int DespawnDist = 5000;
        int SpawnDist = 1050;
        /// <summary>
        /// Player rectangle from the most recent Update, read by Draw; it is all zeros until Update
        /// has run.
        /// </summary>
        Rectangle playerRect;
        public void Load(ContentManager content)
        {
            //Load Textures
            Texture2D Ast1 = content.Load<Texture2D>("Sprites/Asteroid");

            //Give Asteroids Textures
            AsteroidTexture.Add(Ast1);
            // The first texture fills indices 0 to 2, so a pick from 0 to 3 lands on it three
            // times in four; index 3 is the second asteroid and indices 4 and up are planets.
            AsteroidTexture.Add(Ast1);
            AsteroidTexture.Add(Ast1);
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Asteroid2"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet1"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet2"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet3"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet4"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet5"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet6"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet7"));
            AsteroidTexture.Add(content.Load<Texture2D>("Sprites/Planet8"));


            Random random = new Random();
            // Random.Next excludes its upper bound, so the delay is 15 to 74 frames.
            CurSpawnTime = random.Next(MinSpawnTime, MaxSpawnTime);

        }


        public void Update(GameTime gameTime, Rectangle playerRect, int FadeColor)
        {

            // With the default DrawDist of 1080, SpawnDist is 1350 and DespawnDist is 8802.
            SpawnDist = (int)(DrawDist * 1.25);
            DespawnDist = (int)(DrawDist * 8.15);

            CurSpawnCount++;
            Random random = new Random();

            Vector2 playerPos = new Vector2(playerRect.X + playerRect.Width / 2, playerRect.Y + playerRect.Height / 2);


            //Asteroid Spawning
            if (CurSpawnCount >= CurSpawnTime)
            {             
                //Setup Area Of Spawn
                int xvalue = 0, yvalue = 0;


                // Picks 1 to 4, one value per side of the player.
                switch (random.Next(1, 5))
                {
                    //Left
                    case 1:
                        xvalue = ((int)playerPos.X) - SpawnDist;
                        // The position along the chosen edge lies within 500 of the player's
                        // center.
                        yvalue = (random.Next((int)playerPos.Y - 500, (int)playerPos.Y + 500));
                        break;
                    //Right
                    case 2:
                        xvalue = ((int)playerPos.X) + SpawnDist;
                        yvalue = (random.Next((int)playerPos.Y - 500, (int)playerPos.Y + 500));
                        break;
                    //Up
                    case 3:                       
                        yvalue = ((int)playerPos.Y) - SpawnDist;
                        xvalue = (random.Next((int)playerPos.X - 500, (int)playerPos.X + 500));
 
                        break;
                    //Down
                    case 4:
                        yvalue = ((int)playerPos.Y) + SpawnDist;
                        xvalue = (random.Next((int)playerPos.X - 500, (int)playerPos.X + 500));
                        break;
                }

                // For a player 64 wide, the upper bound is 64 + 16 + 21 = 101, so the size starts
                // at 12 to 100, drops by 0 to 59, and anything at or below 5 becomes 10.
                int extra = random.Next(12, playerRect.Width + ( playerRect.Width / 4 + playerRect.Width / 3 ));
                extra -= random.Next(0, 60);
                if(extra <= 5)
                {
                    extra = 10;
                }

                // Spawning
                Asteroids asteroid = new Asteroids();

                int textureIndex = 0;

                // Size chooses the texture: up to 250 uses index 1, 251 to 550 uses indices 0 to
                // 3, and larger sizes use a planet. With a 64-wide player every size stays under
                // 250, so planets need a wider player rectangle.
                if(extra <= 250)
                {
                    textureIndex = 1;
                }else if(extra <= 550 && extra > 250)
                {
                    textureIndex = random.Next(0, 4);
                }
                else
                {
                    textureIndex = random.Next(4, AsteroidTexture.Count);
                }

                // The sprite is a square of side extra whose top-left corner is the spawn point,
                // and it gets two random integers from -3 to 3.
                asteroid.Load(AsteroidTexture[textureIndex], new Rectangle(xvalue, yvalue, (extra), extra), random.Next(-3, 4), random.Next(-3, 4));
                asteroids.Add(asteroid);

                // Restarts the count and draws a new delay so spawns stay irregular.
                CurSpawnCount = 0;
                CurSpawnTime = random.Next(MinSpawnTime, MaxSpawnTime);
            }


            //Updating Asteroids

            if(asteroids.Count > 0)
            {
                for (int j = 0; j < asteroids.Count; j++)
                {
                    asteroids[j].Update(FadeColor);


                    //Destroy Asteroids
                    if ((int)Vector2.Distance(new Vector2(asteroids[j].AsteroidRect.X + asteroids[j].AsteroidRect.Width / 2, asteroids[j].AsteroidRect.Y + asteroids[j].AsteroidRect.Height / 2), new Vector2(playerRect.X + playerRect.Width / 2, playerRect.Y + playerRect.Height / 2)) >= DespawnDist)
                    {
                        asteroids.RemoveAt(j);
                        // Stepping back keeps the element that shifted into slot j from being
                        // skipped after the removal.
                        j--;
                    }


                }
            }           
            // Saved after culling so the next Draw measures distances from this frame's player
            // position.
            this.playerRect = playerRect;

        }

        public void Draw(SpriteBatch spriteBatch, Camera camera)
        {
            // The camera transform maps the sprites' world rectangles to the screen.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, null, null, null, null, camera.transform);
            //Drawing Asteroids
             for(int j = 0; j < asteroids.Count; j++)
             {
                 // Center-to-center distance, so a large sprite is drawn only once its center
                 // comes within DrawDist.
                 if (Vector2.Distance(new Vector2(playerRect.X + playerRect.Width / 2, playerRect.Y + playerRect.Height / 2), new Vector2(asteroids[j].AsteroidRect.X + asteroids[j].AsteroidRect.Width / 2, asteroids[j].AsteroidRect.Y + asteroids[j].AsteroidRect.Height / 2)) < DrawDist)
                 {
                     asteroids[j].Draw(spriteBatch);
                 }
             }
            spriteBatch.End();
        }


    }
}
