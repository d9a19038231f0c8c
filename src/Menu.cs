/*
 * Runs a title menu. Load builds fixed layout rectangles and a random starfield. Update fades the
 * screen in, moves a highlight between play, an optional unlock entry and quit, spawns drifting
 * asteroids, and fades out once play is chosen. Draw renders all of it tinted by the current fade
 * level. The two methods share state only through fields: FadeColor sets brightness, CurSelected
 * and SelectedIndicatorRect track the highlight, and the public playing, Quit and playerIndex
 * fields report the outcome. Load must run before Update or Draw, because both read the viewport
 * and textures it stores.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace Don_t_Die_Pluto
{
    /// <summary>
    /// No method returns a value, so callers learn the player's choice only by reading the public
    /// fields after each Update.
    /// </summary>
    class Menu
    {
        SpriteFont font;
        Texture2D SelectedIndicator;
        /// <summary>
        /// The marker sits 10 pixels below its entry's text, at Y offsets 260, 290 and 320 for
        /// entries 0, 1 and 2, to the left of the text at X offset 95.
        /// </summary>
        Rectangle SelectedIndicatorRect;
        Texture2D star;
        Texture2D asteroid;
        GraphicsDevice graphics;
        Texture2D Button_X;
        /// <summary>
        /// Covers the menu entries; stars are kept out of it so they never sit behind the text.
        /// </summary>
        Rectangle ButtonArea;
        /// <summary>
        /// Covers the credits block drawn in the bottom-right corner, which stars also avoid.
        /// </summary>
        Rectangle DevInfoArea;

        /// <summary>
        /// Index of the highlighted entry: 0 is play; 1 is unlock in trial mode and quit otherwise;
        /// 2 is quit and can only be reached in trial mode.
        /// </summary>
        int CurSelected = 0;
        /// <summary>
        /// Becomes true only when a fade-out finishes, after which Update skips all menu logic.
        /// </summary>
        public bool playing = false;
        public bool Quit = false;
        /// <summary>
        /// Gray tint from 0 to 255 applied to everything the menu draws; it starts at 0, so the
        /// menu opens dark.
        /// </summary>
        int FadeColor = 0;
        /// <summary>
        /// Starts true with fadeIn set, so the first updates brighten the screen and ignore menu
        /// input until the fade-in completes.
        /// </summary>
        public bool fade = true;
        public bool fadeIn = true;
        public bool fadeOut = false;
        /// <summary>
        /// Fixed after Load: the 20 star positions never change.
        /// </summary>
        List<Rectangle> StarRect = new List<Rectangle>();
        /// <summary>
        /// AsteroidRect, XVel and YVel are parallel lists, with one asteroid per index across all
        /// three.
        /// </summary>
        List<Rectangle> AsteroidRect = new List<Rectangle>();
        List<int> XVel = new List<int>();
        List<int> YVel = new List<int>();
        /// <summary>
        /// Milliseconds accumulated since the last asteroid spawn.
        /// </summary>
        int AsteroidGenTimer = 0;
        /// <summary>
        /// Records which controller confirmed play; the keyboard counts as player one.
        /// </summary>
        public PlayerIndex playerIndex = PlayerIndex.One;
        /// <summary>
        /// Movement latch: cleared after one step, and set again only when every up and down input
        /// is released, so holding a direction moves the highlight once.
        /// </summary>
        bool Buttons_Released = true;
        /// <summary>
        /// Brightness of the trial message; Update lowers it by one per call until it reaches zero.
        /// </summary>
        public int TrialFade = 0;

        public Menu()
        {

        }

        public void Load(ContentManager content, GraphicsDevice graphics)
        {
            font = content.Load<SpriteFont>("Fonts/standardFont");
            SelectedIndicator = content.Load<Texture2D>("Sprites/Star");
            star = content.Load<Texture2D>("Sprites/Star");
            asteroid = content.Load<Texture2D>("Sprites/Asteroid");
            Button_X = content.Load<Texture2D>("Buttons/facebutton_x");
            // The marker starts beside entry 0, matching CurSelected's initial value.
            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
            this.graphics = graphics;

            ButtonArea = new Rectangle(graphics.Viewport.X + 15, graphics.Viewport.Y + 225, 250, 100);
            DevInfoArea = new Rectangle(graphics.Viewport.Width - 375, graphics.Viewport.Height - 275, 350, 350);
            Random rand = new Random();
            int starCount = 0;
            // Places exactly 20 stars; each one is resampled until it overlaps neither text area.
            while (starCount < 20)
            {
                int x, y, size;
                do
                {
                    x = rand.Next(graphics.Viewport.X, graphics.Viewport.Width);
                    y = rand.Next(graphics.Viewport.Y, graphics.Viewport.Height);
                    // Upper bounds are exclusive, so sizes run from 3 to 6 pixels, and positions
                    // run from the viewport origin to one pixel short of its width and height.
                    size = rand.Next(3, 7);
                }
                while (new Rectangle(x, y, size, size).Intersects(DevInfoArea)
                    || new Rectangle(x, y, size, size).Intersects(ButtonArea));
                StarRect.Add(new Rectangle(x, y, size, size));
                starCount++;
            }
        }

        public void Update(GameTime gameTime)
        {
            if (playing == false)
            {
                Random rand = new Random();

                if (fade == false)
                {

                    // Up, W, DPad up or a left stick pushed above 0.2 on any of the four pads
                    // moves the highlight up one entry; on entry 0 nothing happens, so the list
                    // does not wrap.
                    if ((Keyboard.GetState().IsKeyDown(Keys.Up) || Keyboard.GetState().IsKeyDown(Keys.W) || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > 0.2f || GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.DPadUp) || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > 0.2f || GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.DPadUp) || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > 0.2f || GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.DPadUp) || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > 0.2f || GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.DPadUp)) && Buttons_Released == true)
                    {
                        if (CurSelected == 1)
                        {
                            CurSelected = 0;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
                            Buttons_Released = false;
                        }
                        else if (CurSelected == 2)
                        {
                            CurSelected = 1;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 290, 10, 12);
                            Buttons_Released = false;
                        }
                    }
                    // Down moves from 0 to 1 in every mode, but from 1 to 2 only in trial mode, so
                    // with a full licence the highlight stops on quit at index 1.
                    if ((Keyboard.GetState().IsKeyDown(Keys.Down) || Keyboard.GetState().IsKeyDown(Keys.S) || GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < -0.2f || GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.DPadDown) || GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < -0.2f || GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.DPadDown) || GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < -0.2f || GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.DPadDown) || GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < -0.2f || GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.DPadDown)) && Buttons_Released == true)
                    {
                        if (CurSelected == 0)
                        {
                            CurSelected = 1;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 290, 10, 12);
                            Buttons_Released = false;
                        }
                        else if (CurSelected == 1 && Guide.IsTrialMode)
                        {
                            CurSelected = 2;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 320, 10, 12);
                            Buttons_Released = false;
                        }
                    }
                    // Every key must be up and every stick's Y must lie strictly between -0.2 and
                    // 0.2 on all four pads before the latch reopens.
                    if (Keyboard.GetState().IsKeyUp(Keys.Down) && Keyboard.GetState().IsKeyUp(Keys.S) && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y > -0.2f && GamePad.GetState(PlayerIndex.One).IsButtonUp(Buttons.DPadDown) && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y > -0.2f && GamePad.GetState(PlayerIndex.Two).IsButtonUp(Buttons.DPadDown) && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y > -0.2f && GamePad.GetState(PlayerIndex.Three).IsButtonUp(Buttons.DPadDown) && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y > -0.2f && GamePad.GetState(PlayerIndex.Four).IsButtonUp(Buttons.DPadDown) && Keyboard.GetState().IsKeyUp(Keys.Up) && Keyboard.GetState().IsKeyUp(Keys.W) && GamePad.GetState(PlayerIndex.One).ThumbSticks.Left.Y < 0.2f && GamePad.GetState(PlayerIndex.One).IsButtonUp(Buttons.DPadUp) && GamePad.GetState(PlayerIndex.Two).ThumbSticks.Left.Y < 0.2f && GamePad.GetState(PlayerIndex.Two).IsButtonUp(Buttons.DPadUp) && GamePad.GetState(PlayerIndex.Three).ThumbSticks.Left.Y < 0.2f && GamePad.GetState(PlayerIndex.Three).IsButtonUp(Buttons.DPadUp) && GamePad.GetState(PlayerIndex.Four).ThumbSticks.Left.Y < 0.2f && GamePad.GetState(PlayerIndex.Four).IsButtonUp(Buttons.DPadUp) && Buttons_Released == false)
                    {
                        Buttons_Released = true;
                    }
                    // Unlike movement, selection reads the current state with no latch. Choosing
                    // play sets fade, which stops input handling from the next update on.
                    if (Keyboard.GetState().IsKeyDown(Keys.Space) || GamePad.GetState(PlayerIndex.One).IsButtonDown(Buttons.A))
                    {
                        if (CurSelected == 0)
                        {
                            fade = true;
                            fadeOut = true;
                            playerIndex = PlayerIndex.One;
                        }
                        if (CurSelected == 1)
                        {
                            // The marketplace opens only for a signed-in, non-guest profile on
                            // Live. With nobody signed in on that index, a one-pane online sign-in
                            // opens instead. A guest or offline profile gets no response.
                            if (Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                                {
                                    if (Gamer.SignedInGamers[PlayerIndex.One].IsGuest == false && Gamer.SignedInGamers[PlayerIndex.One].IsSignedInToLive == true)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.One);
                                    }
                                }
                                else
                                    Guide.ShowSignIn(1, true);
                            }
                            else
                                Quit = true;
                        }
                        // In trial mode index 2 is quit. With a full licence this test never
                        // passes, because quit is index 1 and is handled above.
                        if (CurSelected == 2 && Guide.IsTrialMode)
                        {
                            Quit = true;
                        }
                    }
                    // Pads two to four repeat player one's logic, but each records its own index
                    // in playerIndex when play is chosen.
                    if (GamePad.GetState(PlayerIndex.Two).IsButtonDown(Buttons.A))
                    {
                        if (CurSelected == 0)
                        {
                            fade = true;
                            fadeOut = true;
                            playerIndex = PlayerIndex.Two;
                        }
                        if (CurSelected == 1)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[PlayerIndex.Two] != null)
                                {
                                    if (Gamer.SignedInGamers[PlayerIndex.Two].IsGuest == false && Gamer.SignedInGamers[PlayerIndex.Two].IsSignedInToLive == true)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Two);
                                    }
                                }
                                else
                                    Guide.ShowSignIn(1, true);
                            }
                            else
                                Quit = true;
                        }
                        if (CurSelected == 2 && Guide.IsTrialMode)
                        {
                            Quit = true;
                        }
                    }
                    if (GamePad.GetState(PlayerIndex.Three).IsButtonDown(Buttons.A))
                    {
                        if (CurSelected == 0)
                        {
                            fade = true;
                            fadeOut = true;
                            playerIndex = PlayerIndex.Three;
                        }
                        if (CurSelected == 1)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[PlayerIndex.Three] != null)
                                {
                                    if (Gamer.SignedInGamers[PlayerIndex.Three].IsGuest == false && Gamer.SignedInGamers[PlayerIndex.Three].IsSignedInToLive == true)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Three);
                                    }
                                }
                                else
                                    Guide.ShowSignIn(1, true);
                            }
                            else
                                Quit = true;
                        }
                        if (CurSelected == 2 && Guide.IsTrialMode)
                        {
                            Quit = true;
                        }
                    }
                    if (GamePad.GetState(PlayerIndex.Four).IsButtonDown(Buttons.A))
                    {
                        if (CurSelected == 0)
                        {
                            fade = true;
                            fadeOut = true;
                            playerIndex = PlayerIndex.Four;
                        }
                        if (CurSelected == 1)
                        {
                            if (Guide.IsTrialMode)
                            {
                                if (Gamer.SignedInGamers[PlayerIndex.Four] != null)
                                {
                                    if (Gamer.SignedInGamers[PlayerIndex.Four].IsGuest == false && Gamer.SignedInGamers[PlayerIndex.Four].IsSignedInToLive == true)
                                    {
                                        Guide.ShowMarketplace(PlayerIndex.Four);
                                    }
                                }
                                else
                                    Guide.ShowSignIn(1, true);
                            }
                            else
                                Quit = true;
                        }
                        if (CurSelected == 2 && Guide.IsTrialMode)
                        {
                            Quit = true;
                        }
                    }
                }
                // The fade moves 2 per update. Fade-in from 0 reaches 254 after 127 updates, and
                // the 128th gives 256, which is clamped to 255. Fade-out from 255 reaches 1 after
                // 127 updates, and the 128th gives -1, which is clamped to 0 and sets playing.
                if (fade == true)
                {
                    if (fadeOut == true)
                    {
                        FadeColor -= 2;
                        if (FadeColor <= 0)
                        {
                            playing = true;
                            FadeColor = 0;
                            fade = false;
                            fadeOut = false;
                        }
                    }
                    // fadeOut is only set while fade is false, which means fadeIn has already
                    // finished, so the two branches never run in the same update.
                    if (fadeIn == true)
                    {
                        FadeColor += 2;
                        if (FadeColor >= 255)
                        {
                            FadeColor = 255;
                            fade = false;
                            fadeIn = false;
                        }
                    }
                }

                // Spawns one asteroid every 2000 ms of game time. Resetting the timer to 0 drops
                // any overshoot, so spawns can drift slightly later than every two seconds.
                AsteroidGenTimer += gameTime.ElapsedGameTime.Milliseconds;
                if (AsteroidGenTimer >= 2000)
                {
                    int x = 0, y = 0;
                    // Next(1, 5) picks an edge from 1 to 4: left, right, top or bottom. The
                    // asteroid starts 250 pixels beyond that edge, and along the edge it may start
                    // up to 150 pixels past either end.
                    switch (rand.Next(1, 5))
                    { 
                        case 1:
                        {
                            x = (graphics.Viewport.X - 250);
                            y = rand.Next(graphics.Viewport.Y - 150, graphics.Viewport.Height + 150);
                            break;
                        }
                        case 2:
                        {
                            x = (graphics.Viewport.Width + 250);
                            y = rand.Next(graphics.Viewport.Y - 150, graphics.Viewport.Height + 150);
                            break;
                        }
                        case 3:
                        {
                            y = (graphics.Viewport.Y - 250);
                            x = rand.Next(graphics.Viewport.X - 150, graphics.Viewport.Width + 150);
                            break;
                        }
                        case 4:
                        {
                            y = (graphics.Viewport.Height + 250);
                            x = rand.Next(graphics.Viewport.X - 150, graphics.Viewport.Width + 150);
                            break;
                        }
                    }
                    // 25 to 64 minus 0 to 19 gives sizes from 6 to 64 pixels.
                    int Size = rand.Next(25, 65);
                    Size -= rand.Next(0, 20);
                    if (Size <= 5)
                    {
                        Size = 10;
                    }
                    AsteroidRect.Add(new Rectangle(x, y, Size, Size));
                    // Each axis gets a speed from -4 to 3 pixels per update, since the upper bound
                    // is exclusive.
                    XVel.Add(rand.Next(-4, 4));
                    YVel.Add(rand.Next(-4, 4));
                    AsteroidGenTimer = 0;
                }
                for (int i = 0; i < AsteroidRect.Count; i++)
                {
                    // A zero velocity on both axes becomes (1, 1). Without this, a stationary
                    // asteroid would never pass the 5000-pixel limit and would stay in the lists
                    // forever.
                    if (XVel[i] == 0 && YVel[i] == 0)
                    {
                        XVel[i] = 1;
                        YVel[i] = 1;
                    }
                    // Rectangle is a struct, so the list entry is replaced with a moved copy;
                    // changing the X of the returned copy would not update the list.
                    AsteroidRect[i] = new Rectangle(AsteroidRect[i].X + XVel[i], AsteroidRect[i].Y + YVel[i], AsteroidRect[i].Width, AsteroidRect[i].Height);
                    // Asteroids are removed once their top-left corner is more than 5000 pixels
                    // from the origin, so the lists stay bounded. AsteroidRect, XVel and YVel are
                    // parallel lists and must always be removed at the same index. Stepping i back
                    // keeps the asteroid that shifts into i from being skipped.
                    int Dist = (int)Vector2.Distance(new Vector2(0, 0), new Vector2(AsteroidRect[i].X, AsteroidRect[i].Y));
                    if (Dist > 5000)
                    {
                        AsteroidRect.RemoveAt(i);
                        XVel.RemoveAt(i);
                        YVel.RemoveAt(i);
                        i--;
                    }
                }
            }
            // Runs whether or not the menu is active, so the trial message fades during play too.
            if (TrialFade > 0)
                TrialFade--;
        }

        /// <summary>
        /// Everything is drawn in one Begin/End batch in order: stars, asteroids, entries, marker
        /// and credits, then the trial message, so later items draw on top.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            if (playing == false)
            {
                for (int i = 0; i < StarRect.Count; i++)
                {
                    // The tint multiplies the texture's colour: FadeColor 0 renders each star
                    // black, and 255 renders it unchanged.
                    spriteBatch.Draw(star, StarRect[i], new Color(FadeColor, FadeColor, FadeColor));
                }
                for (int i = 0; i < AsteroidRect.Count; i++)
                {
                    spriteBatch.Draw(asteroid, AsteroidRect[i], new Color(FadeColor, FadeColor, FadeColor));
                }
                spriteBatch.DrawString(font, "play", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 250), new Color(FadeColor, FadeColor, FadeColor));
                // Entries are spaced 30 pixels apart. Quit moves down a row in trial mode, which
                // keeps each row matching the meaning of CurSelected and the marker offsets set in
                // Update.
                if (Guide.IsTrialMode)
                {
                    spriteBatch.DrawString(font, "unlock full game", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 280), new Color(FadeColor, FadeColor, FadeColor));
                    spriteBatch.DrawString(font, "quit", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 310), new Color(FadeColor, FadeColor, FadeColor));
                }
                else
                    spriteBatch.DrawString(font, "quit", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 280), new Color(FadeColor, FadeColor, FadeColor));
                spriteBatch.Draw(SelectedIndicator, SelectedIndicatorRect, new Color(FadeColor, FadeColor, FadeColor));
                // Drawn inside DevInfoArea, at 85 pixels in from its left edge and 50 pixels down
                // from its top.
                spriteBatch.DrawString(font, "Don't Die Pluto\n\n developed by\n  Sam Carter\n music by\n  Jo Carter", new Vector2(graphics.Viewport.Width - 290, graphics.Viewport.Height - 225), new Color(FadeColor, FadeColor, FadeColor));
            }
            // Shown only in trial mode while TrialFade is positive, using TrialFade rather than
            // FadeColor as its brightness, and it is drawn even after playing is set.
            if (TrialFade > 0 && Guide.IsTrialMode)
                spriteBatch.DrawString(font, "trial finished", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 200), new Color(TrialFade, TrialFade, TrialFade));
            spriteBatch.End();
        }
    }
}
