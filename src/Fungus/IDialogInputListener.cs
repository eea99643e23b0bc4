using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Receives notification when dialog input advances to the next line.
    /// </summary>
    public interface IDialogInputListener
    {
        /// <summary>
        /// Takes no arguments, so a listener reads any state it needs itself.
        /// </summary>
        void OnNextLineEvent();
    }
}
