using System;
using System.Linq;
using System.Reflection;
using French_Maids;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace Tests
{
    // One test for each job of the game, driven through Game1's Update by the stand-in controller.
    public class JobTests
    {
        [Fact]
        public void TitleScreenShowsPressStartAndStartMakesThatPadPlayerOne()
        {
            // Frame 0 holds nothing, so the title screen is read before any input, and the quit at
            // frame 6 ends the run.
            Probe.Run("0\n3 Start\n4\n6 quit", (g, f) =>
            {
                if (f == 0)
                {
                    Assert.Equal("ControllerDetectScreen", g.Screen);
                    Assert.Contains("Press Start", g.Get<string>("text"));
                    Assert.Equal(new Point(1280, 720), new Point(g.GraphicsDevice.PresentationParameters.BackBufferWidth, g.GraphicsDevice.PresentationParameters.BackBufferHeight));
                }
                if (f == 3)
                {
                    Assert.Equal("Cutscene", g.Screen);
                    // The virtual pad is the pad MonoGame reads as player one, so pressing Start
                    // on it must record PlayerIndex.One.
                    Assert.Equal(PlayerIndex.One, g.Get<PlayerIndex>("mPlayerOne"));
                    Assert.True(g.VideoIs("intro"));
                    Assert.Equal(MediaState.Playing, g.VideoState);
                }
            });
        }

        [Fact]
        public void IntroShowsTheSkipHintFromSixSecondsAndBSkipsToTheMenu()
        {
            bool hint = false;
            // B is held only at frame 480, so the intro plays untouched until then and every
            // earlier callback may look for the hint.
            Probe.Run("0 Start\n1\n480 B\n481\n482 quit", (g, f) =>
            {
                if (f < 480 && g.Get<string>("text").Contains("Push B to skip"))
                {
                    hint = true;
                    Assert.InRange(g.VideoSeconds, 6, 11.2);
                }
                if (f == 479)
                    Assert.True(hint);
                if (f == 480)
                    Assert.Equal("MainMenu", g.Screen);
            });
        }

        [Fact]
        public void MainMenuListsTheTrialItemsMovesTheSelectionAndBackLeavesIt()
        {
            // After Probe.Menu, DPadDown at 4, the left stick pushed down at 6 (LeftY=-1, which
            // Hold turns into SDL's downward axis) and DPadUp at 8 move the selection, and Back at
            // 10 returns to the title screen.
            Probe.Run(Probe.Menu + "4 DPadDown\n5\n6 LeftY=-1\n7\n8 DPadUp\n9\n10 Back\n11\n12 quit", (g, f) =>
            {
                if (f == 3)
                {
                    Assert.Equal("MainMenu", g.Screen);
                    // The trial menu has seven items, ending in Buy Game; the selected line is
                    // blanked here and written at the same position in text2, so the two strings
                    // overlay each other.
                    Assert.Equal("Main Menu\n\n \nCircus\nFreeway\nOptions\nCredits\nExit\nBuy Game", g.Get<string>("text"));
                    Assert.Equal(" \n\nBeach\n \n \n \n \n \n ", g.Get<string>("text2"));
                }
                if (f == 4)
                    Assert.Equal(" \n\n \nCircus\n \n \n \n \n ", g.Get<string>("text2"));
                // With Beach as item 1 and Circus as 2, the stick step down gives 3 and DPadUp
                // brings it back to 2.
                if (f == 6)
                    Assert.Equal(3, g.Get<int>("MenuSelection"));
                if (f == 8)
                    Assert.Equal(2, g.Get<int>("MenuSelection"));
                if (f == 10)
                    Assert.Equal("ControllerDetectScreen", g.Screen);
            });
        }

        [Fact]
        public void BeachMovesTheMaidThrowsPopsBirdsAndDroppingsCostALife()
        {
            // Stage(1) starts play at frame 8; DPadRight is held from 8 to 37, A is pressed at 90,
            // and later frames only plant objects for the next Update.
            Probe.Run(Probe.Stage(1) + "8 DPadRight\n38\n90 A\n91\n112 quit", (g, f) =>
            {
                var maid = g.Object("maid1");
                if (f == 5)
                    Assert.True(g.Get<bool>("instructions"));
                // Read on the last frame DPadRight is held, after 30 Updates of it.
                if (f == 37)
                    Assert.Equal(new Vector2(700, 640), maid.position);
                if (f == 90)
                {
                    // A throws one balloon rising at 1.5 per Update with the green sprite; Single
                    // fails if none or more than one is alive.
                    var balloon = g.Get<GameObject[]>("balloons").Single(b => b.alive);
                    Assert.Equal(new Vector2(0, -1.5f), balloon.velocity);
                    Assert.Same(g.Content.Load<Texture2D>("GreenBalloon"), balloon.sprite);
                }
                if (f == 99)
                {
                    // A still bird with balloon 1 placed 16 pixels below it must collide in the
                    // next Update.
                    var bird = g.Object("birds");
                    bird.alive = true;
                    bird.position = new Vector2(300, 300);
                    bird.velocity = Vector2.Zero;
                    var balloon = g.Object("balloons", 1);
                    balloon.alive = true;
                    balloon.position = new Vector2(300, 316);
                }
                if (f == 100)
                {
                    // The pop scores 10 and counts one balloon off the beach wave of 20, leaving
                    // 19.
                    Assert.Equal(10, g.Get<int>("score"));
                    Assert.Equal(19, g.Get<int>("tilnextwave"));
                    Assert.True(g.Object("birds").hit);
                    Assert.False(g.Object("balloons", 1).alive);
                }
                if (f == 109)
                    g.DropOn("maid1");
                if (f == 110)
                {
                    // One dropping costs one of three lives, and the maid turns red while hit.
                    Assert.Equal(2, g.Get<int>("lives"));
                    Assert.True(maid.hit);
                    Assert.Equal(Color.Red, maid.color);
                }
            });
        }

        [Fact]
        public void CircusAcrobatMissesRestartsTopLeftThenDeliversABalloon()
        {
            int missed = 0, delivered = 0;
            // Circus is trial-gated, so Full runs it as the bought game. DPadRight is held 10 to
            // 99 and DPadLeft 150 to 249; missed and delivered record the first frame of each
            // event.
            Probe.Full(() => Probe.Run(Probe.Stage(2) + "10 DPadRight\n100\n150 DPadLeft\n250\n600 quit", (g, f) =>
            {
                var acrobat = g.Object("maid2");
                if (f == 9)
                    Assert.Equal("flyingwhileweeping", MediaPlayer.Queue.ActiveSong.Name);
                // The two readings differ by 300 pixels over the 100 frames that DPadLeft is held.
                if (f == 99)
                    Assert.Equal(630, g.Object("trampoline").position.X);
                if (f == 249)
                    Assert.Equal(330, g.Object("trampoline").position.X);
                // The first frame with 2 lives is the miss: the acrobat lies at Y 660, flagged
                // hit.
                if (missed == 0 && g.Get<int>("lives") == 2)
                {
                    missed = f;
                    Assert.Equal(660, acrobat.position.Y);
                    Assert.True(acrobat.hit);
                }
                if (f == 300)
                {
                    // The miss must fall between frames 100 and 200, and by 300 the acrobat is
                    // back in play near the top, at Y 120 to 200.
                    Assert.InRange(missed, 100, 200);
                    Assert.True(acrobat.alive);
                    Assert.InRange(acrobat.position.Y, 120, 200);
                    var balloon = g.Object("balloons");
                    balloon.alive = true;
                    balloon.position = acrobat.position;
                }
                if (f == 301)
                    Assert.Equal(1, acrobat.ballooncount);
                // Delivery shows as the first frame with score 10: she is launched upward at 6,
                // her hands are empty and the wave needs one balloon fewer.
                if (delivered == 0 && g.Get<int>("score") == 10)
                {
                    delivered = f;
                    Assert.Equal(-6, acrobat.velocity.Y);
                    Assert.Equal(0, acrobat.ballooncount);
                    Assert.Equal(19, g.Get<int>("tilnextwave"));
                }
                if (f == 599)
                    Assert.InRange(delivered, 302, 598);
            }));
        }

        [Fact]
        public void FreewayMaidCarriesABalloonToLaneZeroAndACarKnocksHerDown()
        {
            // Stage(3) starts play at frame 12; DPadUp with DPadLeft is held 12 to 61 and DPadDown
            // 66 to 89.
            Probe.Full(() => Probe.Run(Probe.Stage(3) + "12 DPadUp DPadLeft\n62\n66 DPadDown\n90\n93 quit", (g, f) =>
            {
                var maid = g.Object("maid3");
                if (f == 9)
                    Assert.Equal("deepinblue", MediaPlayer.Queue.ActiveSong.Name);
                if (f == 61)
                    Assert.Equal(new Vector2(500, 540), maid.position);
                // Y 540 is lane 1 under the lane rule in RuleTests; balloon 9 is placed still, 25
                // pixels to her right in that lane, for her to grab next Update.
                if (f == 63)
                {
                    Assert.Equal(1, maid.lane);
                    var balloon = g.Object("balloons", 9);
                    balloon.alive = true;
                    balloon.hit = false;
                    balloon.lane = 1;
                    balloon.velocity = Vector2.Zero;
                    balloon.position = maid.position + new Vector2(25, 0);
                }
                if (f == 64)
                    Assert.Equal(1, maid.ballooncount);
                if (f == 89)
                {
                    // Walking down to lane 0 delivers the balloon: 10 points, and the freeway wave
                    // of 10 has 9 left.
                    Assert.Equal(0, maid.lane);
                    Assert.Equal(10, g.Get<int>("score"));
                    Assert.Equal(9, g.Get<int>("tilnextwave"));
                    Assert.Equal(0, maid.ballooncount);
                }
                if (f == 90)
                {
                    var car = g.Object("cars", 19);
                    car.alive = true;
                    car.lane = maid.lane;
                    car.velocity = Vector2.Zero;
                    car.position = maid.position + new Vector2(40, 0);
                }
                if (f == 92)
                {
                    Assert.Equal(2, g.Get<int>("lives"));
                    Assert.True(maid.hit);
                    Assert.EndsWith("rumble 0.60 0.60\n", Probe.Output.ToString());
                }
            }));
        }

        [Fact]
        public void PauseFreezesTheStageUntilStartAndXQuitsToTheMenu()
        {
            Vector2 maid = Vector2.Zero, bird = Vector2.Zero;
            // Start at 10 pauses, DPadRight is held 12 to 29 while paused, Start at 30 resumes,
            // Start at 32 pauses again and X at 34 quits to the menu; maid and bird keep the
            // positions read when the pause began.
            Probe.Run(Probe.Stage(1) + "10 Start\n11\n12 DPadRight\n30 Start\n31\n32 Start\n33\n34 X\n35\n36 quit", (g, f) =>
            {
                if (f == 8)
                {
                    var b = g.Object("birds", 3);
                    b.alive = true;
                    b.position = new Vector2(400, 200);
                    b.velocity = new Vector2(-2, 0);
                }
                if (f == 10)
                {
                    Assert.Contains("PAUSED", g.Get<string>("text3"));
                    Assert.Equal(MediaState.Paused, MediaPlayer.State);
                    maid = g.Object("maid1").position;
                    bird = g.Object("birds", 3).position;
                }
                // Neither the held DPadRight nor the bird's velocity moved anything while paused.
                if (f == 29)
                {
                    Assert.True(g.Get<bool>("Paused"));
                    Assert.Equal(maid, g.Object("maid1").position);
                    Assert.Equal(bird, g.Object("birds", 3).position);
                }
                if (f == 31)
                {
                    Assert.False(g.Get<bool>("Paused"));
                    Assert.Equal(MediaState.Playing, MediaPlayer.State);
                    // Between the pause and frame 31 the bird moved by exactly one step of its
                    // velocity.
                    Assert.Equal(bird + new Vector2(-2, 0), g.Object("birds", 3).position);
                }
                if (f == 34)
                    Assert.Equal("MainMenu", g.Screen);
            });
        }

        [Fact]
        public void OptionsSetTheMusicVolumeAndVibration()
        {
            // Options is item 4, picked by A at 10; DPadLeft and DPadRight change the setting,
            // DPadDown at 16 moves to Vibration, and B at 22 goes back.
            Probe.Run(Probe.Pick(4) + "12 DPadLeft\n13\n14 DPadRight\n15\n16 DPadDown\n17\n18 DPadLeft\n19\n20 DPadRight\n21\n22 B\n23\n24 quit", (g, f) =>
            {
                // The selected line sits in text2 and the rest in text, so both are searched.
                string shown = g.Get<string>("text") + g.Get<string>("text2");
                if (f == 11)
                    Assert.Contains("Music Volume:  10", shown);
                if (f == 13)
                    Assert.Contains("Music Volume:  9", shown);
                if (f == 15)
                    Assert.Contains("Music Volume:  10", shown);
                if (f == 19)
                {
                    Assert.Contains("Vibration:   Off", shown);
                    Assert.False(g.Get<bool>("vibration"));
                }
                if (f == 21)
                    Assert.Contains("Vibration:   On", shown);
                if (f == 22)
                    Assert.Equal("MainMenu", g.Screen);
            });
        }

        [Fact]
        public void AHitRumblesWhileItsFlashLastsAndPauseStopsIt()
        {
            // Droppings land at frames 9 and 139, and Start at 150 pauses during the second flash.
            Probe.Run(Probe.Stage(1) + "150 Start\n151\n153 quit", (g, f) =>
            {
                string output = Probe.Output.ToString();
                if (f == 9 || f == 139)
                    g.DropOn("maid1");
                // A beach dropping rumbles both motors at 0.40.
                if (f == 11)
                    Assert.EndsWith("rumble 0.40 0.40\n", output);
                if (f == 128)
                    Assert.True(g.Object("maid1").hit);
                // The first flash still lasts at 128 and has ended by 131, with the rumble set
                // back to zero.
                if (f == 131)
                {
                    Assert.False(g.Object("maid1").hit);
                    Assert.EndsWith("rumble 0.00 0.00\n", output);
                }
                if (f == 141)
                    Assert.EndsWith("rumble 0.40 0.40\n", output);
                // The flash is still on while paused, but the pause has already zeroed the rumble.
                if (f == 152)
                {
                    Assert.True(g.Object("maid1").hit);
                    Assert.EndsWith("rumble 0.00 0.00\n", output);
                }
            });
        }

        [Fact]
        public void CreditsPlayTheCreditsClipThenTheMenu()
        {
            // Credits is item 5, picked by A at 12; B at 20 returns to the menu.
            Probe.Run(Probe.Pick(5) + "20 B\n21\n22 quit", (g, f) =>
            {
                if (f == 12)
                {
                    Assert.Equal("Cutscene", g.Screen);
                    Assert.True(g.VideoIs("credits"));
                    Assert.Equal(MediaState.Playing, g.VideoState);
                }
                if (f == 20)
                    Assert.Equal("MainMenu", g.Screen);
            });
        }

        [Fact]
        public void ExitInTrialModePlaysTheGuiltClipThenQuits()
        {
            int last = 0;
            // Exit is item 6, picked by A at 14; in trial mode the guilt clip plays and the game
            // must close by itself before the quit step at 900.
            Probe.Run(Probe.Pick(6) + "900 quit", (g, f) =>
            {
                last = f;
                if (f == 14)
                {
                    Assert.True(g.VideoIs("guilt"));
                    Assert.Equal(MediaState.Playing, g.VideoState);
                }
            }, quitsByItself: true);
            // last is the final frame with a callback, so the clip kept the game running at least
            // 250 frames.
            Assert.InRange(last, 250, 899);
        }

        [Fact]
        public void ExitInTheFullVersionQuitsAtOnce()
        {
            int last = 0;
            // In the full version the same A closes the game on frame 14, the last frame whose
            // callback runs.
            Probe.Full(() => Probe.Run(Probe.Pick(6) + "900 quit", (g, f) => last = f, quitsByItself: true));
            Assert.Equal(14, last);
        }

        [Fact]
        public void TrialScreenAndBuyGameShowThePurchaseOffer()
        {
            const string offer = "marketplace: purchase offer shown to player One, no purchase made\n";
            // In trial mode A at 6 on Circus opens the Trial screen, X at 8 shows the offer, B at
            // 10 returns to the menu, and DPadUp at 12 with A at 14 must show the offer again.
            string output = Probe.Run(Probe.Pick(2) + "8 X\n9\n10 B\n11\n12 DPadUp\n13\n14 A\n15\n16 quit", (g, f) =>
            {
                if (f == 6)
                    Assert.Equal("Trial", g.Screen);
                if (f == 8)
                    Assert.Equal(offer, Probe.Output.ToString());
                if (f == 10)
                    Assert.Equal("MainMenu", g.Screen);
            });
            Assert.Equal(offer + offer, output);
            // Showing the offer never buys the game, so trial mode holds.
            Assert.True(Guide.IsTrialMode);
        }

        [Fact]
        public void MusicLoopsInTheStagePausesAndStopsInTheMenuAndEverySoundPlays()
        {
            Probe.Run(Probe.Stage(1) + "302 Start\n303\n304 X\n305\n306 quit", (g, f) =>
            {
                // Every private SoundEffect field is found by reflection and must play; the field
                // name labels any failure.
                if (f == 0)
                    foreach (var field in typeof(Game1).GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Where(x => x.FieldType == typeof(SoundEffect)))
                        Assert.True(((SoundEffect)field.GetValue(g)).Play(), field.Name);
                // Picking Beach at 4 loads its song but keeps it paused behind the instructions.
                if (f == 4)
                {
                    Assert.Equal("Three Drops", MediaPlayer.Queue.ActiveSong.Name);
                    Assert.Equal(MediaState.Paused, MediaPlayer.State);
                }
                // Play runs from the A at 6 and the song is still playing 300 frames later.
                if (f == 7 || f == 300)
                    Assert.Equal(MediaState.Playing, MediaPlayer.State);
                if (f == 302)
                    Assert.Equal(MediaState.Paused, MediaPlayer.State);
                // Quitting through the pause menu stops the song.
                if (f == 304)
                    Assert.Equal(MediaState.Stopped, MediaPlayer.State);
            });
        }
    }
}
