using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;

/// <summary>
/// Frame rate counter
/// </summary>
public class FrameRateCounter : Component
{
    #region Fields
    private SpriteBatch spriteBatch;

    private SpriteFont spriteFont;

    private int frameRate = 0;
    private int frameCounter = 0;
    private TimeSpan elapsedTime = TimeSpan.Zero;
    public FrameRateCounter()
        : base()
    {
        this.spriteBatch = Engine.SpriteBatch;
        this.spriteFont = Engine.Services.GetService<FontManager>().GetFont("FPSFont");
    }

    public FrameRateCounter(GameScreen parent)
        : base(parent)
    {
        this.spriteBatch = Engine.SpriteBatch;
        this.spriteFont = Engine.Services.GetService<FontManager>().GetFont("FPSFont");
    }
    #endregion

    #region Public methods
    /// <summary>
    /// Update and calculate framerate
    /// </summary>
    public override void Update()
    {
        // Frames are counted in Draw and sampled here once per second of game time. Subtracting
        // one second instead of zeroing keeps the overshoot for the next interval.
        elapsedTime += Engine.GameTime.ElapsedGameTime;
        if (elapsedTime > TimeSpan.FromSeconds(1))
        {
            elapsedTime -= TimeSpan.FromSeconds(1);
            frameRate = frameCounter;
            frameCounter = 0;
        }
    }
    /// <summary>
    /// to assign the parents to the frame rate counter.
    /// </summary>
    /// <param name="parents"></param>
    public void AssignParents(params GameScreen[] parents)
    {


        // The Contains check prevents the counter from being added twice to the same screen's
        // components, which would update it twice per frame.
        for (int i = 0; i < parents.Length; ++i)
        {
            if (!(parents[i].components.Contains(this)))
            {
                parents[i].components.Add(this);
            }
        }
    }

    /// <summary>
    /// Draw the frame rate
    /// </summary>
    public  void Draw()
    {
        // Add this to our frame 'buffer'
        frameCounter++;

        // frameRate shows the count from the last full second, not the frame now in progress.
        string text = string.Format("fps: {0}", frameRate);

        // Draw to screen
        if (spriteFont != null)
        {
            // The text is drawn at a fixed pixel position, not relative to the safe area or the
            // viewport, over its black shadow one pixel down and right.
            Engine.SpriteBatch.DrawString(spriteFont, text, new Vector2(1001, 681), Color.Black);
            Engine.SpriteBatch.DrawString(spriteFont, text, new Vector2(1000, 680), Color.White);
        }
    }

    
    #endregion

}
