/*
 * Builds a 2D view matrix that keeps a chosen world point centered in the viewport at the current
 * Zoom. Update must run each frame before transform is read.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class Camera
    {
        public Matrix transform;

        Viewport view;
        Vector2 center;

        public float Zoom = 1.0f;

        public Camera(Viewport newView)
        {
            view = newView;
        }

        public void Update(GameTime gameTime, Vector2 CameraCenter, GraphicsDevice graphics)
        {
            center = new Vector2(CameraCenter.X - (graphics.Viewport.Width / 2) * (1 / Zoom) ,CameraCenter.Y - (graphics.Viewport.Height / 2) * (1 / Zoom));
            
            // A point p maps to (p - center) * Zoom. With Zoom 2 and an 800x480 viewport, the
            // followed point lands at (400, 240).
            transform = Matrix.CreateScale(new Vector3(Zoom, Zoom, 0)) * Matrix.CreateTranslation(new Vector3(-center.X / (1 / Zoom), -center.Y / (1 / Zoom), 0));
        }
    }
}
