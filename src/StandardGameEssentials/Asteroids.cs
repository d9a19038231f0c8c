/*
 * A moving sprite: Load stores its texture, starting rectangle and fixed per-update step, Update
 * shifts the rectangle by that step and records a gray tint level, and Draw paints it with that
 * tint.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class Asteroids
    {
        public Rectangle AsteroidRect;

        Texture2D AsteroidTexture;

        int IncrementXPosAmount = 0;
        int IncrementYPosAmount = 0;
        int UpdatePosition = 0;

        int FadeColor = 0;

        public Asteroids()
        {

        }

        public void Load(Texture2D AsteroidTexture, Rectangle InitialRect, int IncrementXPosAmount, int IncrementYPosAmount)
        {
            this.AsteroidTexture = AsteroidTexture;

            AsteroidRect = InitialRect;
            // Both steps zero is replaced by (1, 1) so the asteroid always drifts; a zero on just
            // one axis is kept.
            if (IncrementXPosAmount == 0 && IncrementYPosAmount == 0)
            {
                IncrementXPosAmount = 1;
                IncrementYPosAmount = 1;
            }
            this.IncrementXPosAmount = IncrementXPosAmount;
            this.IncrementYPosAmount = IncrementYPosAmount;

        }

        public void Update(int FadeColor)
        {
            this.FadeColor = FadeColor;

            AsteroidRect.X += IncrementXPosAmount;
            AsteroidRect.Y += IncrementYPosAmount;
        }

        public void Draw (SpriteBatch spriteBatch)
        {
            // No Begin or End here, so the caller must already have begun the batch.
            spriteBatch.Draw(
                AsteroidTexture,
                AsteroidRect,
                new Color(FadeColor, FadeColor, FadeColor));
        }
    }
}
