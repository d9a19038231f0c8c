using Don_t_Die_Pluto.StandardGameEssentials;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Don_t_Die_Pluto.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        readonly GameDriver game;
        readonly Menu menu;
        readonly Intro intro;
        readonly PauseMenu pauseMenu;
        readonly Player player;

        public MenuTests(GameDriver game)
        {
            this.game = game;
            menu = game.Get<Menu>("menu");
            intro = game.Get<Intro>("intro");
            pauseMenu = game.Get<PauseMenu>("pauseMenu");
            player = game.Get<Player>("player");
        }

        [Fact]
        public void ConfirmOnPlayFadesTheMenuOutAndStartsTheIntro()
        {
            game.ToMenu();
            game.Keys(Keys.Space);
            game.Frames(1);
            game.Keys();
            // One frame of Space on the first row starts the fade-out but does not yet start play.
            Assert.True(menu.fadeOut);
            Assert.False(menu.playing);

            // A FadeColor of 4 cuts the remaining fade short, so four frames are enough for play
            // and the intro to begin.
            GameDriver.Set(menu, "FadeColor", 4);
            game.Frames(4);
            Assert.True(menu.playing);
            Assert.False(intro.FinishedIntro);
            Assert.True(intro.IntroRunTime > 0);
        }

        [Fact]
        public void QuitSetsQuitAndInTrialUnlockNeitherQuitsNorPlays()
        {
            Assert.True(Guide.IsTrialMode);
            game.ToMenu();
            game.Tap(Keys.Down);
            game.Keys(Keys.Space);
            game.Frames(1);
            game.Keys();
            game.Frames(1);
            Assert.False(menu.Quit);
            Assert.False(menu.fadeOut);
            Assert.False(menu.playing);

            game.Tap(Keys.Down);
            game.Keys(Keys.Space);
            game.Frames(1);
            game.Keys();
            Assert.True(menu.Quit);
            // Cleared because the game is shared with the tests that run after this one.
            menu.Quit = false;
        }

        [Fact]
        public void InTheFullGameRowOneQuits()
        {
            // In the full game, the same two Downs reach a row that sets Quit.
            Guide.SetTrialModeForTest(false);
            try
            {
                game.ToMenu();
                game.Tap(Keys.Down);
                game.Tap(Keys.Down);
                game.Keys(Keys.Space);
                game.Frames(1);
                game.Keys();
                Assert.True(menu.Quit);
                menu.Quit = false;
            }
            finally
            {
                Guide.SetTrialModeForTest(true);
            }
        }

        [Fact]
        public void AFaceButtonShowsTheSkipPromptThenYSkipsTheIntro()
        {
            game.ToMenu();
            // Setting playing directly starts the intro without the menu's fade-out.
            menu.playing = true;
            game.Frames(1);
            game.Tap(GameDriver.A);
            // A face button raises the skip prompt without skipping, so IntroRunTime stays under
            // 1000.
            Assert.True(GameDriver.Get<int>(intro, "SkipFadeValue") > 0);
            Assert.True(intro.IntroRunTime < 1000);

            game.Tap(GameDriver.Y);
            // Y moves IntroRunTime into a narrow window the intro jumps to.
            Assert.InRange(intro.IntroRunTime, 89000, 89100);

            // Pushing the time further lets ten frames finish the intro.
            intro.IntroRunTime = 93400;
            game.Frames(10);
            Assert.True(intro.FinishedIntro);
        }

        [Fact]
        public void StartPausesAndMenuThenYesReturnsToTheTitle()
        {
            game.Play();
            game.Tap(GameDriver.Start);
            Assert.True(pauseMenu.paused);

            // The overlay ignores Down for a while after opening, so the test waits 15 frames
            // first. S and A then open the confirmation.
            game.Frames(15);
            game.Tap(Keys.S);
            game.Tap(GameDriver.A);
            Assert.True(pauseMenu.AreYouSure_Open);
            Assert.True(menu.playing);

            // The confirmation has its own wait before Down counts. After it, S and A choose the
            // answer that leaves play.
            game.Frames(17);
            game.Tap(Keys.S);
            game.Tap(GameDriver.A);
            Assert.False(menu.playing);
            Assert.False(pauseMenu.paused);
        }

        [Fact]
        public void BeforeTheOverlayArmsDownIsIgnoredSoAResumesAndBResumesToo()
        {
            game.Play();
            game.Tap(GameDriver.Start);
            // Without the wait, S is ignored, so A acts on the first row and resumes play.
            game.Tap(Keys.S);
            game.Tap(GameDriver.A);
            Assert.False(pauseMenu.AreYouSure_Open);
            Assert.False(pauseMenu.paused);

            game.Tap(GameDriver.Start);
            Assert.True(pauseMenu.paused);
            game.Tap(GameDriver.B);
            Assert.False(pauseMenu.paused);
            Assert.True(menu.playing);
        }

        [Fact]
        public void InTrialAPlanet300WideFadesOutToTheMenuWithTrialFinished()
        {
            game.Play();
            // A 300-wide planet ends the trial. A GameFadeValue of 3 shortens the game's fade so
            // five frames finish it.
            player.PlayerRect = new Rectangle(-150, -150, 300, 300);
            GameDriver.Set(game.Game, "GameFadeValue", 3);
            game.Frames(5);
            Assert.False(menu.playing);
            Assert.False(intro.PlayOutro);
            // The trial-finished fade has started but is not yet at full.
            Assert.InRange(menu.TrialFade, 200, 254);
        }

        [Fact]
        public void InTheFullGameAPlanet800WidePlaysTheOutroThenReturnsToTheMenu()
        {
            Guide.SetTrialModeForTest(false);
            try
            {
                game.Play();
                player.PlayerRect = new Rectangle(-400, -400, 800, 800);
                GameDriver.Set(game.Game, "GameFadeValue", 3);
                game.Frames(5);
                Assert.True(intro.PlayOutro);
                Assert.True(menu.playing);

                game.Frames(3);
                Assert.True(intro.OutroRunTime > 0);
                // Near the end of the outro, so two frames finish it.
                intro.OutroRunTime = 50990;
                game.Frames(2);
                Assert.False(menu.playing);
                Assert.False(intro.PlayOutro);
                Assert.Equal(0, menu.TrialFade);
            }
            finally
            {
                Guide.SetTrialModeForTest(true);
            }
        }
    }
}
