/// <summary>
/// Loads the mainMenu scene when Escape is pressed, after storing 1 under the backfromApp
/// preference.
/// </summary>
[System.Serializable]
public class backToMenu : UnityEngine.MonoBehaviour
{
    public virtual void Update()
    {
        if (UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
        {
            UnityEngine.PlayerPrefs.SetInt("backfromApp", 1);
            UnityEngine.Application.LoadLevel("mainMenu");
        }
    }
}
