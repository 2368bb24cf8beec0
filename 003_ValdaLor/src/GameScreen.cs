using System;
using System.Collections.Generic;

namespace ValdaLor
{
    /// <summary>
    /// A named group of components. Every screen adds itself to Engine.GameScreens when built, so
    /// the engine updates and draws its components while it is Visible.
    /// </summary>
    public class GameScreen : IDisposable
    {
        public List<Component> components = new List<Component>();
        private string name;
        private bool visible = true;

        public string Name
        {
            get { return name; }
        }

        public bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public GameScreen(string name)
        {
            this.name = name;
            Engine.GameScreens.Add(this);
        }

        /// <summary>
        /// Disposes and removes the disposable components; pooled ones (IsDisposable false) stay.
        /// </summary>
        public void Dispose()
        {
            for (int i = components.Count - 1; i >= 0; i--)
            {
                if (components[i].IsDisposable)
                {
                    Component component = components[i];
                    components.RemoveAt(i);
                    component.Dispose();
                }
            }
        }

        public override string ToString()
        {
            return name;
        }
    }
}
