// Stand-in for XNA's video playback, which MonoGame's desktop build lacks. A clip is a placeholder
// that holds only its length: it plays by the clock for that long and shows a blank (black) frame.
using System;
using System.Diagnostics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace Microsoft.Xna.Framework.Media
{
    public sealed class Video
    {
        public TimeSpan Duration { get; internal set; }
        internal Texture2D frame;
    }

    public sealed class VideoPlayer
    {
        private Video video;
        private readonly Stopwatch clock = new Stopwatch();

        public bool IsLooped { get; set; }

        public MediaState State
        {
            get { return clock.IsRunning && (IsLooped || clock.Elapsed < video.Duration) ? MediaState.Playing : MediaState.Stopped; }
        }

        public TimeSpan PlayPosition
        {
            get
            {
                if (State == MediaState.Stopped)
                    return TimeSpan.Zero;
                return TimeSpan.FromTicks(clock.Elapsed.Ticks % video.Duration.Ticks);
            }
        }

        public void Play(Video video)
        {
            this.video = video;
            clock.Restart();
        }

        public void Stop()
        {
            clock.Reset();
        }

        public Texture2D GetTexture()
        {
            return video.frame;
        }
    }

    // Reads a placeholder clip: its length in milliseconds.
    public class VideoReader : ContentTypeReader<Video>
    {
        protected override Video Read(ContentReader input, Video existingInstance)
        {
            var graphics = (IGraphicsDeviceService)input.ContentManager.ServiceProvider.GetService(typeof(IGraphicsDeviceService));
            var frame = new Texture2D(graphics.GraphicsDevice, 1, 1);
            frame.SetData(new[] { Color.Black });
            return new Video { Duration = TimeSpan.FromMilliseconds(input.ReadInt32()), frame = frame };
        }
    }
}
