/*
 * Spawns missiles at chosen distances in a live game and checks what follows from each hit. The
 * checks cover asteroid splitting, the planet's destruction and burst, the warning-line timing,
 * and the paused spawn countdown. Each test clears the board with Play and sets the spawn timer to
 * 1 so a missile appears on the next frame.
 */
using System.Linq;
using Don_t_Die_Pluto.StandardGameEssentials;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace Don_t_Die_Pluto.Tests
{
    [Collection("game")]
    public class MissileTests
    {
        readonly GameDriver game;
        readonly Missile missile;
        readonly Player player;
        readonly HandleAsteroids handleAsteroids;

        public MissileTests(GameDriver game)
        {
            this.game = game;
            missile = game.Get<Missile>("missile");
            player = game.Get<Player>("player");
            handleAsteroids = game.Get<HandleAsteroids>("handleAsteroids");
        }

        [Fact]
        public void AMissileReachingAnAsteroidSplitsItIntoAThirdInTheMiddle()
        {
            game.Play();
            // 300 units out with the timer at 1, so one frame spawns exactly one missile.
            missile.SpawnDistFromPlayer = 300;
            missile.CurSpawnTime = 1;
            game.Frames(1);
            Vector2 at = Assert.Single(missile.pos);

            Asteroids asteroid = new Asteroids();
            // A 90-wide asteroid centred on the missile. After one more frame the missile has
            // moved only 5 units, so it is still inside.
            asteroid.Load(game.Get<Texture2D>("asteroidTexture"), new Rectangle((int)at.X - 45, (int)at.Y - 45, 90, 90), 0, 0);
            handleAsteroids.asteroids.Add(asteroid);
            game.Frames(1);

            Assert.DoesNotContain(asteroid, handleAsteroids.asteroids);
            // The split leaves one 30-wide piece in the middle third, offset 30 from the hit
            // asteroid's corner on each axis.
            Asteroids fragment = handleAsteroids.asteroids.Single(a => a.AsteroidRect.Width == 30);
            Rectangle hit = asteroid.AsteroidRect;
            Assert.Equal(new Rectangle(hit.X + 30, hit.Y + 30, 30, 30), fragment.AsteroidRect);
            // The game put HitAsteroid back to -1 after splitting.
            Assert.Equal(-1, missile.HitAsteroid);
            Assert.True(missile.explosionEffect[0].Active);
        }

        [Fact]
        public void AMissileReachingThePlanetDestroysItAndItsBurstEnds()
        {
            game.Play();
            missile.SpawnDistFromPlayer = 40;
            missile.CurSpawnTime = 1;
            // Spawning 40 away puts the missile on the planet within a few frames. The loop stops
            // as soon as the planet is destroyed, after at most 20 frames.
            for (int i = 0; i < 20 && !player.Destroyed; i++)
                game.Frames(1);
            Assert.True(player.Destroyed);
            // The test expects hitPlayer to be false again once the planet is destroyed.
            Assert.False(missile.hitPlayer);

            ParticleEffect burst = GameDriver.Get<ParticleEffect>(player, "DestroyedEffect");
            game.Frames(1);
            Assert.True(burst.Active);
            // 90 frames outlast the planet's burst. The missile's own burst, 85 updates at a step
            // of -3, has also ended, so the missile is gone.
            game.Frames(90);
            Assert.False(burst.Active);
            Assert.Empty(missile.pos);
        }

        [Fact]
        public void TheWarningLinesFadeInTurnBeforeTheFirstMissile()
        {
            game.Play();
            game.Frames(10);
            Assert.True(missile.Text1Fade > 0);
            Assert.Equal(0, missile.Text2Fade);

            // Jumping TextTime moves into the next window. 60 frames exceed the 51 steps each line
            // needs to fade fully in or out.
            missile.TextTime = 3500;
            game.Frames(60);
            Assert.Equal(0, missile.Text1Fade);
            Assert.Equal(255, missile.Text2Fade);

            missile.TextTime = 7000;
            game.Frames(60);
            Assert.Equal(0, missile.Text2Fade);
            Assert.Equal(255, missile.Text3Fade);
            Assert.Empty(missile.pos);
            Assert.False(missile.StartSpawning);

            missile.TextTime = 10500;
            // With the timer at 1, the next frame spawns a missile, which stops the TextTime
            // count.
            missile.CurSpawnTime = 1;
            game.Frames(60);
            Assert.True(missile.StartSpawning);
            Assert.Equal(0, missile.Text3Fade);
        }

        [Fact]
        public void ADestroyedPlanetGetsNoNewMissile()
        {
            game.Play();
            player.Destroyed = true;
            missile.CurSpawnTime = 1;
            game.Frames(10);
            Assert.Empty(missile.pos);
            // The countdown stays at 1 for the whole time the planet is destroyed.
            Assert.Equal(1, missile.CurSpawnTime);

            player.Destroyed = false;
            game.Frames(1);
            Assert.Single(missile.pos);
        }
    }
}
