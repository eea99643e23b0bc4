using UnityEngine;

namespace Fungus
{
    /// <summary>
    /// Stops all active iTweens in the scene.
    /// </summary>
    [CommandInfo("iTween",
                 "Stop Tweens",
                 "Stop all active iTweens in the current scene.")]
    [AddComponentMenu("")]

    public class StopTweens : Command
    {      
        public StopTweens()
        { }

        /// <summary>
        /// Continue is called straight away, so the flowchart never waits on the stopped tweens.
        /// </summary>
        public override void OnEnter()
        {
            iTween.Stop();
            Continue();
        }

    }

}
