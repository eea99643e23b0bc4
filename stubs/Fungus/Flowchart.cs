// Working replacement for Fungus's Flowchart and Block (Fungus is not served by a registry). The
// stories of the blocks live in the scene and are not written here: a flowchart keeps its
// variables and runs its blocks, and logs each block run with the variables at that moment.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fungus
{
    public class Flowchart : MonoBehaviour
    {
        private readonly SortedDictionary<string, object> variables = new SortedDictionary<string, object>();

        /// <summary>
        /// Every block run so far, in order, as "name [variable=value, ...]".
        /// </summary>
        public readonly List<string> executedBlocks = new List<string>();

        public void SetIntegerVariable(string key, int value)
        {
            variables[key] = value;
        }

        public int GetIntegerVariable(string key)
        {
            return variables.TryGetValue(key, out object value) ? (int)value : 0;
        }

        public void SetStringVariable(string key, string value)
        {
            variables[key] = value;
        }

        public string GetStringVariable(string key)
        {
            return variables.TryGetValue(key, out object value) ? (string)value : "";
        }

        /// <summary>
        /// Runs the block of that name; a block whose commands are not in this scene runs empty.
        /// </summary>
        public bool ExecuteBlock(string blockName)
        {
            executedBlocks.Add(blockName + " [" + string.Join(", ", variables.Select(v => v.Key + "=" + v.Value)) + "]");
            GetComponents<Block>().FirstOrDefault(b => b.BlockName == blockName)?.Execute();
            return true;
        }
    }

    /// <summary>
    /// A block's commands run in order: each one goes on to the next when it calls Continue.
    /// </summary>
    public class Block : MonoBehaviour
    {
        public string BlockName;
        public List<Command> CommandList = new List<Command>();
        private int commandIndex = -1;

        public bool IsExecuting()
        {
            return commandIndex >= 0;
        }

        internal void Execute()
        {
            commandIndex = -1;
            Next();
        }

        internal void Next()
        {
            commandIndex++;
            if (commandIndex >= CommandList.Count)
            {
                commandIndex = -1;
                return;
            }
            CommandList[commandIndex].ParentBlock = this;
            CommandList[commandIndex].OnEnter();
        }
    }
}
