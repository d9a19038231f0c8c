/*
 * Test fixture that owns one Main shared by every test in the "game" collection. Each test
 * inherits whatever state the previous one left and must set what it relies on. Fields are read
 * and written by name through reflection. Keys go through MonoGame's keyboard and buttons through
 * the SDL virtual controller. ToMenu and Play set state flags directly instead of playing through
 * fades.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace Don_t_Die_Pluto.Tests
{
    /// <summary>
    /// Runs the real game one frame at a time. Keys go through MonoGame's keyboard state and
    /// buttons through the SDL virtual controller that the stand-in attached.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern void SDL_JoystickUpdate();

        /// <summary>
        /// SDL game controller button numbers, the same ones VirtualGamePad maps keys to.
        /// </summary>
        public const int A = 0, B = 1, X = 2, Y = 3, Start = 6;
        /// <summary>
        /// Finds instance fields, public or private; static fields are not found with these flags.
        /// </summary>
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        internal readonly Main Game;
        readonly IntPtr pad;

        public GameDriver()
        {
            Game = new Main();
            Game.RunOneFrame();
            // Device 0 is the virtual controller that VirtualGamePad attached when no real
            // joystick was present.
            pad = SDL_JoystickOpen(0);
        }

        public void Dispose()
        {
            Game.Dispose();
        }

        public static T Get<T>(object o, string name)
        {
            // Looks up the exact field name on the runtime type, so a renamed field fails here at
            // run time rather than at compile time.
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static void Set(object o, string name, object value)
        {
            o.GetType().GetField(name, Any).SetValue(o, value);
        }

        public T Get<T>(string name)
        {
            return Get<T>(Game, name);
        }

        public void Frames(int n)
        {
            for (int i = 0; i < n; i++)
                Game.RunOneFrame();
        }

        public void Keys(params Keys[] keys)
        {
            // Calls MonoGame's non-public Keyboard.SetKeys. Calling Keys() with no arguments
            // releases every key.
            typeof(Keyboard).GetMethod("SetKeys", BindingFlags.Static | BindingFlags.NonPublic)
                .Invoke(null, new object[] { new List<Keys>(keys) });
        }

        public void Button(int button, bool down)
        {
            SDL_JoystickSetVirtualButton(pad, button, (byte)(down ? 1 : 0));
            // Pumps SDL so the next frame reads the new button state.
            SDL_JoystickUpdate();
        }

        /// <summary>Presses for one frame, then releases for one.</summary>
        public void Tap(int button)
        {
            Button(button, true);
            Frames(1);
            Button(button, false);
            Frames(1);
        }

        public void Tap(Keys key)
        {
            Keys(key);
            Frames(1);
            Keys();
            Frames(1);
        }

        /// <summary>Back on the title menu, faded in and waiting for input.</summary>
        public void ToMenu()
        {
            // Releases every key and all 15 buttons so nothing held from an earlier test acts on
            // the menu.
            Keys();
            for (int b = 0; b < 15; b++)
                Button(b, false);
            // Leaves play through the pause menu's exit flag. The lines after it cut the menu's
            // fades short.
            Set(Get<PauseMenu>("pauseMenu"), "ExitToMenu", true);
            Frames(1);
            Menu menu = Get<Menu>("menu");
            Set(menu, "FadeColor", 255);
            Set(menu, "CurSelected", 0);
            menu.fade = false;
            menu.fadeIn = false;
            menu.TrialFade = 0;
            Frames(1);
        }

        /// <summary>From the menu straight into play, as when the intro has ended.</summary>
        public void Play()
        {
            ToMenu();
            Get<Menu>("menu").playing = true;
            Get<StandardGameEssentials.Intro>("intro").FinishedIntro = true;
            // Empties the field and removes any missiles so each play test starts from a known
            // board.
            Get<StandardGameEssentials.HandleAsteroids>("handleAsteroids").asteroids.Clear();
            StandardGameEssentials.Missile missile = Get<StandardGameEssentials.Missile>("missile");
            missile.pos.Clear();
            missile.rotation.Clear();
            missile.explosionEffect.Clear();
            Frames(1);
        }
    }

    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameDriver> { }
}
