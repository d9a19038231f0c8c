// Stand-in for the Xbox 360 controller that machines without one lack. When SDL reports no
// joystick, it attaches one SDL virtual game controller (MonoGame's PlayerIndex.One) before
// MonoGame starts SDL, and holds its buttons down while keys are down:
// Enter = Start, Space = A, B = B, X = X, Y = Y. Sticks and d-pad stay unmapped.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Don_t_Die_Pluto
{
    static class VirtualGamePad
    {
        const string Sdl = "libSDL2-2.0.so.0";
        const uint SDL_INIT_JOYSTICK = 0x200, SDL_INIT_GAMECONTROLLER = 0x2000;
        const uint SDL_KEYDOWN = 0x300, SDL_KEYUP = 0x301;

        [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
        delegate int EventFilter(IntPtr userdata, IntPtr sdlEvent);

        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_Init(uint flags);
        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_NumJoysticks();
        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl, CallingConvention = CallingConvention.Cdecl)]
        static extern void SDL_AddEventWatch(EventFilter filter, IntPtr userdata);

        static IntPtr joystick;
        // Kept in a static field so the callback handed to SDL is never collected.
        static EventFilter watch;

        [ModuleInitializer]
        internal static void Attach()
        {
            try
            {
                if (SDL_Init(SDL_INIT_JOYSTICK | SDL_INIT_GAMECONTROLLER) != 0 || SDL_NumJoysticks() > 0)
                    return;
                // Type 1 is a game controller: 6 axes, 15 buttons, no hats.
                int index = SDL_JoystickAttachVirtual(1, 6, 15, 0);
                if (index < 0)
                    return;
                joystick = SDL_JoystickOpen(index);
                watch = OnEvent;
                SDL_AddEventWatch(watch, IntPtr.Zero);
            }
            catch (DllNotFoundException)
            {
            }
        }

        static int OnEvent(IntPtr userdata, IntPtr sdlEvent)
        {
            uint type = (uint)Marshal.ReadInt32(sdlEvent);
            if (type == SDL_KEYDOWN || type == SDL_KEYUP)
            {
                int button = ButtonFor(Marshal.ReadInt32(sdlEvent, 16));
                if (button >= 0)
                    SDL_JoystickSetVirtualButton(joystick, button, (byte)(type == SDL_KEYDOWN ? 1 : 0));
            }
            return 1;
        }

        // SDL scancodes to SDL game controller buttons.
        static int ButtonFor(int scancode)
        {
            switch (scancode)
            {
                case 40: return 6; // Return: Start
                case 44: return 0; // Space: A
                case 5: return 1;  // B: B
                case 27: return 2; // X: X
                case 28: return 3; // Y: Y
                default: return -1;
            }
        }
    }
}
