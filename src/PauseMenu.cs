/*
 * Runs an in-game pause menu for gamepad and keyboard. Update is called every frame with the
 * game's state. It toggles pausing on Start, fades the menu in and out, and moves a star cursor
 * between "resume" and "menu". Choosing "menu" opens a second "are you sure?" prompt with "no" and
 * "yes". Draw renders both layers with the fade values as colour and alpha, so Load must run first
 * to supply the texture, font and device. Choices fire when A is released, and "yes" only raises
 * the public ExitToMenu flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Don_t_Die_Pluto
{
    class PauseMenu
    {
        private Rectangle AreYouSureRect;
        private SpriteFont font;
        private GraphicsDevice graphics;
        private Texture2D SelectedIndicator;
        private Rectangle SelectedIndicatorRect;
        /// <summary>
        /// True while the game is paused; Update sets and clears it, and callers may read it.
        /// </summary>
        public bool paused = false;
        /// <summary>
        /// Edge detector for Start, so a held button toggles pause once rather than every frame.
        /// </summary>
        private bool pauseKeyUp = true;
        /// <summary>
        /// AreYouSure becomes true only once the prompt has fully faded in, and it decides which
        /// cursor up and down move. AreYouSure_Open is the request that drives that fade.
        /// </summary>
        public bool AreYouSure = false;
        public bool AreYouSure_Open = false;
        /// <summary>
        /// Fade level of the confirmation prompt, from 0 to 255 in steps of 15, used as its colour
        /// and alpha.
        /// </summary>
        private int AreYouSureColor = 255;
        /// <summary>
        /// 0 is "no" and 1 is "yes".
        /// </summary>
        private int AreYouSureOption = 0;
        public bool ExitToMenu = false;
        /// <summary>
        /// Fade level of the main menu, from 0 to 255 in steps of 15.
        /// </summary>
        private int PauseMenu_FadeValue = 0;
        /// <summary>
        /// 0 is "resume" and 1 is "menu".
        /// </summary>
        private int SelectedOption = 0;
        /// <summary>
        /// False between an A press and its release; the release triggers the chosen action.
        /// </summary>
        private bool Release_A = true;
        /// <summary>
        /// Set when A was already down at the moment of pausing, so that press cannot select
        /// anything.
        /// </summary>
        private bool A_HeldOnPause = false;
        /// <summary>
        /// Navigation is armed only after the stick has been seen centred. Once set, it stays set
        /// until the menu is next opened.
        /// </summary>
        private bool LThumbStick_0 = false;

        public PauseMenu(){ }
        public void Load(ContentManager content, GraphicsDevice graphics)
        {
            SelectedIndicator = content.Load<Texture2D>("Sprites/Star");
            // The star sits 10 pixels below each text row: at 260 beside "resume" (drawn at 250),
            // and at 380 beside "no" (drawn at 370).
            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
            AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 380, 10, 12);
            font = content.Load<SpriteFont>("Fonts/standardFont");
            this.graphics = graphics;
        }
        public void Update(GameTime gameTime, bool playing, bool FinishedIntro, bool playOutro, PlayerIndex playerIndex)
        {
            // Pausing works only during active play after the intro and before the outro;
            // otherwise the else branch clears all menu state.
            if (playing && FinishedIntro == true && !playOutro)
            {
                // Start flips the pause state only on the frame it goes down, because pauseKeyUp
                // stays false until the button is seen up again.
                if (GamePad.GetState(playerIndex).IsButtonDown(Buttons.Start))
                {
                    if (pauseKeyUp)
                    {
                        // Opening resets the cursor to "resume" and disarms the stick until it
                        // recentres; closing via Start discards any open confirmation. An A
                        // press that began before pausing is ignored until A is released.
                        if (paused == false)
                        {
                            SelectedOption = 0;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
                            LThumbStick_0 = false;
                            Release_A = true;
                            A_HeldOnPause = GamePad.GetState(playerIndex).IsButtonDown(Buttons.A);
                        }
                        else
                        {
                            AreYouSure = false;
                            AreYouSureOption = 0;
                            AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 380, 10, 12);
                            AreYouSure_Open = false;
                        }

                        paused = !paused;
                        pauseKeyUp = false;
                    }
                }
                else
                {
                    pauseKeyUp = true;
                }

                // A disconnected pad forces the pause back on each frame it stays disconnected.
                if (!GamePad.GetState(playerIndex).IsConnected)
                {
                    paused = true;
                }

                if (paused)
                {
                    // Adding 15 per frame from 0 reaches 255 on the 17th frame; the clamp holds it
                    // exactly at 255.
                    if (PauseMenu_FadeValue < 255)
                    {
                        PauseMenu_FadeValue += 15;
                    }

                    if (PauseMenu_FadeValue >= 255)
                    {
                        PauseMenu_FadeValue = 255;
                    }
                }
                else
                {
                    if (PauseMenu_FadeValue > 0)
                    {
                        PauseMenu_FadeValue -= 15;
                    }

                    if (PauseMenu_FadeValue <= 0)
                    {
                        PauseMenu_FadeValue = 0;
                    }
                }

                if (paused)
                {
                    // B resumes at once and also dismisses any confirmation prompt.
                    if (GamePad.GetState(playerIndex).IsButtonDown(Buttons.B))
                    {
                        paused = false;
                        AreYouSure = false;
                        AreYouSureOption = 0;
                        AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 380, 10, 12);
                        AreYouSure_Open = false;
                    }

                    // Arms navigation when no down key is held and the stick rests within the dead
                    // zone (|Y| < 0.2, |X| < 0.5). The menu must also be mostly visible: the fade
                    // reaches 210 on the 14th frame, since 14 × 15 = 210.
                    if (Keyboard.GetState().IsKeyUp(Keys.S) && 
                        Keyboard.GetState().IsKeyUp(Keys.Down) && 
                        GamePad.GetState(playerIndex).ThumbSticks.Left.Y > -0.2 && 
                        GamePad.GetState(playerIndex).ThumbSticks.Left.Y < 0.2 && 
                        GamePad.GetState(playerIndex).ThumbSticks.Left.X < 0.5 &&
                        GamePad.GetState(playerIndex).ThumbSticks.Left.X > -0.5&&
                        LThumbStick_0 == false &&
                        PauseMenu_FadeValue >= 200)
                    {
                        LThumbStick_0 = true;
                    }

                    // Down jumps straight to the second row of whichever list is active rather
                    // than stepping, so holding it just keeps the same choice.
                    if ((Keyboard.GetState().IsKeyDown(Keys.S) || 
                        Keyboard.GetState().IsKeyDown(Keys.Down) || 
                        GamePad.GetState(playerIndex).ThumbSticks.Left.Y < -0.2 ||
                        GamePad.GetState(playerIndex).IsButtonDown(Buttons.DPadDown)))
                    {
                        if (LThumbStick_0 == true)
                        {
                            if (AreYouSure == false)
                            {
                                SelectedOption = 1;
                                SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 290, 10, 12);
                            }
                            if (AreYouSure == true)
                            {
                                AreYouSureOption = 1;
                                AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 410, 10, 12);
                            }
                        }
                    }

                    // Up likewise jumps to the first row: "resume" or "no".
                    if ((Keyboard.GetState().IsKeyDown(Keys.W) ||
                            Keyboard.GetState().IsKeyDown(Keys.Up) ||
                            GamePad.GetState(playerIndex).ThumbSticks.Left.Y > 0.2 ||
                            GamePad.GetState(playerIndex).IsButtonDown(Buttons.DPadUp)) && LThumbStick_0 == true)
                    {
                        if (AreYouSure == false)
                        {
                            SelectedOption = 0;
                            SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
                        }
                        if (AreYouSure == true)
                        {
                            AreYouSureOption = 0;
                            AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 380, 10, 12);
                        }
                    }

                    if (GamePad.GetState(playerIndex).IsButtonUp(Buttons.A))
                    {
                        A_HeldOnPause = false;
                    }

                    // A press arms the action only if A has been released at least once since
                    // pausing.
                    if (GamePad.GetState(playerIndex).IsButtonDown(Buttons.A) && !A_HeldOnPause)
                    {
                        Release_A = false;
                    }

                    // The action runs on the frame A is released; resetting Release_A afterwards
                    // makes it fire once per press.
                    if (GamePad.GetState(playerIndex).IsButtonUp(Buttons.A) && !Release_A)
                    {
                        if (AreYouSure == false)
                        {
                            if (SelectedOption == 0)
                            {
                                paused = false;
                            }
                            else if (SelectedOption == 1)
                            {
                                // The cursor goes back to "resume", so it is there if the prompt
                                // is declined. The prompt only starts fading in here; AreYouSure
                                // turns true frames later.
                                SelectedOption = 0;
                                SelectedIndicatorRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 260, 10, 12);
                                AreYouSure_Open = true;
                            }
                        }
                        else if (AreYouSure == true)
                        {
                            // "no" keeps the game paused and lets the prompt fade out; the main
                            // star reappears once that fade reaches 0.
                            if (AreYouSureOption == 0)
                            {
                                AreYouSure = false;
                                AreYouSure_Open = false;
                            }

                            else if (AreYouSureOption == 1)
                            {
                                // "yes" unpauses, resets the prompt cursor to "no" and raises
                                // ExitToMenu, which this class sets but never clears.
                                // AreYouSure_Open is left true, so the prompt keeps its full fade
                                // until play stops.
                                ExitToMenu = true;
                                AreYouSure = false;
                                AreYouSureRect = new Rectangle(graphics.Viewport.X + 75, graphics.Viewport.Y + 380, 10, 12);
                                AreYouSureOption = 0;
                                paused = false;
                            }
                        }
                        Release_A = true;
                    }
                }

                // From 0 the prompt reaches 255 after 17 frames, and only then does AreYouSure let
                // up and down move the prompt's cursor.
                if (AreYouSure_Open)
                {
                    if (AreYouSureColor < 255)
                    {
                        AreYouSureColor += 15;
                    }

                    if (AreYouSureColor >= 255)
                    {
                        AreYouSure = true;
                        AreYouSureColor = 255;
                    }
                    else
                    {
                        AreYouSure = false;
                    }
                }

                // Every value this field takes is a multiple of 15, so stepping down lands exactly
                // on 0 without a clamp.
                if (!AreYouSure_Open)
                {
                    if (AreYouSureColor > 0)
                    {
                        AreYouSureColor -= 15;
                    }
                }
            }

            else
            {
                // Outside play, the pause and prompt state are cleared instantly with no fade.
                // ExitToMenu and both cursors keep their values.
                paused = false;
                PauseMenu_FadeValue = 0;
                AreYouSure = false;
                AreYouSure_Open = false;
                AreYouSureColor = 0;
            }
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();
            // Nothing is drawn while fully faded out; the first paused frame already has a fade of
            // 15.
            if (PauseMenu_FadeValue > 1)
            {

                spriteBatch.DrawString(font, "resume", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 250),
                    new Color(PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue));
                spriteBatch.DrawString(font, "menu", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 280),
                    new Color(PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue));

                // The main star is hidden whenever any part of the prompt is visible, including
                // while it fades out.
                if (AreYouSureColor <= 0)
                {
                    spriteBatch.Draw(SelectedIndicator, SelectedIndicatorRect,
                        new Color(PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue, PauseMenu_FadeValue));
                }

                if (AreYouSureColor > 0)
                {
                    spriteBatch.DrawString(font, "are you sure?", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 340),
                        new Color(AreYouSureColor, AreYouSureColor, AreYouSureColor, AreYouSureColor));

                    spriteBatch.DrawString(font, "-no", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 370),
                        new Color(AreYouSureColor, AreYouSureColor, AreYouSureColor, AreYouSureColor));


                    spriteBatch.DrawString(font, "-yes", new Vector2(graphics.Viewport.X + 95, graphics.Viewport.Y + 400),
                        new Color(AreYouSureColor, AreYouSureColor, AreYouSureColor, AreYouSureColor));

                    // The prompt's star shares the prompt's fade rather than the menu's.
                    spriteBatch.Draw(SelectedIndicator, AreYouSureRect,
                        new Color(AreYouSureColor, AreYouSureColor, AreYouSureColor, AreYouSureColor));
                }
            }
            spriteBatch.End();
        }
    }
}
