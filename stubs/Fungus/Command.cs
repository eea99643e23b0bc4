// Working replacement for Fungus's commands (Fungus is not served by a registry): only what the
// game's commands use.
using System;
using UnityEngine;

namespace Fungus
{
    public abstract class Command : MonoBehaviour
    {
        public Block ParentBlock { get; set; }

        public virtual void OnEnter()
        {
        }

        /// <summary>
        /// Ends this command, so its block goes on to the next one.
        /// </summary>
        public void Continue()
        {
            ParentBlock.Next();
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CommandInfoAttribute : Attribute
    {
        public CommandInfoAttribute(string category, string commandName, string helpText)
        {
        }
    }

    /// <summary>
    /// Named by IExecuteHandlerConfigurator; nothing in the game runs one.
    /// </summary>
    public class ExecuteHandler : MonoBehaviour
    {
    }

    /// <summary>
    /// The say dialog's writer; only its speed is kept.
    /// </summary>
    public class Writer : MonoBehaviour
    {
        public float writingSpeed = 60f;
    }
}
