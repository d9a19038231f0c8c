/*
 * Tests run against one shared game through GameDriver. They check star sizes in play and on the
 * menu, star culling by draw distance, and the width of the HUD meter. Render draws into an
 * offscreen 1280x720 target cleared to black and reads back the pixels, so an assertion can test
 * single pixels. Tests that change shared state copy or hold the old values and put them back in
 * finally blocks.
 */
using System.Collections.Generic;
using Don_t_Die_Pluto.StandardGameEssentials;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Don_t_Die_Pluto.Tests
{
    /// <summary>
    /// Every class in the "game" collection gets the same GameDriver fixture, so state one test
    /// leaves behind is seen by the next.
    /// </summary>
    [Collection("game")]
    public class StarsAndHudTests
    {
        readonly GameDriver game;
        readonly Stars stars;

        public StarsAndHudTests(GameDriver game)
        {
            this.game = game;
            stars = game.Get<Stars>("stars");
        }

        /// <summary>Draws into a 1280x720 target and returns its pixels.</summary>
        Color[] Render(System.Action<SpriteBatch> draw)
        {
            GraphicsDevice device = game.Game.GraphicsDevice;
            using (RenderTarget2D target = new RenderTarget2D(device, 1280, 720))
            {
                device.SetRenderTarget(target);
                device.Clear(Color.Black);
                draw(game.Get<SpriteBatch>("spriteBatch"));
                // Unbinding the target sends later drawing back to the back buffer before the
                // pixels are read from the target.
                device.SetRenderTarget(null);
                Color[] pixels = new Color[1280 * 720];
                target.GetData(pixels);
                return pixels;
            }
        }

        [Fact]
        public void InPlayStarsGrowWithThePlanetAndTheMenuGivesTheirSizeBack()
        {
            game.Play();
            // The player rectangle is 200 by 200 and centred on the origin.
            game.Get<Player>("player").PlayerRect = new Rectangle(-100, -100, 200, 200);
            game.Frames(1);
            // After one frame of play, each star is expected to be two pixels wider than its
            // scale.
            for (int i = 0; i < stars.StarRect.Count; i++)
                Assert.Equal(stars.StarScale[i] + 2, stars.StarRect[i].Width);

            game.ToMenu();
            for (int i = 0; i < stars.StarRect.Count; i++)
                Assert.Equal(stars.StarScale[i], stars.StarRect[i].Height);
        }

        [Fact]
        public void OnlyStarsWithinDrawDistOfThePlanetAreDrawn()
        {
            // These copies let the finally block restore the star lists that later tests depend
            // on.
            List<Rectangle> rects = new List<Rectangle>(stars.StarRect);
            List<int> scales = new List<int>(stars.StarScale);
            try
            {
                stars.StarRect.Clear();
                stars.StarScale.Clear();
                stars.StarRect.Add(new Rectangle(100, 0, 4, 4));
                stars.StarRect.Add(new Rectangle(400, 0, 4, 4));
                stars.StarScale.AddRange(new[] { 4, 4 });
                stars.Update(new Rectangle(-15, -15, 30, 30), 255, 0);
                stars.DrawDist = 300;
                Camera camera = game.Get<Camera>("camera");
                camera.Zoom = 1;
                camera.Update(new GameTime(), Vector2.Zero, game.Game.GraphicsDevice);

                Color[] pixels = Render(batch => stars.Draw(batch, camera));
                // With zoom 1 and the camera at zero, the asserts map world (100,0) to the centre
                // pixel (742,362) of the first 4x4 star. The second star lies 400 out, past
                // DrawDist 300, so pixel (1042,362) stays black.
                Assert.Equal(Color.White, pixels[362 * 1280 + 742]);
                Assert.Equal(Color.Black, pixels[362 * 1280 + 1042]);
            }
            finally
            {
                stars.StarRect.Clear();
                stars.StarRect.AddRange(rects);
                stars.StarScale.Clear();
                stars.StarScale.AddRange(scales);
            }
        }

        [Fact]
        public void TheHudDrawsTheMeterAtTheCountersWidth()
        {
            HUD hud = game.Get<HUD>("hud");
            Texture2D border = GameDriver.Get<Texture2D>(hud, "RespectMeterBorderTexture");
            Texture2D meter = GameDriver.Get<Texture2D>(hud, "RespectMeterTexture");
            using (Texture2D clear = new Texture2D(game.Game.GraphicsDevice, 1, 1))
            using (Texture2D white = new Texture2D(game.Game.GraphicsDevice, 1, 1))
            {
                clear.SetData(new[] { Color.Transparent });
                white.SetData(new[] { Color.White });
                try
                {
                    // The transparent border texture means only the white meter can change the
                    // pixels.
                    GameDriver.Set(hud, "RespectMeterBorderTexture", clear);
                    GameDriver.Set(hud, "RespectMeterTexture", white);
                    GameDriver.Set(hud, "CurrentRespectMeterWidth", 120);

                    Color[] pixels = Render(batch => hud.Draw(batch));
                    // The asserts bracket the meter's right edge at width 120: column 129 is lit
                    // and column 131 is not.
                    Assert.Equal(Color.White, pixels[20 * 1280 + 129]);
                    Assert.Equal(Color.Black, pixels[20 * 1280 + 131]);
                }
                finally
                {
                    GameDriver.Set(hud, "RespectMeterBorderTexture", border);
                    GameDriver.Set(hud, "RespectMeterTexture", meter);
                }
            }
        }
    }
}
