/*
 * Checks planet play in a live game: eating and being destroyed by asteroids, controller
 * deceleration, and respawning with its hint. AddAsteroid puts a square asteroid straight into the
 * game's list for the next frame to handle.
 */
using Don_t_Die_Pluto.StandardGameEssentials;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Don_t_Die_Pluto.Tests
{
    [Collection("game")]
    public class PlayTests
    {
        readonly GameDriver game;
        readonly Player player;
        readonly HandleAsteroids handleAsteroids;

        public PlayTests(GameDriver game)
        {
            this.game = game;
            player = game.Get<Player>("player");
            handleAsteroids = game.Get<HandleAsteroids>("handleAsteroids");
        }

        Asteroids AddAsteroid(int x, int y, int size)
        {
            Asteroids asteroid = new Asteroids();
            asteroid.Load(game.Get<Texture2D>("asteroidTexture"), new Rectangle(x, y, size, size), 0, 0);
            handleAsteroids.asteroids.Add(asteroid);
            return asteroid;
        }

        [Fact]
        public void ThePlanetEatsSmallerAsteroidsAndABiggerOneDestroysIt()
        {
            game.Play();
            player.PlayerRect = new Rectangle(-100, -100, 200, 200);
            Asteroids eaten = AddAsteroid(-60, -60, 120);
            game.Frames(1);
            Assert.DoesNotContain(eaten, handleAsteroids.asteroids);
            // Eating a 120-wide asteroid takes a 200-wide planet to 212, and the 40-wide one below
            // adds 4. Both gains are a tenth of the eaten asteroid's width.
            Assert.Equal(212, player.PlayerRect.Width);

            AddAsteroid(-20, -20, 40);
            game.Frames(1);
            Assert.Equal(216, player.PlayerRect.Width);
            Assert.False(player.Destroyed);

            // A 300-wide asteroid is wider than the 216-wide planet, so the planet is destroyed
            // instead of eating it.
            AddAsteroid(-150, -150, 300);
            game.Frames(1);
            Assert.True(player.Destroyed);
        }

        [Fact]
        public void WithTheStickReleasedTheControllerMovementSlowsThePlanetEveryWay()
        {
            game.Play();
            // With the stick released, each velocity should move one step toward zero for both
            // signs.
            player.DecelerationX = -1;
            player.DecelerationY = -1;
            foreach (int speed in new[] { -3, 3 })
            {
                player.Current_X_Velocity = speed;
                player.Current_Y_Velocity = speed;
                player.HandleControllerMovement();
                Assert.Equal(speed - System.Math.Sign(speed), player.Current_X_Velocity);
                Assert.Equal(speed - System.Math.Sign(speed), player.Current_Y_Velocity);
            }
        }

        [Fact]
        public void TheRespawnHintShowsOnceAndRBringsThePlanetBackInsideTheField()
        {
            game.Play();
            AddAsteroid(3000, 3000, 10);
            player.Destroyed = true;
            // The timer is set so the respawn hint appears within two frames.
            GameDriver.Set(game.Game, "DestroyedTimer", 5500);
            game.Frames(2);
            Assert.True(game.Get<int>("AButtonFadeValue") > 0);

            game.Keys(Keys.R);
            game.Frames(1);
            game.Keys();
            Assert.False(player.Destroyed);
            // The respawned planet lands well inside the star field's bounds on both axes.
            Assert.InRange(player.PlayerRect.X, -8500, 8515);
            Assert.InRange(player.PlayerRect.Y, -8500, 8515);

            player.Destroyed = true;
            GameDriver.Set(game.Game, "DestroyedTimer", 5500);
            game.Frames(60);
            // The hint shows only once: after a second destruction its fade stays at 0.
            Assert.Equal(0, game.Get<int>("AButtonFadeValue"));
        }
    }
}
