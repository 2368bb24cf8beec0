using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Xclna.Xna.Animation;

namespace ValdaLor
{
    /// <summary>
    /// This class catches the data of the animation movements for
    /// game components, since lists are needed
    /// </summary>
    public class Animation3DMovementData
    {
        // name of the model scene object
        public String sceneObjectName;
        // name of the wanted game component
        public String componentName;
        // is given in to set up the collision targets, since this is a List parameter
        internal List<String> collisionTargets = new List<String>();
        // adding other targets in which the object is supposed to collide
        public void AddCollisionTargets(params String[] objectName)
        {
            // Every name is added as given, so duplicates stay in the list. A call with no
            // arguments adds nothing.
            foreach (String name in objectName)
            {
                collisionTargets.Add(name);
            }
        }
        // the animation 3-D component will be added to the BackgroundScreen by default.
        public GameScreen parent = Engine.BackgroundScreen;
    }
}
