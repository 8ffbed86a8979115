/// <summary>
/// Logs each tap and each raycast outcome to the console and takes no other action.
/// </summary>
[System.Serializable]
public class botonAR : UnityEngine.MonoBehaviour
{
    UnityEngine.RaycastHit hit;
    UnityEngine.Ray ray;

    public virtual void Update()
    {
        detectarBoton();
    }

    //detectando toque en algun gameobject en especial
    public virtual void detectarBoton()
    {
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            UnityEngine.Debug.Log("toqq hit ");
            ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            if (UnityEngine.Physics.Raycast(ray, out hit, 100))
                UnityEngine.Debug.Log("toqq hit 1");
            // This check runs whether or not the raycast above succeeded, reading whatever that
            // call left in hit.
            if (hit.transform != null && hit.transform.gameObject != null)
                UnityEngine.Debug.Log("toqq2");

        }
    }
}
