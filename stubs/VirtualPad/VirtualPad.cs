// Stand-in controller for machines that have no gamepad. It starts the real game and attaches an
// SDL virtual game controller, through the SDL library that MonoGame loaded, which MonoGame then
// reads as player one. A script holds its buttons and sticks frame by frame, and each vibration
// change that the game sends is printed as "rumble LOW HIGH".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using French_Maids;
using Microsoft.Xna.Framework;

namespace VirtualPad
{
    public unsafe class ScriptedGame : Game1
    {
        // SDL's game controller buttons and axes, in SDL's order.
        static readonly string[] ButtonNames = { "A", "B", "X", "Y", "Back", "Guide", "Start", "LeftStick", "RightStick", "LeftShoulder", "RightShoulder", "DPadUp", "DPadDown", "DPadLeft", "DPadRight" };
        static readonly string[] AxisNames = { "LeftX", "LeftY", "RightX", "RightY", "LeftTrigger", "RightTrigger" };

        [StructLayout(LayoutKind.Sequential)]
        struct VirtualJoystickDesc
        {
            public ushort version, type, naxes, nbuttons, nhats, vendor_id, product_id, padding;
            public uint button_mask, axis_mask;
            public IntPtr name, userdata, Update, SetPlayerIndex, Rumble, RumbleTriggers, SetLED, SendEffect;
        }

        protected readonly Dictionary<int, string[]> steps = new Dictionary<int, string[]>();
        readonly IntPtr sdl;
        readonly int deviceIndex;
        readonly IntPtr joystick;
        public int Frame { get; private set; }

        // The script: one line per step, "FRAME NAMES...", '#' starting a comment.
        public ScriptedGame(string script)
        {
            foreach (var line in script.Split('\n'))
            {
                var words = line.Split('#')[0].Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length > 0)
                    steps[int.Parse(words[0])] = words[1..];
            }
            sdl = (IntPtr)typeof(Game).Assembly.GetType("Sdl").GetField("NativeLibrary").GetValue(null);
            var desc = new VirtualJoystickDesc
            {
                version = 1,
                type = 1, // SDL_JOYSTICK_TYPE_GAMECONTROLLER
                naxes = (ushort)AxisNames.Length,
                nbuttons = (ushort)ButtonNames.Length,
                name = Marshal.StringToHGlobalAnsi("Virtual Pad"),
                Rumble = (IntPtr)(delegate* unmanaged[Cdecl]<IntPtr, ushort, ushort, int>)&Rumble,
            };
            deviceIndex = ((delegate* unmanaged[Cdecl]<VirtualJoystickDesc*, int>)Export("SDL_JoystickAttachVirtualEx"))(&desc);
            if (deviceIndex < 0)
                throw new InvalidOperationException("SDL could not attach the virtual pad");
            joystick = ((delegate* unmanaged[Cdecl]<int, IntPtr>)Export("SDL_JoystickOpen"))(deviceIndex);
        }

        IntPtr Export(string name)
        {
            return NativeLibrary.GetExport(sdl, name);
        }

        [UnmanagedCallersOnly(CallConvs = new[] { typeof(CallConvCdecl) })]
        static int Rumble(IntPtr userdata, ushort low, ushort high)
        {
            Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "rumble {0:F2} {1:F2}", low / 65535f, high / 65535f));
            return 0;
        }

        protected override void Update(GameTime gameTime)
        {
            if (steps.TryGetValue(Frame, out var names))
                Hold(names);
            Frame++;
            base.Update(gameTime);
        }

        // Holds the named buttons and stick values, and releases all others.
        void Hold(string[] names)
        {
            var buttons = new byte[ButtonNames.Length];
            var axes = new short[AxisNames.Length];
            foreach (var name in names)
            {
                var parts = name.Split('=');
                if (name == "quit")
                    Exit();
                else if (parts.Length == 2 && Array.IndexOf(AxisNames, parts[0]) >= 0)
                {
                    // Values are as the game reads them, Y up; SDL's Y axes point down.
                    var value = float.Parse(parts[1], CultureInfo.InvariantCulture) * (parts[0].EndsWith("Y") ? -32767 : 32767);
                    axes[Array.IndexOf(AxisNames, parts[0])] = (short)Math.Clamp(value, -32767, 32767);
                }
                else if (Array.IndexOf(ButtonNames, name) >= 0)
                    buttons[Array.IndexOf(ButtonNames, name)] = 1;
                else
                    throw new ArgumentException("unknown button or stick in the script: " + name);
            }
            var setButton = (delegate* unmanaged[Cdecl]<IntPtr, int, byte, int>)Export("SDL_JoystickSetVirtualButton");
            var setAxis = (delegate* unmanaged[Cdecl]<IntPtr, int, short, int>)Export("SDL_JoystickSetVirtualAxis");
            for (int i = 0; i < buttons.Length; i++)
                setButton(joystick, i, buttons[i]);
            for (int i = 0; i < axes.Length; i++)
                setAxis(joystick, i, axes[i]);
            // Applies the new state now, so the game reads it in this same Update.
            ((delegate* unmanaged[Cdecl]<void>)Export("SDL_JoystickUpdate"))();
        }

        // MonoGame keeps opened pads in a static table, so the pad leaves with its game.
        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            ((delegate* unmanaged[Cdecl]<IntPtr, void>)Export("SDL_JoystickClose"))(joystick);
            ((delegate* unmanaged[Cdecl]<int, int>)Export("SDL_JoystickDetachVirtual"))(deviceIndex);
            base.OnExiting(sender, args);
        }

        static void Main(string[] args)
        {
            using (var game = new ScriptedGame(File.ReadAllText(args[0])))
                game.Run();
        }
    }
}
