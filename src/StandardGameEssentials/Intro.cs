/*
 * Plays a timed cutscene intro and a later outro, both driven by millisecond counters that Update
 * advances and Draw reads. Load must run first: it keeps the graphics device, loads the font and
 * textures, and scatters two random star sets. Update lays out and moves the planet rectangles,
 * ramps the fade values, runs a two-press gamepad skip and sets FinishedIntro at 93500 ms. The
 * outro runs only when PlayOutro is set to true from outside this class, and it ends itself at
 * 51000 ms. Draw shows each dialogue line only while the matching counter is inside that line's
 * time window.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class Intro
    {
        private GraphicsDevice graphics;

        private Texture2D Earth;
        private Texture2D Mars;
        private Texture2D Pluto;
        private Texture2D OutroPluto;
        private Texture2D Saturn;

        private SpriteFont font;

        private Rectangle Rec_Earth;
        private Vector2 DialRec_Earth;
        private Rectangle Rec_Mars;
        private Vector2 DialRec_Mars;
        /// <summary>
        /// Public, unlike the other planet rectangles. During the outro it is the large Pluto that
        /// hides every sprite it overlaps.
        /// </summary>
        public Rectangle Rec_Pluto;
        private Vector2 DialRec_Pluto;
        private Rectangle Rec_Saturn;
        private Vector2 DialRec_Saturn;

        private Texture2D Asteroid;
        private Rectangle AsteroidRect;
        private Vector2 DialRec_Asteroid;

        private Texture2D star;
        private Texture2D YButton;
        private Texture2D StarTexture;
        private Texture2D square;

        /// <summary>
        /// Milliseconds since the intro began. A confirmed skip jumps it straight to 89000.
        /// </summary>
        public int IntroRunTime = 0;
        /// <summary>
        /// Shared grey and alpha level, from 0 to 255, for the intro sprites. It moves by 1 per
        /// Update call, not per millisecond, so a full fade takes 255 updates.
        /// </summary>
        private int FadeColor = 0;
        /// <summary>
        /// Kept apart from FadeColor so Pluto stays visible after the others fade out from 55500
        /// ms. Pluto fades only from 88000 ms.
        /// </summary>
        private int INPluto_FadeColor = 0;
        private bool SkipIntro = false;
        /// <summary>
        /// Alpha of the skip prompt. It moves in steps of 15, so going from 0 to 255 takes 17
        /// updates.
        /// </summary>
        private int SkipFadeValue = 0;
        private bool DisplayWarning = false;
        public bool FinishedIntro = false;
        private bool Skipped = false;
        /// <summary>
        /// Edge detector for the face buttons. It becomes true only after A, B, X and Y are all
        /// released, so one held press cannot trigger two steps.
        /// </summary>
        private bool FaceButtonsUp = false;
        /// <summary>
        /// Milliseconds the skip prompt has been shown. Update hides the prompt after 2750.
        /// </summary>
        private int DisplayTime = 0;

        /// <summary>
        /// Milliseconds since the outro began. FinishedOutro turns true at 51000.
        /// </summary>
        public int OutroRunTime = 0;
        public bool PlayOutro = false;
        public bool FinishedOutro = false;
        /// <summary>
        /// Tint and alpha for the outro Pluto. It starts fully opaque.
        /// </summary>
        public int PlutoFadeColor = 255;

        /// <summary>
        /// Ten outro stars. They spawn past the right edge and scroll left 1 px per outro update.
        /// </summary>
        private List<Rectangle> Stars = new List<Rectangle>();
        /// <summary>
        /// Forty-five still backdrop stars drawn during the intro.
        /// </summary>
        private List<Rectangle> StarRect = new List<Rectangle>();

        public Intro()
        {
        }

        /// <summary>
        /// Must run before Update or Draw, because both read the graphics field and the textures
        /// stored here.
        /// </summary>
        public void Load(ContentManager content, GraphicsDevice graphics)
        {
            this.graphics = graphics;

            font = content.Load<SpriteFont>("Fonts/standardFont");

            Earth = content.Load<Texture2D>("Sprites/Earth");
            Mars = content.Load<Texture2D>("Sprites/Mars");
            Pluto = content.Load<Texture2D>("Sprites/Pluto");
            OutroPluto = content.Load<Texture2D>("Sprites/Outro_Pluto");
            Saturn = content.Load<Texture2D>("Sprites/Saturn");
            Asteroid = content.Load<Texture2D>("Sprites/PinkAsteroid");

            star = content.Load<Texture2D>("Sprites/Star");
            YButton = content.Load<Texture2D>("Buttons/facebutton_y");
            StarTexture = content.Load<Texture2D>("Sprites/Star");
            square = content.Load<Texture2D>("Sprites/square");

            Random r = new Random();

            for (int i = 0; i < 10; i++)
            {
                // Random.Next excludes its upper bound. With a 1280-wide viewport, X falls in
                // 1830..2154, off screen to the right until the outro scrolls the stars in.
                int X = r.Next(graphics.Viewport.Width + 550, graphics.Viewport.Width + 875);
                int Y = r.Next(graphics.Viewport.Y + 25, graphics.Viewport.Height - 25);
                int size = r.Next(2, 4);

                Stars.Add(new Rectangle(X, Y, size, size));
            }
            for (int i = 0; i < 45; i++)
            {
                int X = r.Next(graphics.Viewport.X, graphics.Viewport.Width);
                int Y = r.Next(graphics.Viewport.X, graphics.Viewport.Height);
                int size = r.Next(2, 6);

                StarRect.Add(new Rectangle(X, Y, size, size));
            }

            // These positions are replaced on the first intro Update, which lays the scene out
            // again while IntroRunTime is still at most 1.
            Rec_Earth = new Rectangle(30, 350, 150, 150);
            DialRec_Earth = new Vector2(Rec_Earth.X + 50, Rec_Earth.Y - 75);

            Rec_Mars = new Rectangle(430, 350, 120, 120);
            DialRec_Mars = new Vector2(Rec_Mars.X + 35, Rec_Mars.Y - 75);

            Rec_Pluto = new Rectangle(730, 350, 30, 30);
            DialRec_Pluto = new Vector2(Rec_Pluto.X + 2, Rec_Pluto.Y - 50);

            Rec_Saturn = new Rectangle(650, 100, 325, 325);
            DialRec_Saturn = new Vector2(Rec_Saturn.X + 150, Rec_Saturn.Y - 50);

            AsteroidRect = new Rectangle(2000, 400, 7, 7);
        }

        /// <summary>
        /// Order matters: skip-prompt fade, intro timeline and input, skip cleanup, outro, then a
        /// final clearing pass. The clearing pass runs after the outro so that an outro ending in
        /// this call is cleared at once.
        /// </summary>
        public void Update(GameTime gameTime, PlayerIndex playerIndex)
        {
            if (FinishedIntro && !PlayOutro)
            {
                Rec_Pluto = new Rectangle(graphics.Viewport.X - 750 - (graphics.Viewport.Width - 380) / 2, graphics.Viewport.Y - 550, graphics.Viewport.Width - 480, graphics.Viewport.Height + 1280);
                Rec_Pluto.X = graphics.Viewport.Width - 750 - Rec_Pluto.Width * 2;

                AsteroidRect = new Rectangle(graphics.Viewport.Width + 920, graphics.Viewport.Y + 400, 7, 7);
            }

            if (DisplayWarning)
            {
                // Fades the prompt in while it is shown. The else branch clamps it at 255.
                if (SkipFadeValue < 255)
                {
                    SkipFadeValue += 15;
                }
                else
                {
                    SkipFadeValue = 255;
                }

                // Counts only while the prompt is visible, so its 2750 ms lifetime starts with
                // each new first press.
                DisplayTime += gameTime.ElapsedGameTime.Milliseconds;
            }
            else
            {
                // Fades the prompt out once it is hidden, with a floor of 0.
                if (SkipFadeValue > 0)
                {
                    SkipFadeValue -= 15;
                }
                else
                {
                    SkipFadeValue = 0;
                }
            }

            // Between intro and outro, every scene rectangle is zeroed. Draw checks Rec_Earth for
            // this zero value before drawing the backdrop stars.
            if (FinishedIntro && !PlayOutro)
            {
                Rec_Earth = new Rectangle(0, 0, 0, 0);
                Rec_Mars = new Rectangle(0, 0, 0, 0);
                Rec_Pluto = new Rectangle(0, 0, 0, 0);
                Rec_Saturn = new Rectangle(0, 0, 0, 0);
                AsteroidRect = new Rectangle(0, 0, 0, 0);
            }

            if (PlayOutro == false && FinishedIntro == false)
            {
                // True only before the counter has moved past 1 ms, so the layout is built from
                // the live viewport size on the first update. The fades also restart from 0 here.
                if (IntroRunTime <= 1)
                {
                    Rec_Earth = new Rectangle(30, 170, 150, 150);
                    DialRec_Earth = new Vector2(Rec_Earth.X + 50, Rec_Earth.Y - 75);

                    Rec_Mars = new Rectangle(150, graphics.Viewport.Height - 250, 120, 120);
                    DialRec_Mars = new Vector2(Rec_Mars.X + Rec_Mars.Width / 2 + 15, Rec_Mars.Y - 75);

                    Rec_Pluto = new Rectangle(530, 250, 30, 30);
                    DialRec_Pluto = new Vector2(Rec_Pluto.X + Rec_Pluto.Width + 5, Rec_Pluto.Y - 50);

                    Rec_Saturn = new Rectangle(800, 115, 325, 325);
                    DialRec_Saturn = new Vector2(Rec_Saturn.X + 150, Rec_Saturn.Y - 50);

                    // The asteroid starts 100 px below the bottom edge and then rises. Its speech
                    // anchor sits to its right and above it.
                    AsteroidRect = new Rectangle(graphics.Viewport.Width - 675, graphics.Viewport.Height + 100, 225, 225);
                    DialRec_Asteroid = new Vector2(AsteroidRect.X + AsteroidRect.Width + 10, AsteroidRect.Y - 30);

                    FadeColor = 0; INPluto_FadeColor = 0;
                }

                IntroRunTime += gameTime.ElapsedGameTime.Milliseconds;

                // 93500 ms closes the intro. Draw already stops the intro scene at 93499.
                if (IntroRunTime >= 93500)
                {
                    FinishedIntro = true;
                }

                // Fades in only during the first 7000 ms. The else branch starts the fade-out at
                // 55500 ms, and it also runs once FadeColor has reached 255 early.
                if (FadeColor < 255 && IntroRunTime <= 7000)
                {
                    FadeColor++; INPluto_FadeColor++;
                }
                else
                {
                    if (FadeColor > 0 && IntroRunTime >= 55500)
                    {
                        FadeColor--;
                    }
                }

                // After a skip to 89000 ms, Pluto has 4500 ms left to fade. At 60 updates per
                // second that is about 270 steps, enough to go from 255 to 0.
                if (INPluto_FadeColor > 0 && IntroRunTime >= 88000)
                {
                    INPluto_FadeColor--;
                }

                // Speech anchors are rebuilt every update so the text follows rectangles that
                // moved during the previous update.
                DialRec_Earth = new Vector2(Rec_Earth.X + 50, Rec_Earth.Y - 75);
                DialRec_Mars = new Vector2(Rec_Mars.X + Rec_Mars.Width / 2 + 15, Rec_Mars.Y - 75);
                DialRec_Pluto = new Vector2(Rec_Pluto.X + Rec_Pluto.Width + 5, Rec_Pluto.Y - 50);
                DialRec_Saturn = new Vector2(Rec_Saturn.X + 150, Rec_Saturn.Y - 50);
                DialRec_Asteroid = new Vector2(AsteroidRect.X + AsteroidRect.Width + 10, AsteroidRect.Y - 30);

                // The asteroid climbs 1 px per update for the first 6250 ms.
                if (IntroRunTime <= 6250)
                {
                    AsteroidRect.Y -= 1;
                }

                if (Skipped == false)
                {
                    // From 50 s the asteroid drifts right 1 px per update. This drift stops once a
                    // skip has been confirmed.
                    if (IntroRunTime >= 50000)
                    {
                        AsteroidRect.X += 1;
                    }
                }

                // The first press of any face button only shows the prompt. Because that press
                // clears FaceButtonsUp, it cannot also confirm the skip in the same update.
                if ((GamePad.GetState(playerIndex).IsButtonDown(Buttons.A) ||
                    GamePad.GetState(playerIndex).IsButtonDown(Buttons.B) ||
                    GamePad.GetState(playerIndex).IsButtonDown(Buttons.X) ||
                    GamePad.GetState(playerIndex).IsButtonDown(Buttons.Y)) && FaceButtonsUp && Skipped == false && DisplayWarning == false)
                {
                    DisplayWarning = true;
                    FaceButtonsUp = false;
                }

                if (GamePad.GetState(playerIndex).IsButtonUp(Buttons.A) &&
                    GamePad.GetState(playerIndex).IsButtonUp(Buttons.B) &&
                    GamePad.GetState(playerIndex).IsButtonUp(Buttons.X) &&
                    GamePad.GetState(playerIndex).IsButtonUp(Buttons.Y))
                {
                    FaceButtonsUp = true;
                }

                // Hides the prompt after 2750 ms without a confirmation, and resets its timer for
                // the next first press.
                if (DisplayTime > 2750)
                {
                    DisplayWarning = false;
                    DisplayTime = 0;
                }

                // Confirming needs Y while the prompt is visible, after a full release of the
                // first press.
                if (GamePad.GetState(playerIndex).IsButtonDown(Buttons.Y) && DisplayWarning && FaceButtonsUp)
                {
                    SkipIntro = true;
                    Skipped = true;
                    FaceButtonsUp = false;
                }

                if(SkipIntro == true)
                {
                    DisplayWarning = false;
                    // 89000 ms lies after the last intro dialogue line, which ends at 84000, and
                    // inside Pluto's final fade. The intro ends normally 4500 ms later.
                    IntroRunTime = 89000;
                    SkipIntro = false;
                    FaceButtonsUp = false;
                }

            }

            // Once the intro is done, all skip and prompt state is cleared so none of it carries
            // on.
            if (FinishedIntro == true)
            {
                SkipIntro = false;
                DisplayWarning = false;
                Skipped = false;
                FaceButtonsUp = false;
                DisplayTime = 0;
            }

            if (PlayOutro == true)
            {
                // Sets up the outro on its first update. Pluto becomes a rectangle larger than the
                // screen, placed far to the left. The other bodies become small sprites past the
                // right edge.
                if (OutroRunTime <= 2)
                {
                    Rec_Pluto = new Rectangle(graphics.Viewport.X - 750 - (graphics.Viewport.Width - 380) / 2, graphics.Viewport.Y - 550, graphics.Viewport.Width - 480, graphics.Viewport.Height + 1280);
                    // With a 1280x720 viewport, the width is 800 and the height 2000. X becomes
                    // 1280 - 750 - 1600 = -1070.
                    Rec_Pluto.X = graphics.Viewport.Width - 750 - Rec_Pluto.Width * 2;

                    AsteroidRect = new Rectangle(graphics.Viewport.Width + 2500, graphics.Viewport.Y + 400, 7, 7);
                    Rec_Earth = new Rectangle(graphics.Viewport.Width + 750, graphics.Viewport.Y + 400, 7, 7);
                    Rec_Saturn = new Rectangle(graphics.Viewport.Width + 580, graphics.Viewport.Y + 650, 8, 8);
                    Rec_Mars = new Rectangle(graphics.Viewport.Width + 560, graphics.Viewport.Y + 130, 7, 7);
                }

                OutroRunTime += gameTime.ElapsedGameTime.Milliseconds;

                // Ends the outro and clears PlayOutro. The final clearing pass later in this
                // method then zeroes the rectangles in the same call.
                if (OutroRunTime >= 51000)
                {
                    FinishedOutro = true;

                    PlayOutro = false;
                }

                // The small bodies and the stars drift left 1 px per update, toward Pluto.
                AsteroidRect.X -= 1;
                Rec_Earth.X -= 1;
                Rec_Saturn.X -= 1;
                Rec_Mars.X -= 1;

                for (int i = 0; i < Stars.Count; i++)
                {
                    Stars[i] = new Rectangle(Stars[i].X - 1, Stars[i].Y, Stars[i].Width, Stars[i].Height);
                }

                // Pluto moves right 2 px per update up to a stop point. With a 1280 width and an
                // 800-wide Pluto, it goes from -1070 to -245, about 413 updates.
                if (Rec_Pluto.X < graphics.Viewport.Width - 725 - Rec_Pluto.Width)
                {
                    Rec_Pluto.X += 2;
                }

                // The speech anchor sits 50 px right of Pluto and 650 px below its top.
                DialRec_Pluto = new Vector2(Rec_Pluto.X + Rec_Pluto.Width + 50, Rec_Pluto.Y + 650);
            }

            if (FinishedIntro && !PlayOutro)
            {
                Rec_Earth = new Rectangle(0, 0, 0, 0);
                Rec_Mars = new Rectangle(0, 0, 0, 0);
                Rec_Pluto = new Rectangle(0, 0, 0, 0);
                Rec_Saturn = new Rectangle(0, 0, 0, 0);
                AsteroidRect = new Rectangle(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Everything is drawn in one SpriteBatch pass: the intro scene, then a black cover, then
        /// the outro on top of it.
        /// </summary>
        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            // The intro scene and its dialogue show only before the intro finishes.
            if ((FinishedIntro == false && PlayOutro == false) && IntroRunTime < 93499)
            {
                if (Rec_Earth != new Rectangle(0, 0, 0, 0))
                {
                    for (int i = 0; i < StarRect.Count; i++)
                    {
                        // Scaling all four color channels by the same value fades a sprite toward
                        // transparent under SpriteBatch's default premultiplied alpha blending.
                        spriteBatch.Draw(star, StarRect[i], new Color(FadeColor, FadeColor, FadeColor, FadeColor));
                    }
                }

                spriteBatch.Draw(Earth, Rec_Earth, new Color(FadeColor, FadeColor, FadeColor, FadeColor));
                spriteBatch.Draw(Mars, Rec_Mars, new Color(FadeColor, FadeColor, FadeColor, FadeColor));
                spriteBatch.Draw(Pluto, Rec_Pluto, new Color(INPluto_FadeColor, INPluto_FadeColor, INPluto_FadeColor, INPluto_FadeColor));
                spriteBatch.Draw(Saturn, Rec_Saturn, new Color(FadeColor, FadeColor, FadeColor, FadeColor));
                spriteBatch.Draw(Asteroid, AsteroidRect, new Color(FadeColor, FadeColor, FadeColor, FadeColor));

                // Each dialogue window includes its start time and excludes its end time, and the
                // line is drawn at the speaker's anchor. Gaps between windows leave moments with
                // no text on screen.
                if (IntroRunTime >= 3500 && IntroRunTime < 5500)
                    spriteBatch.DrawString(font, "Hello Pluto", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 5500 && IntroRunTime < 8500)
                    spriteBatch.DrawString(font, ":]", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 8550 && IntroRunTime < 11750)
                    spriteBatch.DrawString(font, "Hey Mars! Wanna hear a joke?", DialRec_Earth, Color.White);

                if (IntroRunTime >= 12000 && IntroRunTime < 14750)
                    spriteBatch.DrawString(font, "?", DialRec_Mars, Color.White);

                if (IntroRunTime >= 15000 && IntroRunTime < 15250)
                    spriteBatch.DrawString(font, ".", DialRec_Earth, Color.White);
                if (IntroRunTime >= 15250 && IntroRunTime < 15500)
                    spriteBatch.DrawString(font, "..", DialRec_Earth, Color.White);
                if (IntroRunTime >= 15500 && IntroRunTime < 15750)
                    spriteBatch.DrawString(font, "...", DialRec_Earth, Color.White);
                if (IntroRunTime >= 15750 && IntroRunTime < 18500)
                    spriteBatch.DrawString(font, "PLUTO!", DialRec_Earth, Color.White);

                if (IntroRunTime >= 18500 && IntroRunTime < 21000)
                    spriteBatch.DrawString(font, "LuL", DialRec_Mars, Color.White);

                if (IntroRunTime >= 21000 && IntroRunTime < 24000)
                    spriteBatch.DrawString(font, "Don't listen to them Pluto", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 24000 && IntroRunTime < 27250)
                    spriteBatch.DrawString(font, "I love you the way you are", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 27250 && IntroRunTime < 29750)
                    spriteBatch.DrawString(font, ":/", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 30250 && IntroRunTime < 33250)
                    spriteBatch.DrawString(font, "What does she see in him?", DialRec_Mars, Color.White);

                if (IntroRunTime >= 33500 && IntroRunTime < 36500)
                    spriteBatch.DrawString(font, "The real question is how does she see him", DialRec_Earth, Color.White);

                if (IntroRunTime >= 37000 && IntroRunTime < 39500)
                    spriteBatch.DrawString(font, "ROFLMAO", DialRec_Mars, Color.White);
                if (IntroRunTime >= 37000 && IntroRunTime < 39500)
                    spriteBatch.DrawString(font, "XD", DialRec_Saturn, Color.White);

                if (IntroRunTime >= 40000 && IntroRunTime < 43500)
                    spriteBatch.DrawString(font, "Even my humans don't see you as a planet", DialRec_Earth, Color.White);

                if (IntroRunTime >= 43750 && IntroRunTime < 46750)
                    spriteBatch.DrawString(font, "Pluto, don't let them get to you", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 46750 && IntroRunTime < 49750)
                    spriteBatch.DrawString(font, "I've got to go", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 49750 && IntroRunTime < 52750)
                    spriteBatch.DrawString(font, "I love you Pluto", DialRec_Asteroid, Color.White);

                if (IntroRunTime >= 53000 && IntroRunTime < 55750)
                    spriteBatch.DrawString(font, ":|", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 56750 && IntroRunTime < 59750)
                    spriteBatch.DrawString(font, "I'm not good enough for her", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 60250 && IntroRunTime < 62000)
                    spriteBatch.DrawString(font, "I know it", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 62250 && IntroRunTime < 64000)
                    spriteBatch.DrawString(font, "She knows it", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 65750 && IntroRunTime < 68250)
                    spriteBatch.DrawString(font, "She's just worried about me", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 68500 && IntroRunTime < 71750)
                    spriteBatch.DrawString(font, "Only bothering to acknowledging my existence\nto keep me from doing something stupid", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 73500 && IntroRunTime < 75250)
                    spriteBatch.DrawString(font, "She doesn't need me", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 75500 && IntroRunTime < 77000)
                    spriteBatch.DrawString(font, "She doesn't want me", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 77500 && IntroRunTime < 79500)
                    spriteBatch.DrawString(font, "I'm holding her back", DialRec_Pluto, Color.White);

                if (IntroRunTime >= 81000 && IntroRunTime < 84000)
                    spriteBatch.DrawString(font, "I have no one", DialRec_Pluto, Color.White);

                // The Y button icon sits at x 129, in the blank space inside the prompt string.
                if (SkipFadeValue > 1)
                {
                    spriteBatch.Draw(YButton, new Rectangle(129, 60, 30, 30), new Color(SkipFadeValue, SkipFadeValue, SkipFadeValue, SkipFadeValue));
                    spriteBatch.DrawString(font, "Press     To Skip Intro", new Vector2(55, 60), new Color(SkipFadeValue, SkipFadeValue, SkipFadeValue, SkipFadeValue));
                }
            }

            // After the intro, a black square larger than the viewport covers the screen. The
            // outro sprites are drawn over it.
            if (FinishedIntro == true)
                spriteBatch.Draw(square, new Rectangle(-100, -100, graphics.Viewport.Width + 1000, graphics.Viewport.Height + 1000), Color.Black);

            if(FinishedIntro && !FinishedOutro && PlayOutro)
            {
                // Any body or star that overlaps Pluto's rectangle is not drawn, so it vanishes
                // once Pluto reaches it.
                if (!AsteroidRect.Intersects(Rec_Pluto))
                    spriteBatch.Draw(Asteroid, AsteroidRect, Color.White);
                if (!Rec_Earth.Intersects(Rec_Pluto))
                    spriteBatch.Draw(Earth, Rec_Earth, Color.White);
                if (!Rec_Saturn.Intersects(Rec_Pluto))
                    spriteBatch.Draw(Saturn, Rec_Saturn, Color.White);
                if (!Rec_Mars.Intersects(Rec_Pluto))
                    spriteBatch.Draw(Mars, Rec_Mars, Color.White);

                for (int i = 0; i < Stars.Count; i++)
                {
                    if(!Stars[i].Intersects(Rec_Pluto))
                    {
                        spriteBatch.Draw(StarTexture, Stars[i], Color.White);
                    }
                }

                // Pluto is drawn only after OutroRunTime passes 4 ms, so the first outro frames
                // skip it.
                if (Rec_Pluto != new Rectangle(930, 450, 30, 30) && OutroRunTime > 4)
                {
                    spriteBatch.Draw(OutroPluto, Rec_Pluto, new Color(PlutoFadeColor, PlutoFadeColor, PlutoFadeColor, PlutoFadeColor));
                }

                if (OutroRunTime >= 6500 && OutroRunTime < 9500)
                    spriteBatch.DrawString(font, "Oh No", DialRec_Pluto, Color.White);

                // This line alone is drawn in purple. The other outro lines are white.
                if (OutroRunTime >= 10000 && OutroRunTime < 13000)
                    spriteBatch.DrawString(font, "My Gravitational Pull Is Too Strong", DialRec_Pluto, Color.Purple);

                if (OutroRunTime >= 13500 && OutroRunTime < 16500)
                    spriteBatch.DrawString(font, "No!", DialRec_Pluto, Color.White);

                if (OutroRunTime >= 17000 && OutroRunTime < 20000)
                    spriteBatch.DrawString(font, "I'm Sorry", DialRec_Pluto, Color.White);

                if (OutroRunTime >= 27000 && OutroRunTime < 29500)
                    spriteBatch.DrawString(font, "Oh No", DialRec_Pluto, Color.White);

                if (OutroRunTime >= 30000 && OutroRunTime < 32500)
                    spriteBatch.DrawString(font, "That's It", DialRec_Pluto, Color.White);

                if (OutroRunTime >= 33000 && OutroRunTime < 35500)
                    spriteBatch.DrawString(font, "I have no one", DialRec_Pluto, Color.White);

                if (OutroRunTime >= 43000 && OutroRunTime < 47000)
                    spriteBatch.DrawString(font, ":'(", DialRec_Pluto, Color.White);
            }

            spriteBatch.End();
        }
    }
}
