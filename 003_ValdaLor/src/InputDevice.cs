/*
 * Base for input components that expose a current state of type T.
 */
using Microsoft.Xna.Framework.Input;
namespace ValdaLor
{
    public abstract class InputDevice<T> : Component
    {
        public abstract T State
        {
            get;
        }
    }
}
