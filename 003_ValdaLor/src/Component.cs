using System;

namespace ValdaLor
{
    /// <summary>
    /// Base of everything the engine updates and draws. A component lives in the component list
    /// of its parent screen; one built without a parent goes to the engine's default screen.
    /// </summary>
    public class Component : IDisposable
    {
        public GameScreen parent;
        private string name = string.Empty;
        private bool visible = true;
        private bool initialized;
        private bool isDisposable = true;

        #region Accessors

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>
        /// Hidden components are still updated but not drawn.
        /// </summary>
        public virtual bool Visible
        {
            get { return visible; }
            set { visible = value; }
        }

        public bool Initialized
        {
            get { return initialized; }
            set { initialized = value; }
        }

        /// <summary>
        /// False keeps the component alive when its screen is disposed (pooled objects).
        /// </summary>
        public bool IsDisposable
        {
            get { return isDisposable; }
            set { isDisposable = value; }
        }

        #endregion Accessors

        public Component()
            : this(Engine.DefaultScreen)
        {
        }

        public Component(GameScreen parent)
        {
            this.parent = parent;
            parent.components.Add(this);
        }

        public virtual void Update()
        {
        }

        public virtual void Draw()
        {
        }

        public void AssignParent(GameScreen parent)
        {
            // Adding the same object to a screen twice is a no-op.
            if (!parent.components.Contains(this))
            {
                parent.components.Add(this);
            }
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
        }
    }
}
