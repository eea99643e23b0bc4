using UnityEngine;
using UnityEngine.EventSystems;

namespace Fungus
{
    /// <summary>
    /// The settings are write-only and are pushed into the handler. The handler is read back only
    /// through Component.
    /// </summary>
    public interface IExecuteHandlerConfigurator
    {
        //frequency and start on frame configuration for eveer Update gets the execute handler on the behaviour
        int UpdateExecuteStartOnFrame { set; }
        int UpdateExecuteRepeatFrequency { set; }
        bool UpdateExecuteRepeat { set; }

        //frequency and start config for time based execution gets take on the behaviour
        float TimeExecuteStartAfter { set; }
        float TimeExecuteRepeatFrequency { set; }
        bool TimeExecuteRepeat { set; }

        //provides easy configurator access to the execute handler 
        ExecuteHandler Component { get; }
    }
}
