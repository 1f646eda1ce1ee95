using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace French_Maids
{
    /// <summary>
    /// Every field is public and mutable, so any code holding a reference can change this state.
    /// </summary>
    class GameObject
    {
        // declare this object as having a alive, position, velocity, color, sprite, and timer
        public Texture2D sprite;
        public bool alive;
        public Vector2 position;
        public Vector2 velocity;
        public Color color;
        public float timer;
        /// <summary>
        /// The constructor never sets center, so it stays at Vector2.Zero until some other code
        /// assigns it.
        /// </summary>
        public Vector2 center;
        public int spriteoption;
        public bool hit;
        public int ballooncount;
        public int lane;
        public bool istruck;
        public GameObject(Texture2D loadedTexture)
        {
            // set the object's texture to the loaded texture
            sprite = loadedTexture;
            // A new object starts inactive, so creating one does not by itself put it on screen.
            alive = false;
            // initialize position and velocity to be 0,0
            position = Vector2.Zero;
            velocity = Vector2.Zero;
            // set the object's default color to white
            color = Color.White;
            // set the object's default timer to 0
            timer = 0;
            // assign the object as having first spriteframe
            spriteoption = 1;
            // object is not being hit
            hit = false;
            // object has no balloons yet
            ballooncount = 0;
            lane = 0;
            istruck = false;
        }

    }
}
