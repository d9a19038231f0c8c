/*
 * Keeps one player sprite whose integer per-axis velocity builds up while a direction is held and
 * bleeds off slowly when released, plus a destruction effect and a respawn routine. Each update
 * first turns long coasting counts into a pending slowdown step, then either moves the player
 * through HandleMovement or, once destroyed, starts the effect a single time. While destroyed,
 * pressing R or gamepad Y tries random spots until one clears every asteroid and puts the player
 * back there. Draw opens its own camera-transformed batch and shows either the sprite or the
 * effect.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class Player
    {
        Texture2D PlayerTexture;
        public Rectangle PlayerRect;
        Rectangle player_SpawnRect;
        ParticleEffect DestroyedEffect;

        bool Intersection = false;
        int PlayerWidth = 30;
        int PlayerHeight = 30;

        /// <summary>
        /// Largest speed per axis in rectangle units per update; acceleration stops once the
        /// absolute velocity reaches it, so velocity stays within -5..5.
        /// </summary>
        public int TerminalVelocity = 5;
        public int Current_X_Velocity = 0;
        public int Current_Y_Velocity = 0;
        /// <summary>
        /// Counts updates a direction has been held since the last velocity step; both directions
        /// of an axis share one counter.
        /// </summary>
        public int CurrentXAccelerationSecond = 0;
        public int CurrentYAccelerationSecond = 0;
        /// <summary>
        /// A held direction changes velocity by one only after its counter exceeds this, so every 8
        /// held updates; 0 to full speed 5 takes 40.
        /// </summary>
        public int AccelerationSecond = 7;
        /// <summary>
        /// Pending slowdown for the axis, 0 or negative: Update lowers it by one after a long
        /// enough coast, and HandleMovement applies it once toward zero and resets it to 0.
        /// </summary>
        public int DecelerationY = 0;
        public int DecelerationX = 0;
        /// <summary>
        /// Stick dead zone: a stick axis counts as input only beyond plus or minus 0.05.
        /// </summary>
        float ThumbstickControlThreshold = .05f;

        public bool Active = false;
        /// <summary>
        /// Coasting updates per axis; Update resets them once they exceed DecelerationSecond, 45.
        /// </summary>
        public int CurrentSecondX = 0;
        public int CurrentSecondY = 0;
        public int DecelerationSecond = 45;

        // Is object destroyed (I.E., game is over)
        public bool Destroyed = false;
        /// <summary>
        /// True while the destruction effect has not yet been started for the current destruction;
        /// respawn sets it back to true.
        /// </summary>
        public bool DestroyedTick = true;

        public int FadeColor = 0;
        public bool RespawnedOnce = true;

        // Player Counstuctor
        public Player()
        {

        }

        public void Load(ContentManager content, GraphicsDevice graphics)
        {
            // The 30x30 rectangle starts centered on the origin, at (-15, -15).
            PlayerRect = new Rectangle(
                -(PlayerWidth / 2),
                -(PlayerHeight / 2),
                PlayerWidth,
                PlayerHeight);
            PlayerTexture = content.Load<Texture2D>("Sprites/_pluto");

            DestroyedEffect = new ParticleEffect();
            DestroyedEffect.Load(
                content, 5, 5, 7, 9, 8, 2, -3,
                "Sprites/Asteroid");
        }

        public void Update(GameTime gameTime,
            List<Asteroids> asteroids, int FadeColor,
            PlayerIndex playerIndex,
            int MinX,
            int MaxX,
            int MinY,
            int MaxY)
        {
            this.FadeColor = FadeColor;
            Random rand = new Random();

            // The counter only advances in HandleMovement, so this queues one step of slowdown
            // once per 46 coasting updates.
            if (CurrentSecondY > DecelerationSecond && Current_Y_Velocity != 0)
            {
                CurrentSecondY = 0;
                DecelerationY--;
            }
            if (CurrentSecondX > DecelerationSecond && Current_X_Velocity != 0)
            {
                CurrentSecondX = 0;
                DecelerationX--;
            }

            if (!Destroyed)
            {
                HandleMovement(playerIndex);
            }
            else
            {
                // Starts the effect once per destruction rather than on every update.
                if (DestroyedTick)
                {
                    DestroyedEffect.InstantiateEffect();
                    DestroyedTick = false;
                }
            }

            if ((Keyboard.GetState().IsKeyDown(Keys.R) || 
                GamePad.GetState(playerIndex).IsButtonDown(Buttons.Y)) 
                && Destroyed)
            {
                // The candidate stays at least 1500 inside each bound; Random.Next throws when its
                // lower limit exceeds the upper, so each axis range must span at least 3000. The
                // candidate is twice the player's size to leave a margin around it.
                player_SpawnRect.X = rand.Next(MinX + 1500, MaxX - 1500);
                player_SpawnRect.Y = rand.Next(MinY + 1500, MaxY - 1500);
                player_SpawnRect.Width = (PlayerRect.Width * 2);
                player_SpawnRect.Height = (PlayerRect.Height * 2);

                // With no asteroids the loop body never runs, so the player is not placed and
                // stays destroyed.
                for (int i = 0; i < asteroids.Count; i++)
                {
                    if (player_SpawnRect.Intersects(asteroids[i].AsteroidRect))
                    {
                        player_SpawnRect.X = rand.Next(MinX + 1500, MaxX - 1500);
                        player_SpawnRect.Y = rand.Next(MinY + 1500, MaxY - 1500);
                        player_SpawnRect.Width = (PlayerRect.Width * 2);
                        player_SpawnRect.Height = (PlayerRect.Height * 2);
                        // Setting i to -1 lets the loop increment restart the check at asteroid 0
                        // against the new candidate; the search keeps going until a candidate
                        // clears them all.
                        i = -1;
                        continue;
                    }

                    // The player is placed only after the last asteroid has been checked without a
                    // hit. Any hit sends the loop back to the first asteroid, so reaching this
                    // point means the spot clears every asteroid.
                    if (i >= (asteroids.Count - 1))
                    {
                        // Centers the player in the doubled candidate: candidate X 1000, width 60
                        // and player width 30 give X 1015, leaving 15 clear on each side.
                        PlayerRect.X = 
                            player_SpawnRect.X + (player_SpawnRect.Width / 2) - (PlayerRect.Width / 2);
                        PlayerRect.Y =
                            player_SpawnRect.Y + (player_SpawnRect.Height / 2) - (PlayerRect.Height / 2);
                        Current_X_Velocity = 0;
                        Current_Y_Velocity = 0;
                        Destroyed = false;
                        DestroyedTick = true;
                    }

                }
                RespawnedOnce = true;
            }
            // The effect receives the current rectangle on every update, whether or not the player
            // is destroyed.
            DestroyedEffect.Update(PlayerRect);
        }

        /// <summary>
        /// Runs its own Begin and End, so it must be called outside any other active batch on this
        /// SpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch, Camera camera)
        {
            // Perspective changes by Camera
            spriteBatch.Begin(
                SpriteSortMode.Deferred,
                BlendState.AlphaBlend,
                null, null, null, null,
                camera.transform);

            if (!Destroyed)
            {
                spriteBatch.Draw(PlayerTexture, PlayerRect,
                    new Color(FadeColor, FadeColor, FadeColor));
            }
            else
            {
                // The effect's tint also uses FadeColor as alpha, while the sprite above is drawn
                // fully opaque.
                DestroyedEffect.Draw(spriteBatch, new Color(FadeColor, FadeColor, FadeColor, FadeColor));
            }

            spriteBatch.End();
        }

        /// <summary>
        /// Reads the keyboard and the given gamepad's left stick; X is settled and applied to the
        /// position before Y is handled.
        /// </summary>
        void HandleMovement(PlayerIndex playerIndex)
        {
            if (Keyboard.GetState().IsKeyDown(Keys.A) ||
                Keyboard.GetState().IsKeyDown(Keys.Left) ||
                GamePad.GetState(playerIndex).ThumbSticks.Left.X < -ThumbstickControlThreshold)
            {
                // Velocity and the hold counter change only while below terminal speed.
                if (Math.Abs(Current_X_Velocity) < TerminalVelocity)
                {
                    CurrentXAccelerationSecond++;
                    if (CurrentXAccelerationSecond > AccelerationSecond)
                    {
                        Current_X_Velocity--;
                        CurrentXAccelerationSecond = 0;
                    }
                }
            }
            else
            {
                // Reached when moving left with no left input, including while pressing right:
                // counts the coast and applies any pending step.
                if (Current_X_Velocity < 0)
                {
                    CurrentSecondX++;

                    // Subtracting the non-positive DecelerationX moves velocity toward zero but
                    // never past it: -3 with a step of -1 becomes -2, and -1 becomes 0 through the
                    // else branch.
                    if ((Current_X_Velocity - DecelerationX) < 0)
                        Current_X_Velocity -= DecelerationX;
                    else
                        Current_X_Velocity = 0;

                    // Resetting consumes the step, so each step queued in Update is applied once.
                    DecelerationX = 0;
                }
            }
            
            if (Keyboard.GetState().IsKeyDown(Keys.D) ||
                Keyboard.GetState().IsKeyDown(Keys.Right) ||
                GamePad.GetState(playerIndex).ThumbSticks.Left.X > ThumbstickControlThreshold)
            {
                if (Math.Abs(Current_X_Velocity) < TerminalVelocity)
                {
                    CurrentXAccelerationSecond++;
                    if (CurrentXAccelerationSecond > AccelerationSecond)
                    {
                        Current_X_Velocity++;
                        CurrentXAccelerationSecond = 0;
                    }
                }
            }
            else
            {
                // Mirror of the leftward case: adding the non-positive step shrinks positive
                // velocity and stops at 0.
                if (Current_X_Velocity > 0)
                {
                    CurrentSecondX++;

                    if ((Current_X_Velocity + DecelerationX) > 0)
                        Current_X_Velocity += DecelerationX;
                    else
                        Current_X_Velocity = 0;

                    DecelerationX = 0;
                }
            }
            
            PlayerRect.X += Current_X_Velocity;

            // Screen Y grows downward, so up input (keys, or stick Y above the dead zone) makes Y
            // velocity more negative.
            if (Keyboard.GetState().IsKeyDown(Keys.W) ||
                Keyboard.GetState().IsKeyDown(Keys.Up) ||
                GamePad.GetState(playerIndex).ThumbSticks.Left.Y > ThumbstickControlThreshold)
            {
                if (Math.Abs(Current_Y_Velocity) < TerminalVelocity)
                {
                    CurrentYAccelerationSecond++;
                    if (CurrentYAccelerationSecond > AccelerationSecond)
                    {
                        Current_Y_Velocity--;
                        CurrentYAccelerationSecond = 0;
                    }
                }
            }
            else
            {
                if (Current_Y_Velocity < 0)
                {
                    CurrentSecondY++;

                    if ((Current_Y_Velocity - DecelerationY) < 0)
                        Current_Y_Velocity -= DecelerationY;
                    else
                        Current_Y_Velocity = 0;

                    DecelerationY = 0;
                }
            }
            
            if (Keyboard.GetState().IsKeyDown(Keys.S) ||
                Keyboard.GetState().IsKeyDown(Keys.Down) ||
                GamePad.GetState(playerIndex).ThumbSticks.Left.Y < -ThumbstickControlThreshold)
            {
                if (Math.Abs(Current_Y_Velocity) < TerminalVelocity)
                {
                    CurrentYAccelerationSecond++;
                    if (CurrentYAccelerationSecond > AccelerationSecond)
                    {
                        Current_Y_Velocity++;
                        CurrentYAccelerationSecond = 0;
                    }
                }
            }
            else
            {
                if (Current_Y_Velocity > 0)
                {
                    CurrentSecondY++;

                    if ((Current_Y_Velocity + DecelerationY) > 0)
                        Current_Y_Velocity += DecelerationY;
                    else
                        Current_Y_Velocity = 0;

                    DecelerationY = 0;
                }
            }
            
            PlayerRect.Y += Current_Y_Velocity;
        }

        /// <summary>
        /// Gamepad-only movement for player one: any non-zero stick value changes velocity by one
        /// per call, with no hold counter or dead zone. DecelerationX and DecelerationY are applied
        /// as they stand, with no zero clamp or reset, so at their starting value 0 a released
        /// stick leaves velocity unchanged.
        /// </summary>
        public void HandleControllerMovement()
        {
            if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X < 0)
            {
                if (Math.Abs(Current_X_Velocity) < TerminalVelocity)
                {
                    Current_X_Velocity--;
                }
            }
            else
            {
                if (Current_X_Velocity < 0)
                    Current_X_Velocity -= DecelerationX;
            }

            if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.X > 0)
            {
                if (Math.Abs(Current_X_Velocity) < TerminalVelocity)
                {
                    Current_X_Velocity++;
                }
            }
            else
            {
                if (Current_X_Velocity > 0)
                    Current_X_Velocity += DecelerationX;
            }

            PlayerRect.X += Current_X_Velocity;

            if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0)
            {
                if (Math.Abs(Current_Y_Velocity) < TerminalVelocity)
                {
                    Current_Y_Velocity--;
                }
            }
            else
            {
                if (Current_Y_Velocity < 0)
                    Current_Y_Velocity -= DecelerationY;
            }

            if (GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0)
            {
                if (Math.Abs(Current_Y_Velocity) < TerminalVelocity)
                {
                    Current_Y_Velocity++;
                }
            }
            else
            {
                if (Current_Y_Velocity > 0)
                    Current_Y_Velocity += DecelerationY;
            }

            PlayerRect.Y += Current_Y_Velocity;
        }
    }
}
