/// <summary>
/// On a tap, casts a ray from the main camera and, if the object hit is named "back", loads the
/// scene named in previousLevel.
/// </summary>
[System.Serializable]
public class boton : UnityEngine.MonoBehaviour
{
    private UnityEngine.Ray ray;
    public string previousLevel;

    private UnityEngine.RaycastHit hit;

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out hit, 100))
            {
                // This flag is stored for any object the ray hits, not only the back button.
                UnityEngine.PlayerPrefs.SetInt("backfromApp", 1);
                if (hit.transform.gameObject != null)
                {
                    if (hit.transform.gameObject.name == "back")
                    {
                        UnityEngine.Application.LoadLevel(previousLevel);
                    }
                }
            }
        }
    }
}
