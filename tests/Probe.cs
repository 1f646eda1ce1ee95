using System;
using System.IO;
using System.Linq;
using System.Reflection;
using French_Maids;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using VirtualPad;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    // Runs the game through the stand-in controller and hands the test Game1's state after each Update.
    class Probe : ScriptedGame
    {
        // What the game and the stand-ins printed so far.
        public static StringWriter Output;
        readonly Action<Probe, int> each;

        Probe(string script, Action<Probe, int> each)
            : base(script)
        {
            this.each = each;
        }

        protected override void Update(GameTime gameTime)
        {
            int frame = Frame;
            base.Update(gameTime);
            each(this, frame);
        }

        public T Get<T>(string field) => (T)Field(field).GetValue(this);
        public void Set(string field, object value) => Field(field).SetValue(this, value);
        public string Screen => Get<object>("menustate").ToString();
        public MediaState VideoState => ((dynamic)Get<object>("videoplayer")).State;
        public double VideoSeconds => ((dynamic)Get<object>("videoplayer")).PlayPosition.TotalSeconds;
        public bool VideoIs(string clip) => Get<object>("videoplayer").GetType().GetField("video", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<object>("videoplayer")) == Get<object>(clip);
        public GameObject Object(string field, int i = 0) => field.EndsWith("s") ? Get<GameObject[]>(field)[i] : Get<GameObject>(field);
        // Places a still dropping just above a carrier, for the next Update to find.
        public void DropOn(string carrier, int poop = 0)
        {
            var dropping = Object("poops", poop);
            dropping.alive = true;
            dropping.position = Object(carrier).position + new Vector2(0, -40);
            dropping.velocity = Vector2.Zero;
        }

        static FieldInfo Field(string name) => typeof(Game1).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);

        // Runs the script to its last step, where it quits, unless the game is expected to quit first.
        public static string Run(string script, Action<Probe, int> each, bool quitsByItself = false)
        {
            var console = Console.Out;
            Output = new StringWriter();
            Console.SetOut(Output);
            try
            {
                using (var game = new Probe(script, each))
                {
                    game.Run();
                    Assert.Equal(quitsByItself, game.Frame <= game.steps.Keys.Max());
                }
            }
            finally
            {
                Console.SetOut(console);
            }
            return Output.ToString();
        }

        // The full version, as the test's own call sets it; trial mode again afterwards.
        public static void Full(Action test)
        {
            Guide.IsTrialMode = false;
            try { test(); }
            finally { Guide.IsTrialMode = true; }
        }

        // Title screen, Start, B to skip the intro: the main menu shows from frame 3 on.
        public const string Menu = "0 Start\n1\n2 B\n3\n";

        // Walks down to a menu item and picks it with A at frame 2 + 2 * item.
        public static string Pick(int item)
        {
            string script = Menu;
            int frame = 4;
            for (int i = 1; i < item; i++, frame += 2)
                script += frame + " DPadDown\n" + (frame + 1) + "\n";
            return script + frame + " A\n" + (frame + 1) + "\n";
        }

        // Picks a stage and dismisses its instructions with A; play starts at frame 6 + 2 * item.
        public static string Stage(int item) => Pick(item) + (4 + 2 * item) + " A\n" + (5 + 2 * item) + "\n";
    }
}
