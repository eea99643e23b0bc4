using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Implement this interface to be notified about writer events.
    /// </summary>
    public interface IWriterListener
    {
        void OnInput();

        void OnStart(AudioClip audioClip);

        void OnPause();

        void OnResume();

        /// <summary>
        /// stopAudio tells the listener whether to stop audio started in OnStart.
        /// </summary>
        void OnEnd(bool stopAudio);

        void OnGlyph();
    }
}
