/*
 * Each test isolates one rule behind the job tests, planting objects or fields from the per-frame
 * callback and reading the result after Game1's next Update. Tests needing the bought game use
 * Probe.Full or switch Guide.IsTrialMode mid-run and restore it in finally, because the flag is
 * static and would leak into later tests; MediaPlayer.Volume is restored the same way.
 */
using System.Linq;
using French_Maids;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    // The rules that the jobs rest on, through Game1's own Update.
    public class RuleTests
    {
        [Fact]
        public void MenuSelectionWrapsAtBothEndsInTrialAndFullMenus()
        {
            try
            {
                // DPadUp at 4 from Beach, item 1, wraps to the last trial item, 7, and DPadDown at
                // 6 wraps back to 1.
                Probe.Run(Probe.Menu + "4 DPadUp\n5\n6 DPadDown\n7\n8 DPadUp\n9\n10 DPadDown\n11\n12 quit", (g, f) =>
                {
                    if (f == 4)
                        Assert.Equal(7, g.Get<int>("MenuSelection"));
                    if (f == 6)
                        Assert.Equal(1, g.Get<int>("MenuSelection"));
                    // Switching to the full version mid-run drops Buy Game, so the presses at 8
                    // and 10 wrap between 1 and 6.
                    if (f == 7)
                        Guide.IsTrialMode = false;
                    if (f == 8)
                        Assert.Equal(6, g.Get<int>("MenuSelection"));
                    if (f == 10)
                        Assert.Equal(1, g.Get<int>("MenuSelection"));
                });
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void MaidLaneComesFromHerHeightWhateverTheCarCheckLeftInAdjustment()
        {
            // Pairs of height and expected lane: lane 0 runs from Y 575 down the screen, and each
            // lower bound (521, 465, 409, 352, 299, 246, 189, 134, 77) starts the next lane, so
            // 574.9 gives 1 and 520.9 gives 2; Y below 77, down to 60, is lane 10.
            var lanes = new[] { (575f, 0), (574.9f, 1), (521f, 1), (520.9f, 2), (465f, 2), (464.9f, 3), (409f, 3), (408.9f, 4), (352f, 4), (351.9f, 5),
                (299f, 5), (298.9f, 6), (246f, 6), (245.9f, 7), (189f, 7), (188.9f, 8), (134f, 8), (133.9f, 9), (77f, 9), (76.9f, 10), (60f, 10) };
            // The callbacks at frames 0 and 1 each run the whole table by calling
            // DetermineMaidLane directly.
            Probe.Run("0\n1 quit", (g, f) =>
            {
                foreach (var (y, lane) in lanes)
                {
                    g.Object("maid3").position = new Vector2(600, y);
                    // adjustment is set to 80 before each call, and the lane must still follow
                    // only the height.
                    g.Set("adjustment", 80);
                    g.DetermineMaidLane();
                    Assert.True(lane == g.Object("maid3").lane, "y " + y);
                }
            });
        }

        [Fact]
        public void BeachThrowWaitsOutTheCooldownAndEachButtonHasItsColour()
        {
            var throws = new[] { (89, "GreenBalloon"), (181, "RedBalloon"), (273, "BlueBalloon"), (365, "YellowBalloon") };
            // A at 87 is ignored; A at 89 throws; B at 91, two frames later, is ignored; B, X and
            // Y then each throw 92 frames after the previous throw.
            Probe.Run(Probe.Stage(1) + "87 A\n88\n89 A\n90\n91 B\n92\n181 B\n182\n273 X\n274\n365 Y\n366\n367 quit", (g, f) =>
            {
                // A new balloon appears 30 pixels left of and 90 above the maid; earlier ones have
                // risen away, so only this frame's throw matches.
                var spawned = g.Get<GameObject[]>("balloons").Where(b => b.alive && b.position == g.Object("maid1").position + new Vector2(-30, -90)).ToArray();
                if (f == 87 || f == 91)
                    Assert.Empty(spawned);
                foreach (var (frame, colour) in throws)
                    if (f == frame)
                        Assert.Same(g.Content.Load<Texture2D>(colour), Assert.Single(spawned).sprite);
            });
        }

        [Fact]
        public void TrampolineLaunchesDeliversAndOnlyEmptyHandsGrabABalloon()
        {
            Probe.Full(() => Probe.Run(Probe.Stage(2) + "20 quit", (g, f) =>
            {
                var acrobat = g.Object("maid2");
                var trampoline = g.Object("trampoline").position;
                var balloons = g.Get<GameObject[]>("balloons");
                if (f == 10)
                {
                    // She falls at 3 per Update from 100 pixels right of and 97 above the
                    // trampoline, carrying balloon 0.
                    acrobat.position = trampoline + new Vector2(100, -97);
                    acrobat.velocity = new Vector2(0, 3);
                    acrobat.ballooncount = 1;
                    balloons[0].alive = balloons[0].hit = true;
                }
                if (f == 11)
                {
                    // Landing there launches her at (-0.5, -6) and delivers: 10 points, 19 left in
                    // the wave, hands empty, balloon gone.
                    Assert.Equal(new Vector2(-0.5f, -6), acrobat.velocity);
                    Assert.Equal(10, g.Get<int>("score"));
                    Assert.Equal(19, g.Get<int>("tilnextwave"));
                    Assert.Equal(0, acrobat.ballooncount);
                    Assert.False(balloons[0].alive);
                    // The same fall 200 pixels right of the trampoline misses it, so she keeps
                    // falling.
                    acrobat.position = trampoline + new Vector2(200, -97);
                    acrobat.velocity = new Vector2(0, 3);
                }
                if (f == 12)
                {
                    Assert.True(acrobat.velocity.Y > 0);
                    // Two balloons sit 60 pixels to each side of the still acrobat; only balloon 1
                    // is grabbed, and it is held 180 pixels above her.
                    acrobat.position = new Vector2(500, 300);
                    acrobat.velocity = Vector2.Zero;
                    balloons[1].alive = balloons[2].alive = true;
                    balloons[1].position = new Vector2(560, 300);
                    balloons[2].position = new Vector2(440, 300);
                }
                if (f == 13)
                {
                    Assert.Equal(1, acrobat.ballooncount);
                    Assert.True(balloons[1].hit);
                    Assert.False(balloons[2].hit);
                    Assert.Equal(acrobat.position + new Vector2(0, -180), balloons[1].position);
                }
            }));
        }

        [Fact]
        public void CircusBirdBumpsTheAcrobatAndDroppingsHitBothCarriers()
        {
            Probe.Full(() => Probe.Run(Probe.Stage(2) + "14 quit", (g, f) =>
            {
                var acrobat = g.Object("maid2");
                // A bird 50 pixels right, flying left at 2, meets the still acrobat while
                // droppings land on the other carriers, maid1 and maid3.
                if (f == 10)
                {
                    acrobat.position = new Vector2(500, 300);
                    acrobat.velocity = Vector2.Zero;
                    var bird = g.Object("birds", 1);
                    bird.alive = true;
                    bird.position = new Vector2(550, 300);
                    bird.velocity = new Vector2(-2, 0);
                    g.DropOn("maid1", 0);
                    g.DropOn("maid3", 1);
                }
                if (f == 11)
                {
                    Assert.True(g.Object("birds", 1).hit);
                    // The bird is flagged hit and knocks the acrobat to -1.5 horizontally; lives
                    // fall from 3 to 1, one per dropping.
                    Assert.Equal(-1.5f, acrobat.velocity.X);
                    Assert.True(g.Object("maid1").hit);
                    Assert.True(g.Object("maid3").hit);
                    Assert.Equal(1, g.Get<int>("lives"));
                }
            }));
        }

        [Fact]
        public void CarHitsOnlyInHerLaneWithinEightyPixelsAndATruckRumblesHardest()
        {
            Probe.Full(() => Probe.Run(Probe.Stage(3) + "17 quit", (g, f) =>
            {
                var maid = g.Object("maid3");
                var car = g.Object("cars", 19);
                if (f == 13 || f == 14)
                    Assert.False(maid.hit);
                // A car in the next lane at her exact position must not hit her.
                if (f == 12)
                {
                    car.alive = true;
                    car.velocity = Vector2.Zero;
                    car.lane = maid.lane + 1;
                    car.position = maid.position;
                }
                // In her lane but 80 pixels ahead is still out of reach.
                if (f == 13)
                {
                    car.lane = maid.lane;
                    car.position = maid.position + new Vector2(80, 0);
                }
                // At 79 pixels it hits; it is made a truck, and she carries a balloon to show that
                // a hit drops it.
                if (f == 14)
                {
                    car.position = maid.position + new Vector2(79, 0);
                    car.istruck = true;
                    maid.ballooncount = 1;
                }
                if (f == 15)
                {
                    Assert.True(maid.hit);
                    Assert.Equal(2, g.Get<int>("lives"));
                    Assert.Equal(0, maid.ballooncount);
                }
                // A truck's hit rumbles both motors at full strength.
                if (f == 16)
                    Assert.EndsWith("rumble 1.00 1.00\n", Probe.Output.ToString());
            }));
        }

        [Fact]
        public void WaveCompletionAddsALifeAndNeedsTwentyOnTheBeachAndTenOnTheFreeway()
        {
            // Beach play starts at 8; Start at 12 and X at 14 quit to the menu, two DPadDowns and
            // A at 20 pick the third stage, and A at 22 dismisses its instructions, so GameMode3
            // plays from 24.
            Probe.Full(() => Probe.Run(Probe.Stage(1) + "12 Start\n13\n14 X\n15\n16 DPadDown\n17\n18 DPadDown\n19\n20 A\n21\n22 A\n23\n26 quit", (g, f) =>
            {
                // Emptying the wave counter makes the next Update complete the wave.
                if (f == 9 || f == 24)
                    g.Set("tilnextwave", 0);
                if (f == 10 || f == 25)
                {
                    Assert.Equal(4, g.Get<int>("lives"));
                    Assert.Equal(2, g.Get<int>("wave"));
                    Assert.Equal("Wave 1 Complete\nBonus Life earned", g.Get<string>("text"));
                    // On both stages the bonus gives 4 lives and wave 2, and the counter refills
                    // to 20 on the beach and 10 on the freeway.
                    Assert.Equal(f == 10 ? 20 : 10, g.Get<int>("tilnextwave"));
                }
                if (f == 24)
                    Assert.Equal("GameMode3", g.Screen);
            }));
        }

        [Fact]
        public void GameOverClearsTheBeachAndStartPlaysHerClipThenTheMenu()
        {
            int menu = 0;
            Probe.Run(Probe.Stage(1) + "12 Start\n13\n600 quit", (g, f) =>
            {
                if (f == 9)
                {
                    g.Set("lives", 0);
                    // With no lives left, a live bird, balloon and dropping are planted, and game
                    // over must clear them all.
                    g.Object("birds").alive = g.Object("balloons").alive = g.Object("poops").alive = true;
                }
                if (f == 10)
                {
                    Assert.Equal("Game Over\nPress Start to continue", g.Get<string>("text"));
                    Assert.False(g.Object("birds").alive || g.Object("balloons").alive || g.Object("poops").alive);
                }
                if (f == 12)
                    Assert.True(g.VideoIs("calidead"));
                if (menu == 0 && f > 12 && g.Screen == "MainMenu")
                    menu = f;
            });
            // The calidead clip keeps the menu away for at least 250 frames, and the menu must
            // appear before the quit at 600.
            Assert.InRange(menu, 250, 599);
        }

        [Fact]
        public void MusicVolumeStaysBetweenZeroAndTen()
        {
            string presses = "";
            // Sixteen presses two frames apart from frame 12: DPadRight at 12 and 14, then
            // DPadLeft from 16 through 42, fourteen in all.
            for (int f = 12; f < 44; f += 2)
                presses += f + (f < 16 ? " DPadRight\n" : " DPadLeft\n") + (f + 1) + "\n";
            try
            {
                Probe.Run(Probe.Pick(4) + presses + "46 quit", (g, f) =>
                {
                    string shown = g.Get<string>("text") + g.Get<string>("text2");
                    // After the two DPadRight presses the volume still reads its top, 10.
                    if (f == 16)
                        Assert.Contains("Music Volume:  10", shown);
                    if (f == 45)
                    {
                        // Fourteen lefts from 10 would go below zero; the setting stops at 0 and
                        // MediaPlayer's volume follows.
                        Assert.Contains("Music Volume:  0", shown);
                        Assert.Equal(0, MediaPlayer.Volume);
                    }
                });
            }
            finally
            {
                MediaPlayer.Volume = 1;
            }
        }

        [Fact]
        public void VibrationOffKeepsThePadStillOnAHit()
        {
            // Options at 10, DPadDown at 12 to Vibration, DPadLeft at 14 turns it off, B at 16
            // returns, and A at 18 and 20 enter play, where a dropping lands at 21.
            string output = Probe.Run(Probe.Pick(4) + "12 DPadDown\n13\n14 DPadLeft\n15\n16 B\n17\n18 A\n19\n20 A\n21\n40 quit", (g, f) =>
            {
                if (f == 21)
                    g.DropOn("maid1");
                if (f == 22)
                    Assert.True(g.Object("maid1").hit);
            });
            // No rumble line may appear in the whole output, even for the hit.
            Assert.DoesNotContain("rumble", output);
        }

        [Fact]
        public void CircusAndFreewayAreTrialGatedUntilTheGameIsBought()
        {
            try
            {
                // In trial mode Circus opens the Trial screen at 6 and B at 8 leaves it; two
                // DPadDowns and A at 14 reach it again.
                Probe.Run(Probe.Pick(2) + "8 B\n9\n10 DPadDown\n11\n12 DPadDown\n13\n14 A\n15\n17 quit", (g, f) =>
                {
                    if (f == 6 || f == 14)
                        Assert.Equal("Trial", g.Screen);
                    if (f == 8 || f == 15)
                        Assert.Equal("MainMenu", g.Screen);
                    // Once trial mode ends while the Trial screen shows, the next Update returns
                    // to the main menu.
                    if (f == 14)
                        Guide.IsTrialMode = false;
                });
            }
            finally
            {
                Guide.IsTrialMode = true;
            }
        }

        [Fact]
        public void QuittingFreewayDropsTheBalloonSheCarried()
        {
            // Freeway play starts at 12, where she is given a balloon; Start at 14 and X at 16
            // quit to the menu.
            Probe.Full(() => Probe.Run(Probe.Stage(3) + "14 Start\n15\n16 X\n17\n18 quit", (g, f) =>
            {
                if (f == 12)
                    g.Object("maid3").ballooncount = 1;
                if (f == 17)
                {
                    Assert.Equal("MainMenu", g.Screen);
                    Assert.Equal(0, g.Object("maid3").ballooncount);
                }
            }));
        }
    }
}
