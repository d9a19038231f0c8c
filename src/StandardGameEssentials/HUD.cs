/*
 * Draws a bar in the top-left corner that shrinks by one pixel per frame. A full-width border is
 * drawn first, then a fill whose width counts down from the maximum to zero. Load must run before
 * Draw, because it supplies both textures and the bar's rectangle.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace Don_t_Die_Pluto.StandardGameEssentials
{
    class HUD
    {
        Texture2D RespectMeterTexture;
        Texture2D RespectMeterBorderTexture;
        Rectangle RespectMeterRect;

        /// <summary>
        /// The current width is the fill's length in pixels, counted down by Update; the maximum is
        /// the full bar length it starts from.
        /// </summary>
        int CurrentRespectMeterWidth = 300;
        int MaximumRespectMeterWidth = 300;

        public HUD()
        {
        }
        public void Load(ContentManager content){
            CurrentRespectMeterWidth = MaximumRespectMeterWidth;
            // Both the fill and the border use the same sprite.
            RespectMeterTexture = content.Load<Texture2D>("Sprites/Player");
            RespectMeterBorderTexture = content.Load<Texture2D>("Sprites/Player");
            // The rectangle keeps the full width and is used as the border; only the fill takes
            // the current width.
            RespectMeterRect = new Rectangle(10, 10, CurrentRespectMeterWidth, 30);
        }
        public void Update(GameTime gameTime)
        {
            // One unit per frame: from 300 it reaches 0 after 300 frames and stays there.
            if (CurrentRespectMeterWidth > 0)
                CurrentRespectMeterWidth--;
        }
        public void Draw(SpriteBatch spriteBatch){
            spriteBatch.Begin();
            spriteBatch.Draw(RespectMeterBorderTexture, RespectMeterRect, Color.White);
            // The fill keeps its left edge at x = 10 and shrinks from the right, drawn on top of
            // the border.
            spriteBatch.Draw(RespectMeterTexture, new Rectangle(RespectMeterRect.X, RespectMeterRect.Y, CurrentRespectMeterWidth, RespectMeterRect.Height), Color.White);
            spriteBatch.End();
        }
    }
}
