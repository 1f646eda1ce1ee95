/*
 * Runs a three-mode arcade game on the XNA game loop. A screen-state field picks which block of
 * Update runs each frame and what Draw paints. Each Update first reads the chosen gamepad into
 * edge (Pushed) and level (Held) flags and moves every live pooled bird, balloon, poop and car by
 * its velocity. It then hands control to the current screen's code, which spawns objects from the
 * fixed pools, tests collisions and changes score, lives and waves. The main menu calls
 * UnloadContent every frame to reset shared state, and each mode builds its own actors on its
 * first frame while the loading flag is set. Menus are drawn as two overlaid strings, one white
 * and one red holding only the highlighted item.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace French_Maids
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;

        /// <summary>
        /// True while a game mode is paused with Start. While it is set, Update stops moving pooled
        /// objects and sends zero rumble, and pushing X returns to the main menu.
        /// </summary>
        private bool Paused;
        /// <summary>
        /// Pixel tolerance shared by two pieces of code. DetermineMaidLane sets it to 18 to shift
        /// every lane boundary upward, and the freeway car test sets it to 80 as the horizontal hit
        /// width.
        /// </summary>
        private int adjustment;
        /// <summary>
        /// Frames left before another voice clip may play. Update counts it down every frame until
        /// it reaches 0, and each voice trigger plays a clip only at 0 and then reloads it from
        /// talk.
        /// </summary>
        private int talktimer;
        /// <summary>
        /// Cooldown length in frames loaded into talktimer after a voice clip. UnloadContent sets
        /// it to 300, and the main menu runs that reset on every frame before any mode can start.
        /// </summary>
        private int talk;

        private Texture2D circusi, beachi, freewayi;
        /// <summary>
        /// Cutscene videos, all played through the single videoplayer. The Cutscene state watches
        /// that player and leaves when its state becomes Stopped.
        /// </summary>
        private Video intro, pxedead, erindead, calidead, guilt, credits;
        private VideoPlayer videoplayer;

        /// <summary>
        /// Frames since the walking sprite last swapped. A mode swaps frames only once this passes
        /// 15 or 20 and the controlled object has actually moved this frame.
        /// </summary>
        private int spritetimer;
        /// <summary>
        /// Which walking frame is showing: 1 and 2 alternate, and Beach uses 3 for the
        /// balloon-release pose.
        /// </summary>
        private int currentsprite;
        /// <summary>
        /// Position of the controlled object before this frame's input. It is compared with the
        /// position after input to tell whether the object moved.
        /// </summary>
        private Vector2 currentposition;

        private int score;
        private int lives;
        private int birdcount;

        /// <summary>
        /// Scratch count of live balloons, refilled by CountBalloons or by the circus counting loop
        /// just before it is read.
        /// </summary>
        private int ballooncount;
        /// <summary>
        /// Random value 0 to 3 that picks one of four balloon colour textures when a balloon
        /// spawns.
        /// </summary>
        private int nextballooncolor;
        /// <summary>
        /// Side the circus bird enters from next. It flips at each spawn and again whenever the
        /// bouncing maid strikes the bird.
        /// </summary>
        private bool righttoleft;

        /// <summary>
        /// Top-level screens. Update tests the current value in a chain of separate if blocks
        /// rather than else-if, so a state set by one block is handled by a later block in the same
        /// frame.
        /// </summary>
        private enum ScreenState
        {
            ControllerDetectScreen, MainMenu, GameMode1, GameMode2, GameMode3, Options, Credits, Exit, BuyGame, Trial, Cutscene, Instructions
        }

        /// <summary>
        /// Set only by the trial-mode Exit choice. The Cutscene state then exits the game when that
        /// video stops instead of returning to the main menu.
        /// </summary>
        bool exitdesired = false;
		/// <summary>
		/// True while the current mode's instruction image is shown. The music stays paused and
		/// play does not begin until A is pushed.
		/// </summary>
		bool instructions = true;

        Random rand = new Random();
        /// <summary>
        /// Current wave, starting at 1. A higher wave raises the odds of bird poops and trucks, and
        /// it raises car speed.
        /// </summary>
        private int wave = 1;
        /// <summary>
        /// Scores still needed to finish the wave. Each pop or delivery subtracts one. At 0 or
        /// below, the mode grants a life, advances the wave and refills the counter, to 20 in Beach
        /// and Circus or 10 on the Freeway.
        /// </summary>
        private int tilnextwave = 20;

        /// <summary>
        /// Movement source picked each frame by ChooseControlStick: 1 is the left thumbstick, 2 the
        /// right thumbstick and 3 the D-pad.
        /// </summary>
        private int controlstick;
        /// <summary>
        /// Speed of the most recently spawned freeway vehicle. It is shared by every lane and also
        /// sets that lane's next countdown.
        /// </summary>
        private int speed;

        /// <summary>
        /// Per-lane frame countdowns on the freeway. Each unpaused frame lowers all ten, and a lane
        /// spawns its next car or balloon once its counter drops below 1.
        /// </summary>
        private int lane1, lane2, lane3, lane4, lane5, lane6, lane7, lane8, lane9, lane10;

        /// <summary>
        /// Circus bounds. The falling maid's horizontal velocity reverses once she passes these X
        /// values, and the trampoline is clamped 130 pixels inside them.
        /// </summary>
        private int circusleftmargin = 100;
        private int circusrightmargin = 1200;

        /// <summary>
        /// Rumble strength sent to both motors on each unpaused frame while vibration is on. A hit
        /// raises it, and the end of a hit flash sets it back to 0.
        /// </summary>
        private float vibe = 0.0f;
        private string vibrationtext = "On";

        bool vibration = true;

        /// <summary>
        /// Full 1280x720 back buffer, used to stretch the backgrounds and full-screen overlays.
        /// </summary>
        Rectangle screen = new Rectangle(0, 0, 1280, 720);
        /// <summary>
        /// Video target of 1280x960 placed at Y -120. This is a 4:3 frame scaled to the full width,
        /// with (960 - 720) / 2 = 120 pixels cropped above and below.
        /// </summary>
        Rectangle videoscreen = new Rectangle(0, -120, 1280, 960);
        /// <summary>
        /// Live area for moving objects. Contains accepts X from -100 to 1379 and Y from -100 to
        /// 819, so an object spawned just off the edge stays alive until it is 100 pixels beyond
        /// the screen.
        /// </summary>
        Rectangle extendedscreen = new Rectangle(-100, -100, 1280 + 200, 720 + 200);

        /// <summary>
        /// True until a mode's first frame places its actors. UnloadContent sets it back, so
        /// whichever mode is entered next sets itself up again.
        /// </summary>
        bool loading = true;

        /// <summary>
        /// Pool sizes. Spawning code takes the first element whose alive flag is false, except in
        /// the circus, which always uses birds[1]. These numbers cap how many of each object can
        /// exist, and a spawn with no free element does nothing.
        /// </summary>
        int maxballoons = 10;
        int maxcars = 20;
        int maxbirds = 16;
        int maxpoops = 7;

        private Texture2D trial;
        private Texture2D beach;
        /// <summary>
        /// maid1 is the walking player in Beach and the left trampoline holder in Circus. maid2 is
        /// the bouncing maid in Circus. maid3 is the right holder in Circus and the player on the
        /// Freeway.
        /// </summary>
        private GameObject maid1;
        private Texture2D circus;
        private GameObject maid2;
        private Texture2D freeway;
        private GameObject maid3;
        private GameObject trampoline;
        private GameObject[] balloons;
        private GameObject[] cars;
        private GameObject[] birds;
        private GameObject[] poops;
        private SoundEffect balloonrub, pop, yuck, bounce, chaching, whack;
        private Song beachmusic, circusmusic, freewaymusic;

        /// <summary>
        /// Frame counter advanced by Update only while unpaused. Beach spawns birds once it passes
        /// 300 and Circus spawns a balloon once it passes 360, each then resetting it to 0. A wave
        /// end sets it to -200 to add a 200-frame gap.
        /// </summary>
        private int gametimer;

        /// <summary>
        /// text is the white message or menu block, text2 is the red block that holds only the
        /// highlighted menu line, and text3 is the pause notice.
        /// </summary>
        string text = "";
        string text2 = "";
        string text3 = "";
        /// <summary>
        /// One-based index of the highlighted menu item.
        /// </summary>
        private int MenuSelection = 1;
        private ScreenState menustate;
        private SoundEffect Beep;
        private SoundEffect CaliHit1, CaliHit2, CaliHit3;
        private SoundEffect CaliScore1, CaliScore2, CaliScore3;
        private SoundEffect PXEB1, PXEB2, PXEB3, PXEB4;
        private SoundEffect PXEC1, PXEC2;
        private SoundEffect PXES1, PXES2, PXES3;
        private SoundEffect erinh1, erinh2, erinh3, erinh4;
        private SoundEffect erins1, erins2;
        private Texture2D main;
        private SpriteFont font;
        private SpriteFont font2;


        /// <summary>
        /// Controller that pressed Start on the opening screen. All later input reads and rumble go
        /// to this index.
        /// </summary>
        PlayerIndex mPlayerOne;
        GamePadState currentGamePadState;
        GamePadState previousGamePadState;
        /// <summary>
        /// Each Pushed flag is true only on the frame its button goes from released to pressed.
        /// </summary>
        bool APushed;
        bool BPushed;
        bool XPushed;
        bool YPushed;
        bool LBPushed;
        bool RBPushed;
        bool BackPushed;
        bool StartPushed;
        bool DownPushed;
        bool UpPushed;
        bool RightPushed;
        bool LeftPushed;
        bool RightStickPushed;
        bool LeftStickPushed;

        /// <summary>
        /// Each Held flag is true on every frame its button is down.
        /// </summary>
        bool AHeld;
        bool BHeld;
        bool XHeld;
        bool YHeld;
        bool LBHeld;
        bool RBHeld;
        bool BackHeld;
        bool StartHeld;
        bool DownHeld;
        bool UpHeld;
        bool RightHeld;
        bool LeftHeld;
        bool RightStickHeld;
        bool LeftStickHeld;

        /// <summary>
        /// Menu navigation edges, set from the D-pad or from the left stick crossing 0.3. MenuBack
        /// is true when Back or B is pushed.
        /// </summary>
        bool MenuUp;
        bool MenuDown;
        bool MenuRight;
        bool MenuLeft;
        bool MenuBack;

        /// <summary>
        /// Requests a 1280x720 back buffer and registers the gamer services component that the
        /// Guide trial and marketplace calls depend on.
        /// </summary>
        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            Content.RootDirectory = "Content";
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Components.Add(new GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);
            trial = Content.Load<Texture2D>("trial");
            // One player serves every cutscene. Looping is off so that a clip reaches the Stopped
            // state, which is what ends the Cutscene screen.
            videoplayer = new VideoPlayer();
            videoplayer.IsLooped = false;
            beachi = Content.Load<Texture2D>("BeachInstructions");
            circusi = Content.Load<Texture2D>("CircusInstructions");
            freewayi = Content.Load<Texture2D>("FreewayInstructions");

            calidead = Content.Load<Video>("calidead");
            pxedead = Content.Load<Video>("pxedead");
            erindead = Content.Load<Video>("erindead");
            guilt = Content.Load<Video>("guilt");
            intro = Content.Load<Video>("intro");
            credits = Content.Load<Video>("credits");
            font = Content.Load<SpriteFont>("Spritefont1");
            font2 = Content.Load<SpriteFont>("SpriteFont2");
            // The game opens on the controller detect screen and waits for Start there.
            menustate = ScreenState.ControllerDetectScreen;

            Beep = Content.Load<SoundEffect>("Beep");
            beach = Content.Load<Texture2D>("Beach");
            main = Content.Load<Texture2D>("Main");
            circus = Content.Load<Texture2D>("Circus Background");
            freeway = Content.Load<Texture2D>("Freeway");
            balloonrub = Content.Load<SoundEffect>("BalloonRub");
            CaliHit1 = Content.Load<SoundEffect>("CaliHit1");
            CaliHit2 = Content.Load<SoundEffect>("CaliHit2");
            CaliHit3 = Content.Load<SoundEffect>("CaliHit3");

            CaliScore1 = Content.Load<SoundEffect>("CaliScore1");
            CaliScore2 = Content.Load<SoundEffect>("CaliScore2");
            CaliScore3 = Content.Load<SoundEffect>("CaliScore3");

            PXEB1 = Content.Load<SoundEffect>("PXEB1");
            PXEB2 = Content.Load<SoundEffect>("PXEB2");
            PXEB3 = Content.Load<SoundEffect>("PXEB3");
            PXEB4 = Content.Load<SoundEffect>("PXEB4");

            PXEC1 = Content.Load<SoundEffect>("PXEC1");
            PXEC2 = Content.Load<SoundEffect>("PXEC2");

            PXES1 = Content.Load<SoundEffect>("PXES1");
            PXES2 = Content.Load<SoundEffect>("PXES2");
            PXES3 = Content.Load<SoundEffect>("PXES3");

            erinh1 = Content.Load<SoundEffect>("erinh1");
            erinh2 = Content.Load<SoundEffect>("erinh2");
            erinh3 = Content.Load<SoundEffect>("erinh3");
            erinh4 = Content.Load<SoundEffect>("erinh4");

            erins1 = Content.Load<SoundEffect>("erins1");
            erins2 = Content.Load<SoundEffect>("erins2");

            pop = Content.Load<SoundEffect>("Pop");
            yuck = Content.Load<SoundEffect>("yuck");
            whack = Content.Load<SoundEffect>("whack");
            chaching = Content.Load<SoundEffect>("Cha Ching");
            bounce = Content.Load<SoundEffect>("Boing");

            beachmusic = Content.Load<Song>("Three Drops");
            circusmusic = Content.Load<Song>("flyingwhileweeping");
            freewaymusic = Content.Load<Song>("deepinblue");
            // maid3 takes the maid4 texture, and Freeway reloads the same asset when it sets maid3
            // up.
            maid1 = new GameObject(Content.Load<Texture2D>("maid1"));
            maid2 = new GameObject(Content.Load<Texture2D>("maid2"));
            maid3 = new GameObject(Content.Load<Texture2D>("maid4"));
            trampoline = new GameObject(Content.Load<Texture2D>("Trampoline"));
            balloons = new GameObject[maxballoons];
            // Songs repeat until a mode pauses them or a screen change stops them.
            MediaPlayer.IsRepeating = true;
            // Each pool element is created once here and reused for the life of the game. Modes
            // revive dead elements rather than allocating new ones.
            for (int i = 0; i < maxballoons; i++)
                balloons[i] = new GameObject(Content.Load<Texture2D>("RedBalloon"));
            birds = new GameObject[maxbirds];
            for (int i = 0; i < maxbirds; i++)
                birds[i] = new GameObject(Content.Load<Texture2D>("Bird1"));
            poops = new GameObject[maxpoops];
            for (int i = 0; i < maxpoops; i++)
                poops[i] = new GameObject(Content.Load<Texture2D>("poop"));
            cars = new GameObject[maxcars];
            for (int i = 0; i < maxcars; i++)
                cars[i] = new GameObject(Content.Load<Texture2D>("CarRL"));
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Returns all round state to a fresh game. Update calls this on every frame the main
            // menu shows, so score, lives, wave, timers, maid flags and every pooled object are
            // cleared before a mode starts.
            gametimer = 0;
            talktimer = 0;
            // Voice cooldown of 300 frames. talk keeps its default of 0 until this runs.
            talk = 300;
            text3 = "";
            // The instruction screen shows again in whichever mode is entered next.
            instructions = true;
            spritetimer = 0;
			maid2.ballooncount = 0;
			maid3.ballooncount = 0;
            currentsprite = 1;
            birdcount = 0;
            Paused = false;
            vibe = 0;
            wave = 1;
            tilnextwave = 20;
            righttoleft = true;
            MediaPlayer.Stop(); // Stops playing the music
            score = 0;
            maid1.alive = false;
            maid1.hit = false;
            maid1.color = Color.White;
            maid2.alive = false;
            maid2.hit = false;
            maid2.color = Color.White;
            maid3.alive = false;
            maid3.hit = false;
            maid3.color = Color.White;
            trampoline.alive = false;
            // Three lives per game.
            lives = 3;
            loading = true;

            foreach (var item in birds)
                item.alive = false;
            foreach (var item in balloons)
            {
                item.alive = false;
                item.hit = false;
            }

            foreach (var item in poops)
                item.alive = false;
            foreach (var item in cars)
                item.alive = false;
        }

        protected override void Update(GameTime gameTime)
        {
            // The voice cooldown ticks down every frame, paused or not, and stops at 0.
            if (talktimer > 0)
                talktimer--;

            // Input must be read first so that every Pushed and Held flag tested below reflects
            // this frame.
            CheckButtons();

            ChooseControlStick();

            //Check for exit
            if (XPushed && Paused)
            {
                // Pause plus X abandons the game. The main menu block comes later in this Update,
                // so its reset runs on this same frame.
                BeepClear();
                menustate = ScreenState.MainMenu;
            }

            // Rumble is re-sent every unpaused frame from vibe, so a change to vibe takes effect
            // on the next Update.
            if (vibration && !Paused)
                GamePad.SetVibration(mPlayerOne, vibe, vibe);

            if (Paused)
                GamePad.SetVibration(mPlayerOne, 0, 0);

            // Shared physics for all pools. Each live object moves by its velocity once per
            // unpaused frame, before the mode code below tests collisions.
            if (!Paused)
            {
                //Update Birds
                gametimer++;
                foreach (var item in birds)
                {
                    if (item.alive)
                    {

                        item.position += item.velocity;

                        // A bird that leaves extendedscreen dies, which frees its pool slot for
                        // the next spawn.
                        if (!extendedscreen.Contains((int)item.position.X, (int)item.position.Y))
                        {
                            item.alive = false;
                        }
                    }
                }


                //Update Balloons
                foreach (var item in balloons)
                {
                    if (item.alive)
                    {
                        item.position += item.velocity;
                        // center sits a quarter of the sprite height above position, using integer
                        // division: a 100-pixel sprite gives -25. Beach tests birds against this
                        // point rather than against position.
                        item.center = item.position + new Vector2(0, item.sprite.Height / -4);

                        if (!extendedscreen.Contains((int)item.position.X, (int)item.position.Y))
                        {
                            item.alive = false;
                            item.hit = false;
                            // Lane 20 matches none of the freeway lanes 0 to 10, so a freed
                            // balloon can't be picked up by a lane match.
                            item.lane = 20;
                        }
                    }
                }


                //Update Poops
                foreach (var item in poops)
                {
                    if (item.alive)
                    {
                        item.position += item.velocity;
                        // Poops accelerate downward by 0.02 per frame. A poop dropped at 1 pixel
                        // per frame falls at 2 after 50 frames.
                        item.velocity += new Vector2(0, .02f);

                        if (!extendedscreen.Contains((int)item.position.X, (int)item.position.Y))
                        {
                            item.alive = false;
                        }
                    }
                }


                //Update Cars
                foreach (var item in cars)
                {
                    if (item.alive)
                    {
                        item.position += item.velocity;

                        if (!extendedscreen.Contains((int)item.position.X, (int)item.position.Y))
                        {
                            item.alive = false;
                            // Lane 20 keeps a dead car out of every lane comparison.
                            item.lane = 20;
                        }
                    }

                }
            }
            //Controller Detect Screen
            if (menustate == ScreenState.ControllerDetectScreen)
            {
                // Leading newlines move the prompt down within the vertically centred text block.
                text = "\n\n\nPress Start";
                // Polls all four controller slots, not only mPlayerOne, so any connected pad can
                // claim the game.
                for (int i = 0; i < 4; i++)
                    if (GamePad.GetState((PlayerIndex)i).Buttons.Start == ButtonState.Pressed)
                    {
                        mPlayerOne = (PlayerIndex)i;
                        menustate = ScreenState.Cutscene;
                        videoplayer.Play(intro);
                        BeepClear();
                        // Returning skips the rest of Update, including base.Update, for this
                        // frame, so the new state starts on the next frame.
                        return;
                    }
            }

            if (menustate == ScreenState.Cutscene)
            {
                // Cutscenes clear the rumble, pause flag and pause notice that a mode may have
                // left behind.
                vibe = 0.0f;
                Paused = false;
                text3 = "";
                // B stops playback, and the Stopped test below then leaves the cutscene on the
                // same frame.
                if (BPushed)
                {
                    videoplayer.Stop();
                }

                // A stopped player, whether the clip ended or was skipped, ends the cutscene.
                if (videoplayer.State == MediaState.Stopped)
                    if (!exitdesired)
                    {
                        menustate = ScreenState.MainMenu;
                        // Clears the B press that skipped the video. Otherwise the main menu block
                        // later in this same frame would read it as Back and return to the start
                        // screen.
                        MenuBack = false;
                    }
                    else
                    {
                        Exit();
                    }

                // The skip hint shows between 6 and 11 seconds into the clip, because the later
                // test overrides the earlier one.
                if (videoplayer.PlayPosition.TotalSeconds > 6)
                    text = "\n\n\n\n\n\n\n\nPush B to skip";
                if (videoplayer.PlayPosition.TotalSeconds > 11)
                    text = "";
            }

            //Trial
            if (menustate == ScreenState.Trial)
            {
                // Music is stopped on every frame the trial screen is up.
                MediaPlayer.Stop(); // Stops playing the music
                // Leaves for the menu as soon as the game is no longer running as a trial.
                if (!Guide.IsTrialMode)
                    menustate = ScreenState.MainMenu;
                if (MenuBack)
                {
                    menustate = ScreenState.MainMenu;
                    MenuBack = false;
                    BeepClear();
                }
                if (XPushed)
                {
                    BeepClear();
                    // Marketplace errors are swallowed, so the screen stays on the trial notice.
                    try
                    {
                        Guide.ShowMarketplace(mPlayerOne);
                    }
                    catch { }
                }
            }
            if (menustate == ScreenState.MainMenu)
            {
                // Resetting on every menu frame means the next mode always starts from fresh
                // state. maid2's sprite is restored here because Circus swaps it during play.
                UnloadContent();
				maid2.sprite = Content.Load<Texture2D>("maid2");
                // Trial builds add a seventh Buy Game entry, which makes selection 7 reachable
                // only in the trial menu.
                if (Guide.IsTrialMode)
                    UpdateMenu("Main Menu", "Beach", "Circus", "Freeway", "Options", "Credits", "Exit", "Buy Game");
                else
                    UpdateMenu("Main Menu", "Beach", "Circus", "Freeway", "Options", "Credits", "Exit");

                if (MenuBack)
                {
                    menustate = ScreenState.ControllerDetectScreen;
                    BeepClear();
                }
                // A is cleared after starting a mode because that mode's block runs later in this
                // same Update. Without this, the press would dismiss the instruction screen at
                // once.
                if (MenuSelection == 1 && APushed)
                {
                    menustate = ScreenState.GameMode1;
                    MediaPlayer.Play(beachmusic);
                    APushed = false;
                    BeepClear();
                }
                if (MenuSelection == 2 && APushed)
                {
                    menustate = ScreenState.GameMode2;
                    MediaPlayer.Play(circusmusic);
                    APushed = false;
                    BeepClear();
                }
                if (MenuSelection == 3 && APushed)
                {
                    menustate = ScreenState.GameMode3;
                    MediaPlayer.Play(freewaymusic);
                    APushed = false;
                    BeepClear();
                }
                if (MenuSelection == 4 && APushed)
                {
                    menustate = ScreenState.Options;
                    BeepClear();
                }
                // Credits play as a video in the Cutscene state, which returns to the menu when
                // the video stops.
                if (MenuSelection == 5 && APushed)
                {
                    videoplayer.Play(credits);
                    menustate = ScreenState.Cutscene;
                    BeepClear();
                }
                // Outside trial mode the game exits directly. In trial mode a video plays first,
                // and exitdesired makes the cutscene exit once it ends.
                if (MenuSelection == 6 && APushed)
                {
                    if (!Guide.IsTrialMode)
                        Exit();
                    else
                    {
                        exitdesired = true;
                        videoplayer.Play(guilt);
                        menustate = ScreenState.Cutscene;
                        BeepClear();
                    }
                }
                if (MenuSelection == 7 && APushed)
                {
                    try { Guide.ShowMarketplace(mPlayerOne); }
                    catch { }
                }
            }
            //Games
            if (menustate == ScreenState.GameMode1)
            {
                Beach();
            }
            if (menustate == ScreenState.GameMode2)
            {
                Circus();
            }
            if (menustate == ScreenState.GameMode3)
            {
                Freeway();
            }
            if (menustate == ScreenState.Options)
            {
                Options();
            }
            if (menustate == ScreenState.Credits)
            {
                BeepClear();
            }
            if (menustate == ScreenState.Exit)
                Exit();

            base.Update(gameTime);
        }
        protected override void Draw(GameTime gameTime)
        {
            // Paint order sets the layering. The background comes first, then cars, maids and
            // trampoline, score text, poops, birds and balloons, then any playing video, menu
            // text, pause text, the trial image and finally the instruction image.
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();
            if (menustate == ScreenState.ControllerDetectScreen)
                spriteBatch.Draw(main, screen, Color.White);
            if (menustate == ScreenState.GameMode1)
                spriteBatch.Draw(beach, screen, Color.White);
            if (menustate == ScreenState.GameMode2)
                spriteBatch.Draw(circus, screen, Color.White);
            if (menustate == ScreenState.GameMode3)
                spriteBatch.Draw(freeway, screen, Color.White);

            // Pooled objects are drawn in every state. DrawGameObject skips dead ones, and the
            // menu reset clears them all.
            foreach (var item in cars)
                DrawGameObject(item);
            DrawGameObject(maid1);
            DrawGameObject(maid3);
            DrawGameObject(trampoline);
            DrawGameObject(maid2);
            // Score and lives are black over the beach background and white over the other two.
            if (menustate == ScreenState.GameMode1)
            {
                spriteBatch.DrawString(font2, "SCORE:     " + score.ToString(), new Vector2(950, 630), Color.Black);
                spriteBatch.DrawString(font2, "LIVES:     " + lives.ToString(), new Vector2(90, 630), Color.Black);
            }
            if (menustate == ScreenState.GameMode2 || menustate == ScreenState.GameMode3)
            {
                spriteBatch.DrawString(font2, "SCORE:     " + score.ToString(), new Vector2(950, 630), Color.White);
                spriteBatch.DrawString(font2, "LIVES:     " + lives.ToString(), new Vector2(90, 630), Color.White);
            }
            foreach (var item in poops)
                DrawGameObject(item);
            foreach (var item in birds)
                DrawGameObject(item);
            foreach (var item in balloons)
                DrawGameObject(item);
            // While a clip plays, its frames cover the whole scene drawn so far.
            if (videoplayer.State == MediaState.Playing)
                spriteBatch.Draw(videoplayer.GetTexture(), videoscreen, Color.White);

            DrawTextCentered();
            DrawText2Centered();
            spriteBatch.DrawString(font2, text3, new Vector2(300, 300), Color.Navy);

            // On the Trial screen the notice image covers everything beneath it.
            if (menustate == ScreenState.Trial)
                spriteBatch.Draw(trial, screen, Color.White);
			// Instruction images are drawn last so they hide the game until A is pushed.
			if (instructions == true)
			{
				if (menustate == ScreenState.GameMode1)
					spriteBatch.Draw(beachi, screen, Color.White);
				if (menustate == ScreenState.GameMode2)
					spriteBatch.Draw(circusi, screen, Color.White);
				if (menustate == ScreenState.GameMode3)
					spriteBatch.Draw(freewayi, screen, Color.White);
			}
            spriteBatch.End();
            base.Draw(gameTime);
        }

        public void Beach()
        {
            // First frame only. Places the player at the bottom centre with timer 10 and sets
            // gametimer to 200, so the first birds appear about 100 frames later, since spawning
            // needs gametimer above 300.
            if (loading)
            {
                maid1.alive = true;
                maid1.position = new Vector2(640, 640);
                maid1.sprite = Content.Load<Texture2D>("maid1");
                maid1.timer = 10;
                gametimer = 200;
                loading = false;
            }
			// The music is paused on every frame until A dismisses the instructions, and is
			// resumed at that point.
			if (instructions == true)
			{
				MediaPlayer.Pause();
				if (APushed)
				{
					MediaPlayer.Resume();
					instructions = false;
					APushed = false;
				}
			}
			else
			{
				TogglePause();
				// Out of lives: birds, balloons and poops are cleared every frame and gametimer is
				// held at 0 so nothing respawns. Start then plays the game-over video.
				if (lives <= 0)
				{
					foreach (var item in birds)
						item.alive = false;
					foreach (var item in balloons)
						item.alive = false;
					foreach (var item in poops)
						item.alive = false;
					text = "Game Over\nPress Start to continue";
					if (StartPushed)
					{
						menustate = ScreenState.Cutscene;
						videoplayer.Play(calidead);
						BeepClear();
					}
					gametimer = 0;
				}
				// Wave end. gametimer -200 puts the next bird spawn 500 frames away and keeps the
				// message up, because the spawn at gametimer > 300 is also what clears text.
				if (tilnextwave <= 0)
				{
					gametimer = -200;
					lives++;
					text = "Wave " + wave + " Complete\nBonus Life earned";
					wave++;
					tilnextwave = 20;
				}

				// Movement, release, animation and poop hits run only while unpaused. The hit
				// flash and bird spawning below run even while paused, but their timers only
				// advance when unpaused.
				if (!Paused)
				{
					//Beach Animation Stuff-------------------------------------------------------------------------			
					spritetimer++;

					currentposition = maid1.position;

					// Thumbstick X lies in [-1, 1], so multiplying by 2 gives up to 2 pixels a
					// frame. The D-pad gives exactly 2.
					if (controlstick == 1)
						maid1.position += new Vector2((currentGamePadState.ThumbSticks.Left.X * 2), 0);
					if (controlstick == 2)
						maid1.position += new Vector2((currentGamePadState.ThumbSticks.Right.X * 2), 0);
					if (controlstick == 3)
					{
						if (LeftHeld)
							maid1.position += new Vector2(-2, 0);
						if (RightHeld)
							maid1.position += new Vector2(2, 0);
					}

					// The player is kept between X 140 and 1150.
					if (maid1.position.X < 140)
						maid1.position = new Vector2(140, maid1.position.Y);
					if (maid1.position.X > 1150)
						maid1.position = new Vector2(1150, maid1.position.Y);

					// timer counts frames since the last release. A new balloon needs more than
					// 90, so releases are at least 91 frames apart, and any of the four face
					// buttons releases one.
					if (maid1.timer > 90)
					{
						if (APushed || BPushed || XPushed || YPushed)
						{
							SpawnBalloon();
							maid1.timer = 0;
						}
					}

					// Walking frames alternate only after more than 15 frames of movement and not
					// while the player is hit.
					if (maid1.position != currentposition && !maid1.hit && spritetimer > 15)
					{
						if (currentsprite == 1)
						{
							maid1.sprite = Content.Load<Texture2D>("maid12");
							currentsprite = 2;
							spritetimer = 0;
						}
						else
						{
							maid1.sprite = Content.Load<Texture2D>("maid1");
							currentsprite = 1;
							spritetimer = 0;
						}
					}
					// For the first 9 frames after a release (timer 0 to 8) the release pose
					// shows. Once timer passes 9 it changes back to a walking frame.
					if (maid1.timer < 9 && !maid1.hit)
					{
						maid1.sprite = Content.Load<Texture2D>("maid13");
						currentsprite = 3;
					}
					if (currentsprite == 3 && maid1.timer > 9)
					{
						maid1.sprite = Content.Load<Texture2D>("maid12");
					}

					foreach (var item in poops)
					{
						if (item.alive && !maid1.hit)
						{
							// Two hit boxes surround the player. A poop hits within 50 pixels
							// sideways between Y 550 and 700, or within 28 pixels between Y 500
							// and 700. A poop 40 pixels to the side misses at Y 520 and hits at Y
							// 560.
							if (Math.Abs(item.position.X - maid1.position.X) < 50 && !maid1.hit && item.position.Y > 550 && item.position.Y < 700
								 || Math.Abs(item.position.X - maid1.position.X) < 28 && !maid1.hit && item.position.Y > 500 && item.position.Y < 700)
							{
								// A hit costs a life, turns the player red, starts the flash at
								// timer -40, consumes the poop and sets rumble to 0.4.
								maid1.hit = true;
								maid1.color = Color.Red;
								lives--;
								yuck.Play();
								maid1.timer = -40;
								item.alive = false;
								vibe = 0.4f;
								// One of three voice clips is chosen at random, and only once the
								// cooldown has expired.
								if (talktimer == 0)
								{
									talktimer = talk;
									int T = (rand.Next(3)) + 1;
									if (T == 1)
										CaliHit1.Play();
									if (T == 2)
										CaliHit2.Play();
									if (T == 3)
										CaliHit3.Play();
								}
							}
						}
					}

					maid1.timer++;
				}


				//Hit Timer
				if (maid1.hit)
				{
					// Hit flash. Starting from -40, the colour toggles every 20 frames (white at
					// -20, red at 0, white at 20, red at 40, white at 60). At 80 the hit ends, 120
					// frames later, and timer 70 means the next balloon needs 21 more frames.
					if (maid1.timer == -20)
						maid1.color = Color.White;
					if (maid1.timer == 0)
						maid1.color = Color.Red;
					if (maid1.timer == 20)
						maid1.color = Color.White;
					if (maid1.timer == 40)
						maid1.color = Color.Red;
					if (maid1.timer == 60)
						maid1.color = Color.White;
					if (maid1.timer == 80)
					{
						maid1.hit = false;
						maid1.timer = 70;
						vibe = 0.0f;
					}
				}

				// Counted once here. The three spawn tests below all use this value, with no
				// recount between them.
				birdcount = 0;
				foreach (var item in birds)
					if (item.alive == true)
						birdcount++;

				// Every 301 unpaused frames, up to three birds enter at heights 100, 200 and 300,
				// with fewer near the end of a wave. With tilnextwave 2 and no birds alive, 0 < 2
				// and 0 < 1 spawn two birds, while 0 < 0 blocks the third.
				if (gametimer > 300)
				{
					gametimer = 0;
					text = "";
					if (birdcount < tilnextwave)
					{
						foreach (var item in birds)
							if (item.alive == false)
							{
								item.alive = true;
								// Enters at X 1340, which is inside extendedscreen, and flies left
								// at 2 pixels per frame.
								item.position = new Vector2(1340, 100);
								item.velocity = new Vector2(-2, 0);
								item.timer = 0;
								item.hit = false;

								break;
							}
					}

					if (birdcount < tilnextwave - 1)
					{
						foreach (var item in birds)
							if (item.alive == false)
							{
								item.alive = true;
								item.position = new Vector2(-30, 200);
								item.velocity = new Vector2(2, 0);
								item.hit = false;
								break;
							}
					}

					if (birdcount < tilnextwave - 2)
					{
						foreach (var item in birds)
							if (item.alive == false)
							{
								item.alive = true;
								item.position = new Vector2(1280, 300);
								item.hit = false;
								item.velocity = new Vector2(-2, 0);
								break;
							}
					}
				}

				//Birds, Balloons and Poops
				if (!Paused)
				{
					// Each bird is tested against every balloon's centre. Within 50 pixels the
					// balloon pops, the bird is flung back and upward, the score rises by 10 and
					// the wave counter drops by one.
					foreach (var item in birds)
					{
						foreach (var item2 in balloons)
							if (item.alive && item2.alive)
							{
								if (Math.Abs(Vector2.Distance(item.position, item2.center)) < 50)
								{
									item.hit = true;
									// Multiplying velocity X by -2.5 reverses and speeds up the
									// bird: (-2, 0) becomes (5, -2.5), so it climbs out of the
									// live area.
									item.velocity = new Vector2(item.velocity.X * -2.5f, -2.5f);
									item2.alive = false;
									pop.Play();
									score += 10;
									tilnextwave--;
									if (talktimer == 0)
									{
										talktimer = talk;
										int T = (rand.Next(3)) + 1;
										if (T == 1)
											CaliScore1.Play();
										if (T == 2)
											CaliScore2.Play();
										if (T == 3)
											CaliScore3.Play();
									}
								}
							}


						// Every 30 frames a bird flips between its two wing sprites and, if it has
						// not been hit, may drop a poop.
						if (item.timer >= 30 && item.alive)
						{
							if (item.spriteoption == 1)
							{
								item.spriteoption = 2;
								item.sprite = Content.Load<Texture2D>("Bird2");
							}
							else
							{
								item.spriteoption = 1;
								item.sprite = Content.Load<Texture2D>("Bird1");
							}

							item.timer = 0;

							if (!item.hit)
							{
								// chance runs from 1 to 20, and a poop drops when it is at most
								// the wave number. That is 5% in wave 1, 25% in wave 5 and certain
								// from wave 20.
								int chance = (rand.Next(20)) + 1;
								if (chance <= wave)
									foreach (var item2 in poops)
										if (!item2.alive)
										{
											item2.alive = true;
											item2.position = item.position;
											// The poop starts with the bird's horizontal speed and
											// falls at 1 pixel per frame before gravity adds to
											// that.
											item2.velocity = new Vector2(item.velocity.X, 1);
											break;
										}
							}

						}
						item.timer++;
					}
				}
			}
        }
        public void Circus()
        {

            // In trial mode the state switches to the trial screen, but the rest of this call
            // still runs for this frame.
            if (Guide.IsTrialMode)
                menustate = ScreenState.Trial;

            if (loading)
            {
                // First frame. The bouncing maid starts at (100, 120) drifting right, and the
                // trampoline sits at (360, 600) with both holders alive.
                maid1.alive = true;
                maid1.sprite = Content.Load<Texture2D>("maid14");
                maid3.sprite = Content.Load<Texture2D>("maid32");
                maid3.alive = true;
                maid2.alive = true;
                maid2.velocity = new Vector2(1, 0);
                maid2.position = new Vector2(100, 120);
                trampoline.alive = true;
                trampoline.position = new Vector2(360, 600);

                gametimer = 0;
                loading = false;
            }

            if (instructions == true)
            {
                MediaPlayer.Pause();
                if (APushed)
                {
                    MediaPlayer.Resume();
                    instructions = false;
                    APushed = false;
                }
            }
            else
            {

                TogglePause();

                // After game over the bouncing maid stays on screen only while her fall flash is
                // running.
                if (lives <= 0)
                {
                    foreach (var item in birds)
                        item.alive = false;
                    foreach (var item in balloons)
                        item.alive = false;
                    foreach (var item in poops)
                        item.alive = false;
                    if (!maid2.hit)
                        maid2.alive = false;
                    text = "Game Over\nPress Start to continue";
                    if (StartPushed)
                    {
                        menustate = ScreenState.Cutscene;
                        videoplayer.Play(pxedead);
                        BeepClear();
                    }
                    gametimer = 0;
                }
                if (tilnextwave <= 0)
                {
                    gametimer = -200;
                    lives++;
                    text = "Wave " + wave + " Complete\nBonus Life earned";
                    wave++;
                    tilnextwave = 20;
                }

                // Input, animation, the ground check and gravity run only while unpaused. The
                // trampoline bounce below tests !Paused itself.
                if (!Paused)
                {
                    //Circus Animation Stuff-------------------------------------------------------------------------			
                    spritetimer++;

                    // The trampoline is the controlled object here and moves up to 3 pixels a
                    // frame.
                    currentposition = trampoline.position;


                    if (controlstick == 1)
                        trampoline.position += new Vector2((currentGamePadState.ThumbSticks.Left.X * 3), 0);
                    if (controlstick == 2)
                        trampoline.position += new Vector2((currentGamePadState.ThumbSticks.Right.X * 3), 0);
                    if (controlstick == 3)
                    {
                        if (LeftHeld)
                            trampoline.position += new Vector2(-3, 0);
                        if (RightHeld)
                            trampoline.position += new Vector2(3, 0);
                    }

                    // Clamped to X 230..1070, which is 130 pixels inside each margin.
                    if (trampoline.position.X < circusleftmargin + 130)
                        trampoline.position = new Vector2(circusleftmargin + 130, trampoline.position.Y);
                    if (trampoline.position.X > circusrightmargin - 130)
                        trampoline.position = new Vector2(circusrightmargin - 130, trampoline.position.Y);

                    // The two holders step through their frames together, swapping after more than
                    // 20 frames of trampoline movement.
                    if (spritetimer > 20 && trampoline.position != currentposition)
                    {
                        if (currentsprite == 1)
                        {
                            maid1.sprite = Content.Load<Texture2D>("maid15");
                            maid3.sprite = Content.Load<Texture2D>("maid34");
                            currentsprite = 2;
                            spritetimer = 0;
                        }
                        else
                        {
                            maid1.sprite = Content.Load<Texture2D>("maid14");
                            maid3.sprite = Content.Load<Texture2D>("maid32");
                            currentsprite = 1;
                            spritetimer = 0;
                        }
                    }


                    // The sprite follows her state: carrying a balloon, falling (positive Y
                    // velocity) or rising.
                    if (!maid2.hit)
                    {
                        if (maid2.ballooncount > 0)
                            maid2.sprite = Content.Load<Texture2D>("maid22");
                        else
                            if (maid2.velocity.Y > 0)
                                maid2.sprite = Content.Load<Texture2D>("maid23");
                            else
                                maid2.sprite = Content.Load<Texture2D>("maid2");
                    }
                    // After the fall flash sets alive to false, she is put back at the start
                    // point. She is revived only while lives remain.
                    if (!maid2.alive)
                    {
                        if (lives > 0)
                            maid2.alive = true;
                        maid2.velocity = new Vector2(1, 0);
                        maid2.position = new Vector2(100, 120);
                        maid2.sprite = Content.Load<Texture2D>("maid2");
                    }
                    // Below Y 640 she has missed the trampoline. She lies at Y 660 facing her
                    // direction of travel, loses a life and drops any balloon she carries.
                    if (maid2.position.Y > 640 && !maid2.hit)
                    {
                        maid2.hit = true;
                        if (maid2.velocity.X > 0)
                            maid2.sprite = Content.Load<Texture2D>("MaidLayingDown");
                        else
                            maid2.sprite = Content.Load<Texture2D>("MaidLayingDown2");
                        maid2.velocity = Vector2.Zero;
                        maid2.position = new Vector2(maid2.position.X, 660);
                        maid2.color = Color.Red;

                        lives--;
                        whack.Play();
                        maid2.timer = -40;
                        vibe = 0.4f;
                        maid2.ballooncount = 0;
                        foreach (var item in balloons)
                            if (item.hit)
                            {
                                item.hit = false;
                                item.alive = false;
                            }
                    }
                    // Her timer runs only while unpaused. The flash ends at 80, 120 frames after
                    // the -40 start, and setting alive to false there triggers the respawn above
                    // on the next frame.
                    maid2.timer++;
                    if (maid2.hit)
                    {
                        if (maid2.timer == -20)
                            maid2.color = Color.White;
                        if (maid2.timer == 0)
                            maid2.color = Color.Red;
                        if (maid2.timer == 20)
                            maid2.color = Color.White;
                        if (maid2.timer == 40)
                            maid2.color = Color.Red;
                        if (maid2.timer == 60)
                            maid2.color = Color.White;
                        if (maid2.timer == 80)
                        {
                            maid2.hit = false;
                            maid2.timer = 40;
                            vibe = 0.0f;
                            maid2.alive = false;
                        }
                    }
                    //Birds, balloons, trampoline
                    if (maid2.alive && !maid2.hit)
                        maid2.position += maid2.velocity;

                    // The circus uses only birds[1]. When the maid comes within 100 pixels, the
                    // bird is knocked away once, since hit stays set, and she is pushed 1.5 pixels
                    // a frame sideways away from it.
                    if (Vector2.Distance(maid2.position, birds[1].position) < 100 && !birds[1].hit && birds[1].alive)
                    {
                        birds[1].hit = true;
                        whack.Play();
                        if (talktimer == 0)
                        {
                            talktimer = talk;
                            int T = (rand.Next(2)) + 1;
                            if (T == 1)
                                PXEC1.Play();
                            if (T == 2)
                                PXEC2.Play();
                        }
                        birds[1].velocity = new Vector2(birds[1].velocity.X * -2.5f, -2.5f);
                        if (righttoleft)
                            righttoleft = false;
                        else
                            righttoleft = true;
                        if (maid2.position.X > birds[1].position.X)
                            maid2.velocity += new Vector2(1.5f, 0);
                        else
                            maid2.velocity += new Vector2(-1.5f, 0);
                    }
                    // Gravity adds 0.046 a frame, or 0.036 while she carries a balloon below Y
                    // 150, so a balloon slows her fall.
                    if (maid2.ballooncount >= 1 && maid2.position.Y >= 150)
                        maid2.velocity += new Vector2(0, 0.036f);
                    else
                        maid2.velocity += new Vector2(0, 0.046f);
                }
                //If on trampoline
                if (maid2.position.Y > 500 && maid2.position.Y < 510 && Math.Abs(maid2.position.X - trampoline.position.X) < 200 && lives > 0 && !Paused)
                {
                    // A bounce happens only inside the 10-pixel band of Y 500..510 and within 200
                    // pixels of the trampoline centre. Upward speed becomes 6, and horizontal
                    // speed is nudged toward the centre by offset/200, so landing 100 pixels left
                    // of it adds +0.5. Falling from the start height, she reaches the band at
                    // about 6 pixels a frame, which is less than the band's width.
                    maid2.velocity = new Vector2(maid2.velocity.X + (trampoline.position.X - maid2.position.X) / 200, -6f);
                    bounce.Play();
                    // Which voice set plays depends on whether she is carrying a balloon.
                    if (maid2.ballooncount < 1)
                    {
                        if (talktimer == 0)
                        {
                            talktimer = talk;
                            int T = (rand.Next(4)) + 1;
                            if (T == 1)
                                PXEB1.Play();
                            if (T == 2)
                                PXEB2.Play();
                            if (T == 3)
                                PXEB3.Play();
                            if (T == 4)
                                PXEB4.Play();
                        }
                    }
                    else
                    {
                        if (talktimer == 0)
                        {
                            talktimer = talk;
                            int T = (rand.Next(3)) + 1;
                            if (T == 1)
                                PXES1.Play();
                            if (T == 2)
                                PXES2.Play();
                            if (T == 3)
                                PXES3.Play();

                        }
                    }
                    // Any carried balloon is removed on landing. If she was carrying one, it
                    // scores 10 and counts toward the wave.
                    foreach (var item2 in balloons)
                    {
                        if (item2.hit)
                        {
                            item2.alive = false;
                            item2.hit = false;
                        }
                    }

                    if (maid2.ballooncount > 0)
                    {
                        chaching.Play();
                        maid2.ballooncount = 0;
                        score += 10;
                        tilnextwave--;
                    }
                }
                //Stop at screen margins
                if (maid2.position.X < circusleftmargin && maid2.velocity.X < 0)
                    maid2.velocity = new Vector2(maid2.velocity.X * -1, maid2.velocity.Y);

                // Together with the left test above, velocity reverses only when she is moving
                // outward past a margin. This keeps her from flipping back and forth while still
                // outside it.
                if (maid2.position.X > circusrightmargin && maid2.velocity.X > 0)
                    maid2.velocity = new Vector2(maid2.velocity.X * -1, maid2.velocity.Y);

                // The holders follow the trampoline at fixed offsets of -170 and +195 on every
                // frame, paused or not.
                maid1.position = trampoline.position + new Vector2(-170, 0);
                maid3.position = trampoline.position + new Vector2(195, 0);

                foreach (var item in poops)
                {
                    if (item.alive && !maid1.hit)
                    {
                        // A poop within 40 pixels of a holder and between Y 510 and 700 hits that
                        // holder. A poop falling over a holder is therefore caught here before it
                        // reaches the trampoline band at 570..580 lower down.
                        if (Math.Abs(item.position.X - maid1.position.X) < 40
                            && !maid1.hit && item.position.Y > 510 && item.position.Y < 700)
                        {
                            maid1.hit = true;
                            maid1.color = Color.Red;
                            lives--;
                            yuck.Play();
                            maid1.timer = -40;
                            item.alive = false;
                            vibe = 0.4f;
                        }
                    }
                }


                //Hit Timers
                maid1.timer++;
                // The holder flash works like the others, but at 80 the timer is set to 40.
                if (maid1.hit)
                {
                    if (maid1.timer == -20)
                        maid1.color = Color.White;
                    if (maid1.timer == 0)
                        maid1.color = Color.Red;
                    if (maid1.timer == 20)
                        maid1.color = Color.White;
                    if (maid1.timer == 40)
                        maid1.color = Color.Red;
                    if (maid1.timer == 60)
                        maid1.color = Color.White;
                    if (maid1.timer == 80)
                    {
                        maid1.hit = false;
                        maid1.timer = 40;
                        vibe = 0.0f;
                    }
                }


                //Poops 2
                foreach (var item in poops)
                {
                    if (item.alive && !maid3.hit)
                    {
                        if (Math.Abs(item.position.X - maid3.position.X) < 40
                            && !maid3.hit && item.position.Y > 510 && item.position.Y < 700)
                        {
                            maid3.hit = true;
                            maid3.color = Color.Red;
                            lives--;
                            yuck.Play();
                            maid3.timer = -40;
                            item.alive = false;
                            vibe = 0.4f;
                        }
                    }
                }

                maid3.timer++;
                if (maid3.hit)
                {
                    if (maid3.timer == -20)
                        maid3.color = Color.White;
                    if (maid3.timer == 0)
                        maid3.color = Color.Red;
                    if (maid3.timer == 20)
                        maid3.color = Color.White;
                    if (maid3.timer == 40)
                        maid3.color = Color.Red;
                    if (maid3.timer == 60)
                        maid3.color = Color.White;
                    if (maid3.timer == 80)
                    {
                        maid3.hit = false;
                        maid3.timer = 40;
                        vibe = 0.0f;
                    }
                }

                // Live balloons are counted just before the spawn test reads the count.
                ballooncount = 0;
                foreach (var item in balloons)
                    if (item.alive == true)
                        ballooncount++;

                // Every 361 unpaused frames, one balloon enters at (1280, 150) drifting left at 1
                // pixel a frame, unless the live balloons already number tilnextwave or more.
                if (gametimer > 360)
                {
                    text = "";
                    if (ballooncount < tilnextwave)
                    {
                        foreach (var item in balloons)
                            if (item.alive == false)
                            {
                                item.alive = true;
                                item.position = new Vector2(1280, 150);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon");
                                break;
                            }
                    }
                    // A dead bird is relaunched at Y 220, alternating sides through righttoleft.
                    if (!birds[1].alive)
                    {
                        birds[1].alive = true;
                        birds[1].hit = false;
                        if (righttoleft)
                        {
                            birds[1].position = new Vector2(1280, 220);
                            birds[1].velocity = new Vector2(-2, 0);
                            righttoleft = false;
                        }
                        else
                        {
                            birds[1].position = new Vector2(0, 220);
                            birds[1].velocity = new Vector2(2, 0);
                            righttoleft = true;
                        }
                    }
                    gametimer = 0;


                }
                if (!Paused)
                {
                    // The same wing flap and poop odds as the beach birds, applied to birds[1]
                    // only.
                    if (birds[1].timer >= 30 && birds[1].alive)
                    {
                        if (birds[1].spriteoption == 1)
                        {
                            birds[1].spriteoption = 2;
                            birds[1].sprite = Content.Load<Texture2D>("Bird2");
                        }
                        else
                        {
                            birds[1].spriteoption = 1;
                            birds[1].sprite = Content.Load<Texture2D>("Bird1");
                        }

                        birds[1].timer = 0;

                        if (!birds[1].hit)
                        {
                            int chance = (rand.Next(20)) + 1;
                            if (chance <= wave)
                                foreach (var item2 in poops)
                                    if (!item2.alive)
                                    {
                                        item2.alive = true;
                                        item2.position = birds[1].position;
                                        item2.velocity = new Vector2(birds[1].velocity.X, 1);
                                        break;
                                    }
                        }
                    }
                    birds[1].timer++;
                }

                foreach (var item in poops)
                {
                    // Poops passing through Y 570..580 within 200 pixels of the trampoline bounce
                    // upward at 4.5 pixels a frame. Their horizontal speed is nudged toward the
                    // centre by the same offset/200 rule as the maid.
                    if (item.position.Y > 570 && item.position.Y < 580 && Math.Abs(item.position.X - trampoline.position.X) < 200 && lives > 0 && !Paused)
                    {
                        item.velocity = new Vector2(item.velocity.X + (trampoline.position.X - item.position.X) / 200, -4.5f);
                        bounce.Play();
                    }
                }
                foreach (var item in balloons)
                {

                    // Pickup needs empty hands and a balloon within 70 pixels. Because
                    // ballooncount must be 0, she can carry only one balloon at a time.
                    if (item.alive && !item.hit && maid2.ballooncount == 0 && Vector2.Distance(maid2.position, item.position) < 70)
                    {
                        item.hit = true;
                        maid2.ballooncount = 1;
                        balloonrub.Play();
                    }
                    // A carried balloon rides 180 pixels above her.
                    if (item.hit)
                        item.position = maid2.position + new Vector2(0, -180);
                }
            }
        }

        public void Freeway()
        {
            // In trial mode this switches to the trial screen, as Circus does.
            if (Guide.IsTrialMode)
                menustate = ScreenState.Trial;
            // First frame. The player starts at (600, 650) and each lane gets a staggered first
            // countdown of 10 to 80 frames, so traffic does not start in step. A wave needs 10
            // deliveries.
            if (loading)
            {
                maid3.alive = true;
                maid3.position = new Vector2(600, 650);
                maid3.sprite = Content.Load<Texture2D>("maid4");
                lane1 = 20;
                lane2 = 40;
                lane3 = 60;
                lane4 = 30;
                lane5 = 50;
                lane6 = 15;
                lane7 = 40;
                lane8 = 30;
                lane9 = 10;
                lane10 = 80;
                tilnextwave = 10;
                loading = false;

            }

            if (instructions == true)
            {
                MediaPlayer.Pause();
                if (APushed)
                {
                    MediaPlayer.Resume();
                    instructions = false;
                    APushed = false;
                }
            }
            else
            {
                TogglePause();

                // gametimer is set to -200 at a wave change, and Update counts it up while
                // unpaused, so the wave message is cleared once it is back above 0.
                if (gametimer > 0 && !Paused)
                    text = "";
                // Game over clears birds, balloons and poops every frame and holds gametimer at 0.
                // Cars are not in this list, so traffic keeps moving behind the message.
                if (lives <= 0)
                {
                    foreach (var item in birds)
                        item.alive = false;
                    foreach (var item in balloons)
                        item.alive = false;
                    foreach (var item in poops)
                        item.alive = false;
                    maid2.alive = false;
                    text = "Game Over\nPress Start to continue";
                    if (StartPushed)
                    {
                        menustate = ScreenState.Cutscene;
                        videoplayer.Play(erindead);
                        BeepClear();
                    }

                    gametimer = 0;
                }
                // Wave end grants one life, moves to the next wave and requires 10 more
                // deliveries.
                if (tilnextwave <= 0)
                {
                    gametimer = -200;
                    lives++;
                    text = "Wave " + wave + " Complete\nBonus Life earned";
                    wave++;
                    tilnextwave = 10;
                }

                if (!Paused)
                {
                    //Freeway Animation Stuff-------------------------------------------------------------------------			
                    spritetimer++;
                    currentposition = maid3.position;


                    // The hit flash runs as in the other modes, but at 80 the player is returned
                    // to the start point. The timer is left running, and its equality tests do not
                    // match again until the next hit sets it to -40.
                    maid3.timer++;
                    if (maid3.hit)
                    {
                        if (maid3.timer == -20)
                            maid3.color = Color.White;
                        if (maid3.timer == 0)
                            maid3.color = Color.Red;
                        if (maid3.timer == 20)
                            maid3.color = Color.White;
                        if (maid3.timer == 40)
                            maid3.color = Color.Red;
                        if (maid3.timer == 60)
                            maid3.color = Color.White;
                        if (maid3.timer == 80)
                        {
                            maid3.hit = false;
                            vibe = 0.0f;
                            maid3.position = new Vector2(600, 650);
									maid3.sprite = Content.Load<Texture2D>("maid4");
                        }
                    }

                    // The lane must be refreshed from the current position before the car and
                    // balloon tests below use it.
                    DetermineMaidLane();

                    //Maid Hit?
                    foreach (var item in cars)
                    {
                        // A car hits only in the player's lane and within 80 pixels horizontally.
                        // Live cars are only given lanes 1 to 10, so the lane 0 strip is out of
                        // their reach.
                        if (item.alive && item.lane == maid3.lane && !maid3.hit)
                        {
							adjustment = 80;
                            if (Math.Abs((int)maid3.position.X - (int)item.position.X) < adjustment)
                            {
                                maid3.hit = true;
                                whack.Play();
                                if (maid3.ballooncount > 0)
                                    pop.Play();

                                lives--;
                                // One of four voice clips plays, and the second choice depends on
                                // whether the vehicle is a truck.
                                int chance = rand.Next(4) + 1;
                                if (chance == 1)
                                    erinh1.Play();
                                if (chance == 2)
                                {
                                    if (item.istruck)
                                        erinh3.Play();
                                    else
                                        erinh2.Play();
                                }
                                if (chance == 3)
                                    erinh3.Play();
                                if (chance == 4)
                                    erinh4.Play();
                                // Rumble is 0.6 for a car and full 1.0 for a truck.
                                vibe = 0.6f;
                                if (item.istruck)
                                    vibe = 1f;
                                maid3.timer = -40;
                                maid3.ballooncount = 0;
                                maid3.color = Color.Red;
                                // The player is knocked 40 pixels down and shown in one of two
                                // poses, split between lanes 1..5 and lanes 6..10.
                                maid3.position += new Vector2(0, 40);
                                if (maid3.lane <= 5)
                                    maid3.sprite = Content.Load<Texture2D>("maid3b");
                                else
                                    maid3.sprite = Content.Load<Texture2D>("maid3t");
                            }
                        }
                    }

                    // Stick Y is negated because pushing the stick up gives a positive value while
                    // screen Y grows downward. Movement is frozen while she is hit or out of
                    // lives.
                    if (controlstick == 1 && !maid3.hit && lives > 0)
                        maid3.position += new Vector2(currentGamePadState.ThumbSticks.Left.X * 2, currentGamePadState.ThumbSticks.Left.Y * -2);
                    if (controlstick == 2 && !maid3.hit && lives > 0)
                        maid3.position += new Vector2(currentGamePadState.ThumbSticks.Right.X * 2, currentGamePadState.ThumbSticks.Right.Y * -2);
                    if (controlstick == 3 && !maid3.hit && lives > 0)
                    {
                        if (LeftHeld)
                            maid3.position += new Vector2(-2, 0);
                        if (RightHeld)
                            maid3.position += new Vector2(2, 0);
                        if (UpHeld)
                            maid3.position += new Vector2(0, -2);
                        if (DownHeld)
                            maid3.position += new Vector2(0, 2);
                    }
                    // Kept inside X 140..1150 and Y 60..640. The reset point at Y 650 is pulled to
                    // 640 on the next unpaused frame.
                    if (maid3.position.X < 140)
                        maid3.position = new Vector2(140, maid3.position.Y);
                    if (maid3.position.X > 1150)
                        maid3.position = new Vector2(1150, maid3.position.Y);
                    if (maid3.position.Y < 60)
                        maid3.position = new Vector2(maid3.position.X, 60);
                    if (maid3.position.Y > 640)
                        maid3.position = new Vector2(maid3.position.X, 640);

                    if (maid3.position != currentposition && !maid3.hit && spritetimer > 15)
                    {
                        if (currentsprite == 1)
                        {
                            maid3.sprite = Content.Load<Texture2D>("maid43");
                            currentsprite = 2;
                            spritetimer = 0;
                        }
                        else
                        {
                            maid3.sprite = Content.Load<Texture2D>("maid42");
                            currentsprite = 1;
                            spritetimer = 0;
                        }
                    }
                    // Standing still shows the idle sprite.
                    if (maid3.position == currentposition && !maid3.hit)
                    {
							maid3.sprite = Content.Load<Texture2D>("maid4");
                    }
                }
                foreach (var item2 in balloons)
                {
                    // Pickup needs the same lane, a gap under 30 pixels and empty hands.
                    if (item2.alive && !item2.hit && maid3.ballooncount == 0 && Math.Abs((int)maid3.position.X - (int)item2.position.X) < 30 && item2.lane == maid3.lane)
                    {
                        item2.hit = true;
                        maid3.ballooncount = 1;
                        balloonrub.Play();
                    }
                    if (item2.hit)
                    {
                        // A carried balloon moves with the player, 18 pixels to her left, and is
                        // lost if she is hit.
                        item2.position = maid3.position + new Vector2(-18, 0);
                        if (maid3.hit)
                        {
                            item2.alive = false;
                            item2.hit = false;
                        }
                        // Reaching lane 0, the bottom strip, delivers the balloon for 10 points
                        // and one step toward the wave.
                        if (maid3.lane == 0)
                        {
                            item2.alive = false;
                            item2.hit = false;
                            score += 10;
                            tilnextwave--;
                            chaching.Play();
                            maid3.ballooncount = 0;
                            int chance = rand.Next(2) + 1;
                            if (chance == 1)
                                erins1.Play();
                            if (chance == 2)
                                erins2.Play();

                        }
                    }
                }

                if (!Paused)
                {
                    // The countdowns run only while unpaused, so pausing also freezes spawning.
                    lane1--;
                    lane2--;
                    lane3--;
                    lane4--;
                    lane5--;
                    lane6--;
                    lane7--;
                    lane8--;
                    lane9--;
                    lane10--;
                }


                // Lanes 1 to 5 carry left-to-right traffic starting at X 0, each on a fixed Y row.
                if (lane1 < 1)
                {
                    foreach (var item in cars)
                        if (!item.alive)
                        {
                            item.alive = true;
                            item.lane = 1;
                            item.position = new Vector2(0, 610);
                            // speed is 2..5 plus (wave - 1) / 2 in integer steps, so wave 1 gives
                            // 2..5 and wave 3 gives 3..6.
                            speed = rand.Next(4) + 2 + (wave - 1) / 2;
                            int chance = rand.Next(10) + 1;
                            int chance2 = rand.Next(4) + 1;
                            // A truck is picked when chance (1..10) is at most the wave: 10% in
                            // wave 1 and every vehicle from wave 10 on.
                            if (chance <= wave)
                            {
                                item.istruck = true;
                                item.sprite = Content.Load<Texture2D>("truck");
                            }
                            else
                            {
                                item.istruck = false;
                                if (chance2 == 1)
                                    item.sprite = Content.Load<Texture2D>("carblue");
                                if (chance2 == 2)
                                    item.sprite = Content.Load<Texture2D>("carred");
                                if (chance2 == 3)
                                    item.sprite = Content.Load<Texture2D>("cargreen");
                                if (chance2 == 4)
                                    item.sprite = Content.Load<Texture2D>("caryellow");
                            }
                            item.velocity = new Vector2(speed, 0);
                            break;
                        }
                    // The next vehicle in this lane comes after 1300 / speed frames, about the
                    // time it takes to cross 1300 pixels; speed 5 gives 260 frames. If no car was
                    // free, the last speed drawn in any lane is used.
                    lane1 = 1300 / speed;
                }
                if (lane2 < 1)
                {
                    foreach (var item in cars)
                        if (!item.alive)
                        {
                            item.alive = true;
                            item.lane = 2;
                            item.position = new Vector2(0, 553);
                            speed = rand.Next(4) + 2 + (wave - 1) / 2;
                            int chance = rand.Next(10) + 1;
                            int chance2 = rand.Next(4) + 1;
                            if (chance <= wave)
                            {
                                item.istruck = true;
                                item.sprite = Content.Load<Texture2D>("truck");
                            }
                            else
                            {
                                item.istruck = false;
                                if (chance2 == 1)
                                    item.sprite = Content.Load<Texture2D>("carblue");
                                if (chance2 == 2)
                                    item.sprite = Content.Load<Texture2D>("carred");
                                if (chance2 == 3)
                                    item.sprite = Content.Load<Texture2D>("cargreen");
                                if (chance2 == 4)
                                    item.sprite = Content.Load<Texture2D>("caryellow");
                            }
                            item.velocity = new Vector2(speed, 0);
                            break;
                        }
                    lane2 = 1300 / speed;
                }
                if (lane3 < 1)
                {
                    foreach (var item in cars)
                        if (!item.alive)
                        {
                            item.alive = true;
                            item.lane = 3;
                            item.position = new Vector2(0, 496);
                            speed = rand.Next(4) + 2 + (wave - 1) / 2;
                            int chance = rand.Next(10) + 1;
                            int chance2 = rand.Next(4) + 1;
                            if (chance <= wave)
                            {
                                item.istruck = true;
                                item.sprite = Content.Load<Texture2D>("truck");
                            }
                            else
                            {
                                item.istruck = false;
                                if (chance2 == 1)
                                    item.sprite = Content.Load<Texture2D>("carblue");
                                if (chance2 == 2)
                                    item.sprite = Content.Load<Texture2D>("carred");
                                if (chance2 == 3)
                                    item.sprite = Content.Load<Texture2D>("cargreen");
                                if (chance2 == 4)
                                    item.sprite = Content.Load<Texture2D>("caryellow");
                            }
                            item.velocity = new Vector2(speed, 0);
                            break;
                        }
                    lane3 = 1300 / speed;
                }
                if (lane4 < 1)
                {
                    foreach (var item in cars)
                        if (!item.alive)
                        {
                            item.alive = true;
                            item.lane = 4;
                            item.position = new Vector2(0, 440);
                            speed = rand.Next(4) + 2 + (wave - 1) / 2;
                            int chance = rand.Next(10) + 1;
                            int chance2 = rand.Next(4) + 1;
                            if (chance <= wave)
                            {
                                item.istruck = true;
                                item.sprite = Content.Load<Texture2D>("truck");
                            }
                            else
                            {
                                item.istruck = false;
                                if (chance2 == 1)
                                    item.sprite = Content.Load<Texture2D>("carblue");
                                if (chance2 == 2)
                                    item.sprite = Content.Load<Texture2D>("carred");
                                if (chance2 == 3)
                                    item.sprite = Content.Load<Texture2D>("cargreen");
                                if (chance2 == 4)
                                    item.sprite = Content.Load<Texture2D>("caryellow");
                            }
                            item.velocity = new Vector2(speed, 0);
                            break;
                        }
                    lane4 = 1300 / speed;
                }
                if (lane5 < 1)
                {
                    foreach (var item in cars)
                        if (!item.alive)
                        {
                            item.alive = true;
                            item.lane = 5;
                            item.position = new Vector2(0, 386);
                            speed = rand.Next(4) + 2 + (wave - 1) / 2;
                            int chance = rand.Next(10) + 1;
                            int chance2 = rand.Next(4) + 1;
                            if (chance <= wave)
                            {
                                item.istruck = true;
                                item.sprite = Content.Load<Texture2D>("truck");
                            }
                            else
                            {
                                item.istruck = false;
                                if (chance2 == 1)
                                    item.sprite = Content.Load<Texture2D>("carblue");
                                if (chance2 == 2)
                                    item.sprite = Content.Load<Texture2D>("carred");
                                if (chance2 == 3)
                                    item.sprite = Content.Load<Texture2D>("cargreen");
                                if (chance2 == 4)
                                    item.sprite = Content.Load<Texture2D>("caryellow");
                            }
                            item.velocity = new Vector2(speed, 0);
                            break;
                        }
                    lane5 = 1300 / speed;
                }
                // Lanes 6 to 10 run right to left from X 1280, and each may carry a balloon
                // instead of a car.
                if (lane6 < 1)
                {
                    // A balloon spawns when chance (1..20) is at most this lane's limit, 1 here
                    // (5%), or when no balloons are alive. After a balloon, the lane waits 700
                    // frames.
                    CountBalloons();
                    int chance = rand.Next(20) + 1;
                    if (chance <= 1 || ballooncount < 1)
                    {
                        foreach (var item in balloons)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 6;
                                item.position = new Vector2(1280, 332);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon2");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon2");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon2");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon2");
                                break;
                            }
                        lane6 = 700;
                    }
                    else
                    {

                        foreach (var item in cars)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 6;
                                item.position = new Vector2(1280, 332);
                                speed = rand.Next(4) + 2 + (wave - 1) / 2;

                                int chance1 = rand.Next(10) + 1;
                                int chance2 = rand.Next(4) + 1;
                                if (chance1 <= wave)
                                {
                                    item.istruck = true;
                                    item.sprite = Content.Load<Texture2D>("TruckRL");
                                }
                                else
                                {
                                    item.istruck = false;
                                    if (chance2 == 1)
                                        item.sprite = Content.Load<Texture2D>("CarRL");
                                    if (chance2 == 2)
                                        item.sprite = Content.Load<Texture2D>("carrlred");
                                    if (chance2 == 3)
                                        item.sprite = Content.Load<Texture2D>("carrlgreen");
                                    if (chance2 == 4)
                                        item.sprite = Content.Load<Texture2D>("carrlyellow");
                                }
                                // Negative speed sends the vehicle leftward.
                                item.velocity = new Vector2(speed * -1, 0);
                                break;
                            }
                        lane6 = 1300 / speed;
                    }
                }
                if (lane7 < 1)
                {
                    CountBalloons();
                    int chance = rand.Next(20) + 1;
                    // Limit 3 gives lane 7 a 15% balloon chance.
                    if (chance <= 3 || ballooncount < 1)
                    {
                        foreach (var item in balloons)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 7;
                                item.position = new Vector2(1280, 278);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon2");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon2");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon2");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon2");
                                break;
                            }
                        lane7 = 700;
                    }
                    else
                    {

                        foreach (var item in cars)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 7;
                                item.position = new Vector2(1280, 278);
                                speed = rand.Next(4) + 2 + (wave - 1) / 2;
                                int chance1 = rand.Next(10) + 1;
                                int chance2 = rand.Next(4) + 1;
                                if (chance1 <= wave)
                                {
                                    item.istruck = true;
                                    item.sprite = Content.Load<Texture2D>("TruckRL");
                                }
                                else
                                {
                                    item.istruck = false;
                                    if (chance2 == 1)
                                        item.sprite = Content.Load<Texture2D>("CarRL");
                                    if (chance2 == 2)
                                        item.sprite = Content.Load<Texture2D>("carrlred");
                                    if (chance2 == 3)
                                        item.sprite = Content.Load<Texture2D>("carrlgreen");
                                    if (chance2 == 4)
                                        item.sprite = Content.Load<Texture2D>("carrlyellow");
                                }
                                item.velocity = new Vector2(speed * -1, 0);
                                break;
                            }
                        lane7 = 1300 / speed;
                    }
                }
                if (lane8 < 1)
                {
                    CountBalloons();
                    int chance = rand.Next(20) + 1;
                    // Limit 4 gives lane 8 a 20% balloon chance.
                    if (chance <= 4 || ballooncount < 1)
                    {
                        foreach (var item in balloons)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 8;
                                item.position = new Vector2(1280, 222);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon2");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon2");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon2");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon2");
                                break;
                            }
                        lane8 = 700;
                    }
                    else
                    {

                        foreach (var item in cars)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 8;
                                item.position = new Vector2(1280, 222);
                                speed = rand.Next(4) + 2 + (wave - 1) / 2;
                                int chance1 = rand.Next(10) + 1;
                                int chance2 = rand.Next(4) + 1;
                                if (chance1 <= wave)
                                {
                                    item.istruck = true;
                                    item.sprite = Content.Load<Texture2D>("TruckRL");
                                }
                                else
                                {
                                    item.istruck = false;
                                    if (chance2 == 1)
                                        item.sprite = Content.Load<Texture2D>("CarRL");
                                    if (chance2 == 2)
                                        item.sprite = Content.Load<Texture2D>("carrlred");
                                    if (chance2 == 3)
                                        item.sprite = Content.Load<Texture2D>("carrlgreen");
                                    if (chance2 == 4)
                                        item.sprite = Content.Load<Texture2D>("carrlyellow");
                                }
                                item.velocity = new Vector2(speed * -1, 0);
                                break;
                            }
                        lane8 = 1300 / speed;
                    }
                }
                if (lane9 < 1)
                {
                    CountBalloons();
                    int chance = rand.Next(20) + 1;
                    // Limit 5 gives lane 9 a 25% balloon chance.
                    if (chance <= 5 || ballooncount < 1)
                    {
                        foreach (var item in balloons)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 9;
                                item.position = new Vector2(1280, 162);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon2");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon2");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon2");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon2");
                                break;
                            }
                        lane9 = 700;
                    }
                    else
                    {

                        foreach (var item in cars)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 9;
                                item.position = new Vector2(1280, 162);
                                speed = rand.Next(4) + 2 + (wave - 1) / 2;
                                int chance1 = rand.Next(10) + 1;
                                int chance2 = rand.Next(4) + 1;
                                if (chance1 <= wave)
                                {
                                    item.istruck = true;
                                    item.sprite = Content.Load<Texture2D>("TruckRL");
                                }
                                else
                                {
                                    item.istruck = false;
                                    if (chance2 == 1)
                                        item.sprite = Content.Load<Texture2D>("CarRL");
                                    if (chance2 == 2)
                                        item.sprite = Content.Load<Texture2D>("carrlred");
                                    if (chance2 == 3)
                                        item.sprite = Content.Load<Texture2D>("carrlgreen");
                                    if (chance2 == 4)
                                        item.sprite = Content.Load<Texture2D>("carrlyellow");
                                }
                                item.velocity = new Vector2(speed * -1, 0);
                                break;
                            }
                        lane9 = 1300 / speed;
                    }
                }
                if (lane10 < 1)
                {
                    CountBalloons();
                    int chance = rand.Next(20) + 1;
                    // Limit 6 gives lane 10 a 30% balloon chance, so balloons are likeliest in the
                    // top lane.
                    if (chance <= 6 || ballooncount < 1)
                    {
                        foreach (var item in balloons)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 10;
                                item.position = new Vector2(1280, 110);
                                item.velocity = new Vector2(-1, 0);
                                nextballooncolor = rand.Next(4);
                                if (nextballooncolor == 0)
                                    item.sprite = Content.Load<Texture2D>("RedBalloon2");
                                if (nextballooncolor == 1)
                                    item.sprite = Content.Load<Texture2D>("BlueBalloon2");
                                if (nextballooncolor == 2)
                                    item.sprite = Content.Load<Texture2D>("GreenBalloon2");
                                if (nextballooncolor == 3)
                                    item.sprite = Content.Load<Texture2D>("YellowBalloon2");
                                break;
                            }
                        lane10 = 700;
                    }
                    else
                    {

                        foreach (var item in cars)
                            if (!item.alive)
                            {
                                item.alive = true;
                                item.lane = 10;
                                item.position = new Vector2(1280, 110);
                                speed = rand.Next(4) + 2 + (wave - 1) / 2;
                                int chance1 = rand.Next(10) + 1;
                                int chance2 = rand.Next(4) + 1;
                                if (chance1 <= wave)
                                {
                                    item.istruck = true;
                                    item.sprite = Content.Load<Texture2D>("TruckRL");
                                }
                                else
                                {
                                    item.istruck = false;
                                    if (chance2 == 1)
                                        item.sprite = Content.Load<Texture2D>("CarRL");
                                    if (chance2 == 2)
                                        item.sprite = Content.Load<Texture2D>("carrlred");
                                    if (chance2 == 3)
                                        item.sprite = Content.Load<Texture2D>("carrlgreen");
                                    if (chance2 == 4)
                                        item.sprite = Content.Load<Texture2D>("carrlyellow");
                                }
                                item.velocity = new Vector2(speed * -1, 0);
                                break;
                            }
                        lane10 = 1300 / speed;
                    }
                }
            }
        }
        public void Options()
        {
            // A two-item menu whose labels show live values, with volume 0..1 shown rounded on a
            // 0..10 scale.
            UpdateMenu("Options", "Music Volume:  " + Math.Round(MediaPlayer.Volume * 10).ToString(), "Vibration:   " + vibrationtext);
            if (MenuBack)
            {
                menustate = ScreenState.MainMenu;
                BeepClear();
            }
            // Volume steps by 0.1 on D-pad left or right pushes only. The vibration row also
            // accepts the left stick through MenuLeft and MenuRight.
            if (MenuSelection == 1 && RightPushed)
            {
                MediaPlayer.Volume += 0.1f;
                Beep.Play();
            }
            if (MenuSelection == 1 && LeftPushed)
            {
                MediaPlayer.Volume -= 0.1f;
                Beep.Play();
            }
            if (MenuSelection == 2 && MenuRight)
            {
                vibration = true;
                vibrationtext = "On";
                Beep.Play();
            }
            if (MenuSelection == 2 && MenuLeft)
            {
                vibration = false;
                vibrationtext = "Off";
                Beep.Play();
            }
        }

        public void TogglePause()
        {
            // Start flips the pause on its pushed edge. Pausing also pauses the music and shows
            // the quit hint in text3, and resuming blanks text3 to a single space.
            if (StartPushed)
            {
                if (!Paused)
                {
                    Paused = true;
                    text3 = "                          PAUSED\n                      Press X to Quit";
                    MediaPlayer.Pause();
                }
                else
                {
                    Paused = false;
                    text3 = " ";
                    MediaPlayer.Resume();
                }
            }
        }

        public void CountBalloons()
        {
            // Recounts live balloons into ballooncount. The freeway lanes call it before choosing
            // between a balloon and a car.
            ballooncount = 0;
            foreach (var item in balloons)
                if (item.alive == true)
                    ballooncount++;
        }
        public void DetermineMaidLane()
        {
            // Thresholds step upward from the bottom, and each passing test overwrites the lane,
            // so the highest passing lane wins. With the 18-pixel shift, Y 600 stays lane 0, Y 560
            // is lane 1 (below 575 but not below 521) and Y 70 is lane 10 (below 77).
            maid3.lane = 0;
			adjustment = 18;
            if (maid3.position.Y < 593 - adjustment)
                maid3.lane = 1;
            if (maid3.position.Y < 539 - adjustment)
                maid3.lane = 2;
            if (maid3.position.Y < 483 - adjustment)
                maid3.lane = 3;
            if (maid3.position.Y < 427 - adjustment)
                maid3.lane = 4;
            if (maid3.position.Y < 370 - adjustment)
                maid3.lane = 5;
            if (maid3.position.Y < 317 - adjustment)
                maid3.lane = 6;
            if (maid3.position.Y < 264 - adjustment)
                maid3.lane = 7;
            if (maid3.position.Y < 207 - adjustment)
                maid3.lane = 8;
            if (maid3.position.Y < 152 - adjustment)
                maid3.lane = 9;
            if (maid3.position.Y < 95 - adjustment)
                maid3.lane = 10;
        }
        public void SpawnBalloon()
        {
            // Releases the first free balloon 30 pixels left of and 90 pixels above the beach
            // player, rising 1.5 pixels a frame. Its colour follows the face button pushed, and
            // the later test wins if several were pushed together. With no free balloon, nothing
            // happens.
            foreach (var item in balloons)
                if (!item.alive)
                {
                    item.alive = true;
                    item.position = maid1.position + new Vector2(-30, -90);
                    item.center = item.position + new Vector2(0, item.sprite.Height / -4);
                    item.velocity = new Vector2(0, -1.5f);
                    balloonrub.Play();
                    if (APushed)
                        item.sprite = Content.Load<Texture2D>("GreenBalloon");
                    if (BPushed)
                        item.sprite = Content.Load<Texture2D>("RedBalloon");
                    if (XPushed)
                        item.sprite = Content.Load<Texture2D>("BlueBalloon");
                    if (YPushed)
                        item.sprite = Content.Load<Texture2D>("YellowBalloon");
                    break;
                }
        }
        public void ChooseControlStick()
        {
            // The stick with the larger |X| + |Y| deflection drives movement. A tie, including
            // both sticks at rest, picks the right stick, which then adds nothing.
            if (Math.Abs(currentGamePadState.ThumbSticks.Left.X) + Math.Abs(currentGamePadState.ThumbSticks.Left.Y) > Math.Abs(currentGamePadState.ThumbSticks.Right.X) + Math.Abs(currentGamePadState.ThumbSticks.Right.Y))
                controlstick = 1;
            else
                controlstick = 2;
            // Any held D-pad direction overrides both sticks.
            if (DownHeld || UpHeld || RightHeld || LeftHeld)
                controlstick = 3;
        }
        private void DrawGameObject(GameObject item)
        {
            // Draws the sprite at its natural size, centred on position and tinted by color. Dead
            // objects are skipped.
            if (item.alive)
                spriteBatch.Draw(item.sprite, new Rectangle((int)item.position.X - item.sprite.Width / 2, (int)item.position.Y - item.sprite.Height / 2, item.sprite.Width, item.sprite.Height), item.color);
        }

        private void CheckButtons()
        {
            // The previous state must be saved before the new one is read. Each Pushed flag then
            // compares the two frames, so one press gives exactly one frame of true.
            previousGamePadState = currentGamePadState;
            currentGamePadState = GamePad.GetState(mPlayerOne);
            if (currentGamePadState.Buttons.A == ButtonState.Pressed && previousGamePadState.Buttons.A == ButtonState.Released)
                APushed = true;
            else
                APushed = false;

            if (currentGamePadState.Buttons.B == ButtonState.Pressed && previousGamePadState.Buttons.B == ButtonState.Released)
                BPushed = true;
            else
                BPushed = false;

            if (currentGamePadState.Buttons.X == ButtonState.Pressed && previousGamePadState.Buttons.X == ButtonState.Released)
                XPushed = true;
            else
                XPushed = false;

            if (currentGamePadState.Buttons.Y == ButtonState.Pressed && previousGamePadState.Buttons.Y == ButtonState.Released)
                YPushed = true;
            else
                YPushed = false;

            if (currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed && previousGamePadState.Buttons.LeftShoulder == ButtonState.Released)
                LBPushed = true;
            else
                LBPushed = false;

            if (currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed && previousGamePadState.Buttons.RightShoulder == ButtonState.Released)
                RBPushed = true;
            else
                RBPushed = false;

            if (currentGamePadState.Buttons.Back == ButtonState.Pressed && previousGamePadState.Buttons.Back == ButtonState.Released)
                BackPushed = true;
            else
                BackPushed = false;

            if (currentGamePadState.Buttons.Start == ButtonState.Pressed && previousGamePadState.Buttons.Start == ButtonState.Released)
                StartPushed = true;
            else
                StartPushed = false;

            if (currentGamePadState.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released)
                DownPushed = true;
            else
                DownPushed = false;

            if (currentGamePadState.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released)
                UpPushed = true;
            else
                UpPushed = false;

            if (currentGamePadState.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released)
                RightPushed = true;
            else
                RightPushed = false;

            if (currentGamePadState.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released)
                LeftPushed = true;
            else
                LeftPushed = false;

            if (currentGamePadState.Buttons.RightStick == ButtonState.Pressed && previousGamePadState.Buttons.RightStick == ButtonState.Released)
                RightStickPushed = true;
            else
                RightStickPushed = false;

            if (currentGamePadState.Buttons.LeftStick == ButtonState.Pressed && previousGamePadState.Buttons.LeftStick == ButtonState.Released)
                LeftStickPushed = true;
            else
                LeftStickPushed = false;

            if (currentGamePadState.Buttons.A == ButtonState.Pressed)
                AHeld = true;
            else
                AHeld = false;

            if (currentGamePadState.Buttons.B == ButtonState.Pressed)
                BHeld = true;
            else
                BHeld = false;

            if (currentGamePadState.Buttons.X == ButtonState.Pressed)
                XHeld = true;
            else
                XHeld = false;

            if (currentGamePadState.Buttons.Y == ButtonState.Pressed)
                YHeld = true;
            else
                YHeld = false;

            if (currentGamePadState.Buttons.LeftShoulder == ButtonState.Pressed)
                LBHeld = true;
            else
                LBHeld = false;

            if (currentGamePadState.Buttons.RightShoulder == ButtonState.Pressed)
                RBHeld = true;
            else
                RBHeld = false;

            if (currentGamePadState.Buttons.Back == ButtonState.Pressed)
                BackHeld = true;
            else
                BackHeld = false;

            if (currentGamePadState.Buttons.Start == ButtonState.Pressed)
                StartHeld = true;
            else
                StartHeld = false;

            if (currentGamePadState.DPad.Down == ButtonState.Pressed)
                DownHeld = true;
            else
                DownHeld = false;

            if (currentGamePadState.DPad.Up == ButtonState.Pressed)
                UpHeld = true;
            else
                UpHeld = false;

            if (currentGamePadState.DPad.Right == ButtonState.Pressed)
                RightHeld = true;
            else
                RightHeld = false;

            if (currentGamePadState.DPad.Left == ButtonState.Pressed)
                LeftHeld = true;
            else
                LeftHeld = false;

            if (currentGamePadState.Buttons.RightStick == ButtonState.Pressed)
                RightStickHeld = true;
            else
                RightStickHeld = false;

            if (currentGamePadState.Buttons.LeftStick == ButtonState.Pressed)
                LeftStickHeld = true;
            else
                LeftStickHeld = false;

            // Menu moves fire once per push: on a D-pad edge, or when the left stick first crosses
            // 0.3 in that direction. Holding the stick past the line does not repeat the move.
            if (currentGamePadState.DPad.Down == ButtonState.Pressed && previousGamePadState.DPad.Down == ButtonState.Released || currentGamePadState.ThumbSticks.Left.Y < -0.3 && previousGamePadState.ThumbSticks.Left.Y >= -0.3)
                MenuDown = true;
            else
                MenuDown = false;

            if (currentGamePadState.DPad.Up == ButtonState.Pressed && previousGamePadState.DPad.Up == ButtonState.Released || currentGamePadState.ThumbSticks.Left.Y >= 0.3 && previousGamePadState.ThumbSticks.Left.Y < 0.3)
                MenuUp = true;
            else
                MenuUp = false;

            if (currentGamePadState.DPad.Left == ButtonState.Pressed && previousGamePadState.DPad.Left == ButtonState.Released || currentGamePadState.ThumbSticks.Left.X < -0.3 && previousGamePadState.ThumbSticks.Left.X >= -0.3)
                MenuLeft = true;
            else
                MenuLeft = false;

            if (currentGamePadState.DPad.Right == ButtonState.Pressed && previousGamePadState.DPad.Right == ButtonState.Released || currentGamePadState.ThumbSticks.Left.X >= 0.3 && previousGamePadState.ThumbSticks.Left.X < 0.3)
                MenuRight = true;
            else
                MenuRight = false;

            if (BackPushed || BPushed)
                MenuBack = true;
            else
                MenuBack = false;

        }
        public void BeepClear()
        {
            // Called on screen changes. Resets the highlight to the first item, plays the menu
            // beep pitched down by 0.2 and blanks both menu text blocks to a single space.
            MenuSelection = 1;
            Beep.Play(1, -.2f, 0);
            text = " ";
            text2 = " ";
        }

        public void DrawTextCentered()
        {
            // Centres the block vertically about the viewport middle using its measured height,
            // with X fixed at 520.
            float drawheight = font.MeasureString(text).Y;
            var viewportheight = GraphicsDevice.Viewport.Height / 2;
            spriteBatch.DrawString(font, text, new Vector2(520, viewportheight - drawheight / 2), Color.White);
        }
        public void DrawText2Centered()
        {
            // Measures text rather than text2, so both blocks share one top edge and the red line
            // lands on the blank slot left in text.
            float drawheight = font.MeasureString(text).Y;
            var viewportheight = GraphicsDevice.Viewport.Height / 2;
            spriteBatch.DrawString(font2, text2, new Vector2(520, viewportheight - drawheight / 2), Color.Red);
        }

        public void UpdateMenu(string Title, string item1, string item2)
        {
            // Builds the two overlaid blocks. text holds the title, a blank line and every item
            // except the selected one, whose line is a single space. text2 has the same line count
            // but shows only the selected item. With selection 2, text reads Title, blank, item1,
            // space and text2 reads space, blank, space, item2.
            UpdateMenuSelection(2);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2;
                text2 = " \n\n" + item1 + "\n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n ";
                text2 = " \n\n \n" + item2;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3)
        {
            // Three-item layout. The selected item is always line selection + 2 in both blocks.
            UpdateMenuSelection(3);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3;
                text2 = " \n\n" + item1 + "\n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3;
                text2 = " \n\n \n" + item2 + "\n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n ";
                text2 = " \n\n \n \n" + item3;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3, string item4)
        {
            // Four-item layout, built on the same line pattern.
            UpdateMenuSelection(4);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3 + "\n" + item4;
                text2 = " \n\n" + item1 + "\n \n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3 + "\n" + item4;
                text2 = " \n\n \n" + item2 + "\n \n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n \n" + item4;
                text2 = " \n\n \n \n" + item3 + "\n ";
            }
            if (MenuSelection == 4)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n ";
                text2 = " \n\n \n \n \n" + item4;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3, string item4, string item5)
        {
            // Five-item layout, built on the same line pattern.
            UpdateMenuSelection(5);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5;
                text2 = " \n\n" + item1 + "\n \n \n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3 + "\n" + item4 + "\n" + item5;
                text2 = " \n\n \n" + item2 + "\n \n \n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n \n" + item4 + "\n" + item5;
                text2 = " \n\n \n \n" + item3 + "\n \n ";
            }
            if (MenuSelection == 4)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n \n" + item5;
                text2 = " \n\n \n \n \n" + item4 + "\n ";
            }
            if (MenuSelection == 5)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n ";
                text2 = " \n\n \n \n \n \n" + item5;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3, string item4, string item5, string item6)
        {
            // Six-item layout, used by the full-game main menu.
            UpdateMenuSelection(6);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6;
                text2 = " \n\n" + item1 + "\n \n \n \n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6;
                text2 = " \n\n \n" + item2 + "\n \n \n \n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n \n" + item4 + "\n" + item5 + "\n" + item6;
                text2 = " \n\n \n \n" + item3 + "\n \n \n ";
            }
            if (MenuSelection == 4)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n \n" + item5 + "\n" + item6;
                text2 = " \n\n \n \n \n" + item4 + "\n \n ";
            }
            if (MenuSelection == 5)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n \n" + item6;
                text2 = " \n\n \n \n \n \n" + item5 + "\n ";
            }
            if (MenuSelection == 6)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n ";
                text2 = " \n\n \n \n \n \n \n" + item6;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3, string item4, string item5, string item6, string item7)
        {
            // Seven-item layout, used by the trial main menu, where item 7 is Buy Game.
            UpdateMenuSelection(7);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7;
                text2 = " \n\n" + item1 + "\n \n \n \n \n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7;
                text2 = " \n\n \n" + item2 + "\n \n \n \n \n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n \n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7;
                text2 = " \n\n \n \n" + item3 + "\n \n \n \n ";
            }
            if (MenuSelection == 4)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n \n" + item5 + "\n" + item6 + "\n" + item7;
                text2 = " \n\n \n \n \n" + item4 + "\n \n \n ";
            }
            if (MenuSelection == 5)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n \n" + item6 + "\n" + item7;
                text2 = " \n\n \n \n \n \n" + item5 + "\n \n ";
            }
            if (MenuSelection == 6)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n \n" + item7;
                text2 = " \n\n \n \n \n \n \n" + item6 + "\n ";
            }
            if (MenuSelection == 7)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n ";
                text2 = " \n\n \n \n \n \n \n \n" + item7;
            }
        }
        public void UpdateMenu(string Title, string item1, string item2, string item3, string item4, string item5, string item6, string item7, string item8)
        {
            UpdateMenuSelection(8);
            if (MenuSelection == 1)
            {
                text = Title + "\n\n \n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7 + "\n" + item8;
                text2 = " \n\n" + item1 + "\n \n \n \n \n \n \n ";
            }
            if (MenuSelection == 2)
            {
                text = Title + "\n\n" + item1 + "\n \n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7 + "\n" + item8;
                text2 = " \n\n \n" + item2 + "\n \n \n \n \n \n ";
            }
            if (MenuSelection == 3)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n \n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7 + "\n" + item8;
                text2 = " \n\n \n \n" + item3 + "\n \n \n \n \n ";
            }
            if (MenuSelection == 4)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n \n" + item5 + "\n" + item6 + "\n" + item7 + "\n" + item8;
                text2 = " \n\n \n \n \n" + item4 + "\n \n \n \n ";
            }
            if (MenuSelection == 5)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n \n" + item6 + "\n" + item7 + "\n" + item8;
                text2 = " \n\n \n \n \n \n" + item5 + "\n \n \n ";
            }
            if (MenuSelection == 6)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n \n" + item7 + "\n" + item8;
                text2 = " \n\n \n \n \n \n \n" + item6 + "\n \n ";
            }
            if (MenuSelection == 7)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n \n" + item8;
                text2 = " \n\n \n \n \n \n \n \n" + item7 + "\n ";
            }
            if (MenuSelection == 8)
            {
                text = Title + "\n\n" + item1 + "\n" + item2 + "\n" + item3 + "\n" + item4 + "\n" + item5 + "\n" + item6 + "\n" + item7 + "\n ";
                text2 = " \n\n \n \n \n \n \n \n \n" + item8;
            }
        }

        public void UpdateMenuSelection(int maxitems)
        {
            // Moves the highlight one step per menu edge and beeps. Down from maxitems reaches
            // maxitems + 1 and wraps to 1, and up from 1 reaches 0 and wraps to maxitems.
            if (MenuDown)
            {
                MenuSelection++;
                Beep.Play(1, -.2f, 0);
            }
            if (MenuUp)
            {
                MenuSelection--;
                Beep.Play(1, -.2f, 0);
            }
            if (MenuSelection == maxitems + 1)
                MenuSelection = 1;
            if (MenuSelection == 0)
                MenuSelection = maxitems;
        }
    }
}
