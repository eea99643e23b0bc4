using UnityEngine;
using UnityEngine.UI;

namespace Fungus
{
    /// <summary>
    /// A value type, so a copy read from a collection must be written back or changes to onScreen,
    /// dimmed and the rest are lost. position and portraitImage are references shared by every
    /// copy.
    /// </summary>
    public struct PortraitState
    {
        /// <summary>
        /// The portrait is currently on screen.
        /// </summary>
        public bool onScreen;

        /// <summary>
        /// The portrait is currently dimmed.
        /// </summary>
        public bool dimmed;

        /// <summary>
        /// The portrait is in the process of appearing or disappearing.
        /// </summary>
        public DisplayType display;

        /// <summary>
        /// The current portrait sprite being displayed.
        /// </summary>
        public Sprite portrait;

        /// <summary>
        /// The portrait position in the scene.
        /// </summary>
        public RectTransform position;

        /// <summary>
        /// The portrait is facing left or right.
        /// </summary>
        public FacingDirection facing;

        /// <summary>
        /// Reference to the portrait Image component.
        /// </summary>
        public Image portraitImage;
    }
}
