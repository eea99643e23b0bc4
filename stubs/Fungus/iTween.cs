// Working replacement for iTween (not served by a registry): a running tween is an iTween
// behaviour on an object, and Stop ends every one in the scene.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

public class iTween : MonoBehaviour
{
    public static void Stop()
    {
        foreach (iTween tween in SceneManager.Objects.SelectMany(o => o.GetComponents<iTween>()))
        {
            Destroy(tween);
        }
    }
}
