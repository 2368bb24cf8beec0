/*
 * Counts frames drawn and, once per second of game time, turns that count into the frame rate
 * shown as text near the lower right of the screen. Draw increments the counter and Update rolls
 * it over, so the number shown only makes sense when both are called every frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;

public class FrameRateCounter : Component
{
    SpriteBatch spriteBatch;
    SpriteFont spriteFont;
    int frameRate = 0;
    int frameCounter = 0;
    TimeSpan elapsedTime = TimeSpan.Zero;

    public FrameRateCounter() 
    {
        spriteBatch = Engine.SpriteBatch;
        spriteFont = Engine.Services.GetService<FontManager>().GetFont("FPSFont");
    }

	public FrameRateCounter(GameScreen parent)
        : base(parent)
    {
        spriteBatch = Engine.SpriteBatch;
        spriteFont = Engine.Services.GetService<FontManager>().GetFont("FPSFont");
    }

    public override void Update()
    {
        elapsedTime += Engine.GameTime.ElapsedGameTime;

        // Subtracting one second instead of resetting to zero keeps the leftover time, so 1.02 s
        // becomes 0.02 s and the next one-second window is not stretched.
        if (elapsedTime > TimeSpan.FromSeconds(1))
        {
            elapsedTime -= TimeSpan.FromSeconds(1);
            frameRate = frameCounter;
            frameCounter = 0;
        }
    }

    public void AssignParents(params GameScreen[] parents)
    {
        for (int ctr = 0; ctr < parents.Length; ctr++)
        {
            // The Contains check means a screen passed twice, or one that already holds this
            // counter, gets it added only once.
            if (!parents[ctr].components.Contains(this))
            {
                parents[ctr].components.Add(this);
            }
        }
    }

    public void Draw()
    {
        frameCounter++;

        string fps = string.Format("fps: {0}", frameRate);

        // Without the font nothing is drawn, but frames are still counted.
        if( spriteFont != null ) 
        { 
            // The black copy one pixel down and right is the white text's shadow.
            Engine.SpriteBatch.DrawString(spriteFont, fps, new Vector2(1001, 681), Color.Black); 
            Engine.SpriteBatch.DrawString(spriteFont, fps, new Vector2(1000, 680), Color.White); 
        }
        
    }

}
