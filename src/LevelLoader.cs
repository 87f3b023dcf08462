/*
 * Loads the scene named LevelName through GameManager when Load is called, for example by a
 * button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class LevelLoader : MonoBehaviour
{
    public string LevelName;
    public void Load()
    {
        ManagerBase<GameManager>.Instance.LoadLevel(LevelName);
    }
}
