using System;
using System.Linq;
using Don_t_Die_Pluto.StandardGameEssentials;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace Don_t_Die_Pluto
{
    public class Main: Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        
        Player player; //loads the player

        HandleAsteroids handleAsteroids; //loads the asteroids

        Missile missile; //loads the missile

        Camera camera; //loads the camera

        HUD hud; //loads the hud

        SpriteFont font; //loads the font

        Stars stars; //loads the stars

        Song music1; //loads the music

        Menu menu; //loads the menu

        Intro intro; //loads the intro and outro

        PauseMenu pauseMenu; //loads the in game pause menu

        int GameFadeValue = 0; //an int for the main fade value

        PlayerIndex playerIndex = PlayerIndex.One; //the player index that is controlling

        float AmountToZoom_1 = 0.35f; //the amount to zoom the camera for the second colour change
        float AmountToZoom_2 = 0.3f; //the amount to zoom the camera for the third colour change
        float AmountToZoom_3 = 0.2f;

        int MinX = -10000; //the mix x value of the stars
        int MaxX = 10000; //the max x value of the stars
        int MinY = -10000; //the min y value of the stars
        int MaxY = 10000; //the max y value of the stars

        Rectangle StartingArea; //the starting area for the movement hint

        bool FinishedTrial = false; //if the game has finished the trial
        bool leftStartingArea = false; //if the player left the starting area
        int TimeInStartingArea = 0; //the time in the movement hint starting area
        int MovementInstructionFadeValue = 0; //the fade value of the movment instruction
        bool DisplayMovementTip = false; //if we are to display the movment tip

        Texture2D L_Thumbstick; //the left thumstick texture

        bool FullScreenKeyUp = true; //if the fullscreen key has been lifted

        Texture2D AButton; //the a button texture
        bool DisplayAButton = false; //if to display the a button and respawn hint
        int AButtonFadeValue = 0; //the fade value of the a button and respawn hint
        bool RespawnedOnce = false; //if the player has respawned once from death
        int DestroyedTimer = 0; //the timer for the display of the a button and respawn hint

        Texture2D asteroidTexture; //the texture for an asteroid

        public Main()
        {
            // Registered before anything else so that Guide.IsTrialMode, checked during play, has
            // gamer services available.
            Components.Add(new GamerServicesComponent(this));

            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            // The hint icons and text in Draw sit at fixed screen positions, so they are placed
            // for this 1280x720 back buffer.
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            graphics.ApplyChanges();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }


        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);//spritebatch for drawing in content

            menu = new Menu();
            menu.Load(Content, GraphicsDevice); //load menu

            intro = new Intro(); //load intro and out
            intro.Load(Content, GraphicsDevice); //load intro and out

            player = new Player();
            player.Load(Content, GraphicsDevice); //load player

            handleAsteroids = new HandleAsteroids();
            handleAsteroids.Load(Content); //load handle asteroids

            missile = new Missile();
            missile.load(Content); //load missile

            camera = new Camera(GraphicsDevice.Viewport); //load camera

            hud = new HUD();
            hud.Load(Content); //load hud

            font = Content.Load<SpriteFont>("Fonts/standardFont"); //load font

            stars = new Stars();
            stars.Load(Content); //load stars

            MediaPlayer.Stop();

            music1 = Content.Load<Song>("Audio/DDPlooptest3"); //load music
            MediaPlayer.Play(music1); //play music
            MediaPlayer.IsRepeating = true; //make the song loop

            pauseMenu = new PauseMenu();
            pauseMenu.Load(Content, GraphicsDevice); //load pause menu

            L_Thumbstick = Content.Load<Texture2D>("Buttons/left_thumbstick"); //load left thumbstick texture

            StartingArea = new Rectangle(-50, -50, 100, 100); //the starting area for the movement hint

            AButton = Content.Load<Texture2D>("Buttons/facebutton_a"); //load a button texture

            asteroidTexture = Content.Load<Texture2D>("Sprites/Asteroid"); //load asteroid texture
        }

        protected override void UnloadContent()
        {

        }
        protected override void Update(GameTime gameTime)
        {
            GamerServicesDispatcher.Update();
            if (menu.Quit)
            {
                Exit();
            }

            menu.Update(gameTime); //update menu
            playerIndex = menu.playerIndex;

            // The pause menu gets the play and intro state so it can decide for itself when
            // pausing applies.
            pauseMenu.Update(gameTime, menu.playing, intro.FinishedIntro, intro.PlayOutro, playerIndex); //if the game is being played then update

            // The star field bounds are copied every update and passed to the player as its
            // movement limits.
            MinX = stars.MinX;
            MaxX = stars.MaxX;
            MinY = stars.MinY;
            MaxY = stars.MaxY;
            

            //for the intro and outro
            if (menu.playing && (!intro.FinishedIntro || intro.PlayOutro && !intro.FinishedOutro))
            {

                intro.Update(gameTime, playerIndex); //update the intro and outro
 

            }

            //update the game when playing
            if (menu.playing && intro.FinishedIntro && !intro.PlayOutro && !pauseMenu.paused)
            {

                player.Update(gameTime, handleAsteroids.asteroids, GameFadeValue, playerIndex, MinX, MaxX, MinY, MaxY); //update player

                handleAsteroids.Update(gameTime, player.PlayerRect, GameFadeValue); //update asteroids

                // Missiles are given the player's centre, not its top-left corner.
                missile.Update(gameTime, new Vector2(player.PlayerRect.X + player.PlayerRect.Width / 2, player.PlayerRect.Y + player.PlayerRect.Height / 2), player.PlayerRect.Width, player.Destroyed, handleAsteroids.asteroids, player.FadeColor); //update missile

                stars.Update(player.PlayerRect, GameFadeValue, player.PlayerRect.Width); //update stars

                //Missile destroying asteroids
                if (missile.HitAsteroid > -1)
                {
                    // A new Random on every hit, seeded from the clock, so two hits close together
                    // can roll the same velocities.
                    Random num = new Random();

                    Asteroids destroyAsteroid = new Asteroids();

                    // The fragment is a third of the hit asteroid's size and offset by a third,
                    // which centres it in the old rectangle. For example, 90x90 at (0,0) becomes
                    // 30x30 at (30,30). Next(-3, 4) gives a velocity of -3 to 3 on each axis,
                    // because the upper bound is exclusive.
                    destroyAsteroid.Load(asteroidTexture, new Rectangle(handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.X + handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.Width / 3, handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.Y + handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.Height / 3, handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.Width / 3, handleAsteroids.asteroids[missile.HitAsteroid].AsteroidRect.Height / 3), num.Next(-3, 4), num.Next(-3, 4));

                    // Removing before adding shifts later indices down, and the fragment lands at
                    // the end of the list.
                    handleAsteroids.asteroids.RemoveAt(missile.HitAsteroid);
                    handleAsteroids.asteroids.Add(destroyAsteroid);

                    // Cleared so the same hit is not split again on the next update.
                    missile.HitAsteroid = -1;
                }

                //if the player has left the starting area
                if (!leftStartingArea)
                {
                    //if the player is in the starting area
                    if (player.PlayerRect.Intersects(StartingArea))
                    {
                        //if the players timer is here long enough
                        if (TimeInStartingArea >= 7500)
                        {
                            DisplayMovementTip = true;
                        }
                        //if not
                        else
                        {
                            TimeInStartingArea += gameTime.ElapsedGameTime.Milliseconds;
                        }
                    }
                    //if not in the start
                    else
                    {
                        TimeInStartingArea = 0;
                        leftStartingArea = true;
                        DisplayMovementTip = false;
                    }
                }
                //fade the movment tip
                if (DisplayMovementTip)
                {
                    // Steps of 5 divide 255 exactly, so the value stays within 0 to 255 and a full
                    // fade takes 51 updates.
                    if (MovementInstructionFadeValue < 255) MovementInstructionFadeValue += 5;
                }
                else
                {
                    if (MovementInstructionFadeValue > 0) MovementInstructionFadeValue -= 5;
                }

                //Display A2IC
                if (!RespawnedOnce && player.Destroyed)
                {
                    if (DestroyedTimer >= 5500)
                    {
                        DisplayAButton = true;

                    }
                    else
                    {
                        DestroyedTimer += gameTime.ElapsedGameTime.Milliseconds;
                    }
                }
                else
                {
                    DisplayAButton = false;
                }

                if (DisplayAButton)
                {
                    if (AButtonFadeValue < 255) AButtonFadeValue += 5;
                }
                else
                {
                    if (AButtonFadeValue > 0) AButtonFadeValue -= 5;
                }

                // The player's flag works as a one-shot signal. It is latched here and then
                // cleared, so the hint never returns for the rest of this run.
                if (player.RespawnedOnce)
                {
                    RespawnedOnce = true;
                    player.RespawnedOnce = false;
                }
            }


            //Collision detection for player and asteroids
            for (int c = 0; c < handleAsteroids.asteroids.Count; c++)
            {
                //collision detection between player and asteroid
                if (player.PlayerRect.Intersects(handleAsteroids.asteroids[c].AsteroidRect))
                {
                    // The rectangle test is only a coarse check. The distance test treats both
                    // widths as circle diameters.
                    if (!player.Destroyed)
                    {

                        //check if the player and asteroids are  in the same range aka a safe assumption they are touching
                        if (Vector2.Distance(new Vector2(handleAsteroids.asteroids[c].AsteroidRect.X + handleAsteroids.asteroids[c].AsteroidRect.Width / 2, handleAsteroids.asteroids[c].AsteroidRect.Y + handleAsteroids.asteroids[c].AsteroidRect.Height / 2), new Vector2(player.PlayerRect.X + player.PlayerRect.Width / 2, player.PlayerRect.Y + player.PlayerRect.Height / 2)) <= (player.PlayerRect.Width / 2 + handleAsteroids.asteroids[c].AsteroidRect.Width / 2))
                        {
                            //check if the player is bigger then the asteroids
                            if (player.PlayerRect.Width > handleAsteroids.asteroids[c].AsteroidRect.Width && player.PlayerRect.Height > handleAsteroids.asteroids[c].AsteroidRect.Height)
                            {
                                //check if the asteroid is < 10% of its size
                                if (handleAsteroids.asteroids[c].AsteroidRect.Width / 10 <= 4)
                                {
                                    player.PlayerRect.Width += 4;
                                    player.PlayerRect.X -= 2;
                                    player.PlayerRect.Height += 4;
                                    player.PlayerRect.Y -= 2;
                                    // After RemoveAt(c), index c holds the next asteroid, or
                                    // points past the end. The inner loop guards against that.
                                    handleAsteroids.asteroids.RemoveAt(c);
                                }
                                else
                                {
                                    // Growth is a tenth of the eaten asteroid's size. For example,
                                    // a 120-wide asteroid adds 12 to the width and moves X back by
                                    // 6.
                                    player.PlayerRect.Width += handleAsteroids.asteroids[c].AsteroidRect.Width / 10;
                                    player.PlayerRect.X -= handleAsteroids.asteroids[c].AsteroidRect.Width / 10 / 2;
                                    player.PlayerRect.Height += handleAsteroids.asteroids[c].AsteroidRect.Height / 10;
                                    player.PlayerRect.Y -= handleAsteroids.asteroids[c].AsteroidRect.Width / 10 / 2;
                                    handleAsteroids.asteroids.RemoveAt(c);
                                }
                            }
                            //if not the player is destoryed
                            else
                            {
                                player.Destroyed = true;
                            }
                        }
                    }
                }




                //Collision detection for asteroids
                for (int i = 0; i < handleAsteroids.asteroids.Count; i++)
                {

                    //so it doesnt detect itself
                    if (c != i && c < handleAsteroids.asteroids.Count && i < handleAsteroids.asteroids.Count)
                    {

                        //collision detection between asteroids
                        if (handleAsteroids.asteroids[c].AsteroidRect.Intersects(handleAsteroids.asteroids[i].AsteroidRect))
                        {


                            //check if the asteroids are  in the same range aka a safe assumption they are touching
                            if (Vector2.Distance(new Vector2(handleAsteroids.asteroids[c].AsteroidRect.X + handleAsteroids.asteroids[c].AsteroidRect.Width / 2, handleAsteroids.asteroids[c].AsteroidRect.Y + handleAsteroids.asteroids[c].AsteroidRect.Height / 2), new Vector2(handleAsteroids.asteroids[i].AsteroidRect.X + handleAsteroids.asteroids[i].AsteroidRect.Width / 2, handleAsteroids.asteroids[i].AsteroidRect.Y + handleAsteroids.asteroids[i].AsteroidRect.Height / 2)) <= (handleAsteroids.asteroids[c].AsteroidRect.Width / 2 + handleAsteroids.asteroids[i].AsteroidRect.Width / 2))
                            {
                                //i collided with c is bigger
                                if (handleAsteroids.asteroids[c].AsteroidRect.Width > handleAsteroids.asteroids[i].AsteroidRect.Width)
                                {
                                    //since it only goes smaller or c stops growing once it reaches a certain size
                                    //check if c is at max size if not resize
                                    if (handleAsteroids.asteroids[c].AsteroidRect.Width < 1250)
                                    {
                                        handleAsteroids.asteroids[c].AsteroidRect.Width += handleAsteroids.asteroids[i].AsteroidRect.Width / 20;
                                        handleAsteroids.asteroids[c].AsteroidRect.Height += handleAsteroids.asteroids[i].AsteroidRect.Height / 20;
                                        handleAsteroids.asteroids[c].AsteroidRect.X -= handleAsteroids.asteroids[i].AsteroidRect.Width / 20 / 2;
                                        handleAsteroids.asteroids[c].AsteroidRect.Y -= handleAsteroids.asteroids[i].AsteroidRect.Height / 20 / 2;
                                    }
                                    handleAsteroids.asteroids.RemoveAt(i);
                                }
                                //c collided with i is bigger
                                else
                                {
                                    //since it only goes smaller or i stops growing once it reaches a certain size
                                    //check if i is at max size if not resize
                                    if (handleAsteroids.asteroids[i].AsteroidRect.Width < 1250)
                                    {
                                        handleAsteroids.asteroids[i].AsteroidRect.Width += handleAsteroids.asteroids[c].AsteroidRect.Width / 20;
                                        handleAsteroids.asteroids[i].AsteroidRect.Height += handleAsteroids.asteroids[c].AsteroidRect.Height / 20;
                                        handleAsteroids.asteroids[i].AsteroidRect.X -= handleAsteroids.asteroids[c].AsteroidRect.Width / 20 / 2;
                                        handleAsteroids.asteroids[i].AsteroidRect.Y -= handleAsteroids.asteroids[c].AsteroidRect.Height / 20 / 2;
                                    }
                                    // After this removal, the remaining i iterations compare
                                    // against whichever asteroid shifted into index c.
                                    handleAsteroids.asteroids.RemoveAt(c);
                                }
                            }

                        }
                    }

                }

            }


            //Collision detection for player and the missile
            if (missile.hitPlayer)
            {
                player.Destroyed = true;
                missile.hitPlayer = false;
            }
            

            //work out where to move the camera center
            camera.Update(gameTime, new Vector2(player.PlayerRect.X + player.PlayerRect.Width / 2, player.PlayerRect.Y + player.PlayerRect.Height / 2), GraphicsDevice); //updates the camera in the camera class

            hud.Update(gameTime); //updates the hud

            //when not in the game reset the draw distances and the camera zoom
            if (!(menu.playing && intro.FinishedIntro && !intro.PlayOutro))
            { 
                stars.DrawDist = (int)(GraphicsDevice.Viewport.TitleSafeArea.Width * 0.8);
                handleAsteroids.DrawDist = GraphicsDevice.Viewport.TitleSafeArea.Width;

                camera.Zoom = 1;
            }
            if (menu.playing && intro.FinishedIntro && !intro.PlayOutro)
            {
                //FIRST COLOUR CHANGE (90% mark inclusive)
                if (player.PlayerRect.Width < 225)
                {
                    stars.DrawDist = (int)(GraphicsDevice.Viewport.Width * 0.8);
                    handleAsteroids.DrawDist = GraphicsDevice.Viewport.Width;

                    player.TerminalVelocity = 5;

                    camera.Zoom = 1;

                    missile.SpawnDistFromPlayer = 1250;

                }
                //SECOND COLOUR CHANGE (75%-90% mark- so the range is ( ] ) )
                else if (player.PlayerRect.Width >= 225 && player.PlayerRect.Width < 375)
                {
                    stars.DrawDist = (int)(GraphicsDevice.Viewport.Width * 1.15);
                    handleAsteroids.DrawDist = (int)(GraphicsDevice.Viewport.Width * 1.25);

                    player.TerminalVelocity = 5;

                    // Each update zooms out by 5% of the remaining amount and shrinks that amount
                    // to match. The total approaches 0.35 (first step 0.0175, then 0.3325
                    // remains), so the zoom tends toward 0.65 and never jumps. The amount is reset
                    // only in the menu block.
                    camera.Zoom -= AmountToZoom_1 * 0.05f;
                    AmountToZoom_1 -= AmountToZoom_1 * 0.05f;


                    handleAsteroids.MinSpawnTime = 20;
                    handleAsteroids.MaxSpawnTime = 55;

                    missile.SpawnDistFromPlayer = 1750;
                    missile.Speed = 5;
                    missile.MinSpawnTime = 4500;
                    missile.MaxSpawnTime = 9000;


                }
                //THIRD COLOUR CHANGE (40%-75% mark- so the range is ( ] ) )
                else if (player.PlayerRect.Width >= 375 && player.PlayerRect.Width < 800)
                {
                    stars.DrawDist = (int)(GraphicsDevice.Viewport.Width * 2.1);
                    handleAsteroids.DrawDist = (int)(GraphicsDevice.Viewport.Width * 2.4);

                    player.TerminalVelocity = 10;

                    handleAsteroids.MinSpawnTime = 25;
                    handleAsteroids.MaxSpawnTime = 60;

                    // The same geometric ease, adding up to 0.3 more zoom-out on top of the
                    // previous stage.
                    camera.Zoom -= AmountToZoom_2 * 0.05f;
                    AmountToZoom_2 -= AmountToZoom_2 * 0.05f;

                    missile.SpawnDistFromPlayer = 2750;
                    missile.Speed = 7;
                    missile.MinSpawnTime = 6000;
                    missile.MaxSpawnTime = 10000;


                }
                //FOURTH COLOUR CHANGE (0.1%-40% mark- so the range is ( ] ) )
                else if (player.PlayerRect.Width >= 800)
                {
                    //fade out until the win screen
                    if (GameFadeValue > 0)
                    {
                        if (!pauseMenu.paused)
                        {
                           GameFadeValue--; //deccrease fade value
                        }
                    }
                    else
                    {
                        intro.PlayOutro = true;
                    }
                }

                //fade in after reaching colour change 1 ( as in when not yet at colour change 1)
                if (player.PlayerRect.Width < 300)
                {
                    //fade in
                    if (GameFadeValue < 255 && !pauseMenu.paused)
                    {
                        GameFadeValue++; //increase fade value

                    }
                }

                //Check if player is in trial
                if (player.PlayerRect.Width >= 300)
                {

                    if (Guide.IsTrialMode)
                    {
                        //fade out until the buy game screen
                        if (GameFadeValue > 0)
                        {
                            if (!pauseMenu.paused)
                            {
                                GameFadeValue--; //deccrease fade value
                            }
                        }
                        else
                        {
                            FinishedTrial = true;
                            menu.TrialFade = 255;
                            intro.FinishedOutro = true;
                        }
                    }

                }

                
            }
            
            //once the outro is done or the game finished trial or the player exited to menu then it will reset all the variables
            if (intro.FinishedOutro || pauseMenu.ExitToMenu || FinishedTrial)
            {
                menu.playing = false;
                menu.fade = true;
                menu.fadeIn = true;
                intro.FinishedOutro = false;
                intro.PlayOutro = false;
                intro.FinishedIntro = false;
                intro.IntroRunTime = 0;
                intro.OutroRunTime = 0;
                intro.PlutoFadeColor = 255;
                GameFadeValue = 0;
                pauseMenu.ExitToMenu = false;
                FinishedTrial = false;
                leftStartingArea = false;
                TimeInStartingArea = 0;
                DisplayMovementTip = false;
                RespawnedOnce = false;
                AButtonFadeValue = 0;
                DisplayAButton = false;
                DestroyedTimer = 0;

                player.RespawnedOnce = false;

                missile.hitPlayer = false;
                missile.Speed = 5;
                missile.MinSpawnTime = 4000;
                missile.MaxSpawnTime = 8000;
                missile.StartSpawning = false;

                missile.TextTime = 0;
                missile.Text1Fade = 0;
                missile.Text2Fade = 0;
                missile.Text3Fade = 0;

                missile.CurSpawnTime = 10500;
                missile.SpawnDistFromPlayer = 1250;

                // The three missile lists are each removed at the same index, which keeps their
                // entries aligned.
                for (int i = 0; i < handleAsteroids.asteroids.Count; i++)
                {
                    handleAsteroids.asteroids.RemoveAt(i);

                }

                // Stars get back their size from StarScale at their current positions.
                for (int i = 0; i < stars.StarRect.Count; i++)
                {
                    stars.StarRect[i] = new Rectangle(stars.StarRect[i].X, stars.StarRect[i].Y, stars.StarScale[i], stars.StarScale[i]);
                }
                for (int i = 0; i < missile.pos.Count; i++)
                {
                    missile.rotation.RemoveAt(i);
                    missile.pos.RemoveAt(i);
                    missile.explosionEffect.RemoveAt(i);

                }

            }
            //if the player is in the menu then reset them
            if (!menu.playing)
            {
                //resets player character and variables
                player.PlayerRect = new Rectangle(-15, -15, 30, 30);
                player.TerminalVelocity = 5;
                player.Current_X_Velocity = 0;
                player.Current_Y_Velocity = 0;
                player.CurrentXAccelerationSecond = 0;
                player.CurrentYAccelerationSecond = 0;
                player.AccelerationSecond = 7; //the acceleration of player when stopping and starting
                player.DecelerationY = 0;
                player.DecelerationX = 0;
                player.CurrentSecondX = 0;
                player.CurrentSecondY = 0;
                player.DecelerationSecond = 45; //the deccelration of player when stopping and starting
                player.Destroyed = false;
                player.DestroyedTick = true;

                //reset the asteroids
                intro.PlutoFadeColor = 255;

                handleAsteroids.MinSpawnTime = 15;
                handleAsteroids.MaxSpawnTime = 35;
                AmountToZoom_1 = 0.35f;
                AmountToZoom_2 = 0.3f;
                leftStartingArea = false;
                TimeInStartingArea = 0;
                DisplayMovementTip = false;
                RespawnedOnce = false;
                AButtonFadeValue = 0;
                DisplayAButton = false;
                DestroyedTimer = 0;

                player.RespawnedOnce = false;

                //reset intro and outro
                intro.IntroRunTime = 0;
                intro.OutroRunTime = 0;

                //reset missile
                missile.hitPlayer = false;
                missile.Speed = 5;
                missile.MinSpawnTime = 4000;
                missile.MaxSpawnTime = 8000;
                missile.StartSpawning = false;

                missile.TextTime = 0;
                missile.Text1Fade = 0;
                missile.Text2Fade = 0;
                missile.Text3Fade = 0;

                missile.CurSpawnTime = 10500;

                missile.SpawnDistFromPlayer = 1250;
                missile.HitAsteroid = -1;

                for (int i = 0; i < handleAsteroids.asteroids.Count; i++)
                {
                    handleAsteroids.asteroids.RemoveAt(i);

                }

                for (int i = 0; i < stars.StarRect.Count; i++)
                {
                    stars.StarRect[i] = new Rectangle(stars.StarRect[i].X, stars.StarRect[i].Y, stars.StarScale[i], stars.StarScale[i]);
                }
                for (int i = 0; i < missile.pos.Count; i++)
                {
                    missile.rotation.RemoveAt(i);
                    missile.pos.RemoveAt(i);
                    missile.explosionEffect.RemoveAt(i);

                }
                //fade out the movment tip
                if (MovementInstructionFadeValue > 0)
                {
                    MovementInstructionFadeValue -= 5;
                }

                //fade out the A2IC
                if (AButtonFadeValue > 0)
                {
                    AButtonFadeValue -= 5;
                }
            }


            base.Update(gameTime);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);

            if (!intro.PlayOutro && menu.playing && intro.FinishedIntro)
            {
                stars.Draw(spriteBatch, camera); //draws stars
            }
            // World objects are drawn only during active play, not during the intro or outro.
            if (menu.playing && intro.FinishedIntro && !intro.PlayOutro)
            {
                player.Draw(spriteBatch, camera); //draws player

                handleAsteroids.Draw(spriteBatch, camera); //draws asteroids

                missile.Draw(spriteBatch, camera); //draws missile

            }
            hud.Draw(spriteBatch); //draws the hud (fade)



            // Begin without the camera, so the hints draw in screen coordinates above the world.
            spriteBatch.Begin(); //begin drawing in content

            //draws the movment tip
            if (MovementInstructionFadeValue > 0)
            {
                // XNA 4 blends with premultiplied alpha by default, so scaling all four channels
                // together fades the icon to transparent.
                spriteBatch.Draw(L_Thumbstick, new Rectangle(107, 65, 30, 30), new Color(MovementInstructionFadeValue, MovementInstructionFadeValue, MovementInstructionFadeValue, MovementInstructionFadeValue));
                // The spaces in the text leave the gap where the thumbstick icon is drawn at x
                // 107.
                spriteBatch.DrawString(font, "Use     To Move", new Vector2(55, 65), new Color(MovementInstructionFadeValue, MovementInstructionFadeValue, MovementInstructionFadeValue, MovementInstructionFadeValue));
            }

            //draws the A2IC
            if (AButtonFadeValue > 0)
            {
                spriteBatch.Draw(AButton, new Rectangle(129, 85, 30, 30), new Color(AButtonFadeValue, AButtonFadeValue, AButtonFadeValue, AButtonFadeValue));
                spriteBatch.DrawString(font, "Press     To Respawn", new Vector2(55, 85), new Color(AButtonFadeValue, AButtonFadeValue, AButtonFadeValue, AButtonFadeValue));
            }

            spriteBatch.End(); //stop drawing


            //intro outro
            if (menu.playing && (!intro.FinishedIntro || (intro.PlayOutro && !intro.FinishedOutro)))
            {

                intro.Draw(spriteBatch);//draws intro/outro

            }


            //play
            if (!intro.PlayOutro && menu.playing && intro.FinishedIntro)
            {
                pauseMenu.Draw(spriteBatch); //draws in game pause menu
            }
            // The menu is drawn last, over everything else, including during its fades.
            menu.Draw(spriteBatch); //draw the menu



            base.Draw(gameTime); //draw content there aswell
            
        }
    }
}
