/// <summary>
/// Moves the object in a straight line at the velocity given to setDirection and destroys it once
/// it leaves the band where y is between -1 and 1. setDirection also tilts the sprite along its
/// path and passes a speed to the child bichoMovementSon.
/// </summary>
[System.Serializable]
public class bichoMovement : UnityEngine.MonoBehaviour
{
    float despX;
    float despY;
    public bichoMovementSon son;
    bool enableMovement = true;
    public UnityEngine.AudioSource audioJs;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        if (enableMovement)
        {
            UnityEngine.Vector3 position = transform.position;
            // Scaled by frame time, so despX and despY are units per second.
            position.x = transform.position.x + (despX * UnityEngine.Time.deltaTime);
            transform.position = position;
            UnityEngine.Vector3 position2 = transform.position;
            position2.y = transform.position.y + (despY * UnityEngine.Time.deltaTime);
            transform.position = position2;
        }
        // Objects spawned at y of plus or minus 0.67 are removed after passing the opposite edge
        // at 1 or -1.
        if (!(UnityEngine.Mathf.Abs(transform.position.y) <= 1))
        {
            UnityEngine.Object.Destroy(gameObject);
        }

    }

    public virtual void setDirection(float despX, float despY)
    {
        this.despX = despX;
        this.despY = despY;
        // Tilt from vertical: despX 0.2 and despY 0.2 give atan(1) = 45 degrees, so the rotation
        // is -45; a despY of zero makes the slope infinite and the angle 90.
        float m = despX / despY;
        float degrees = (180.0f / (float)System.Math.PI) * (UnityEngine.Mathf.Atan(m));

        transform.rotation = UnityEngine.Quaternion.Euler(0, 0, (-degrees));

        // The sum is negative for most downward movers; setSpeed raises any value below 0.2 to
        // 0.2.
        son.setSpeed((despX + despY));
    }

    public virtual void flip()
    {
        UnityEngine.Vector3 scale = transform.localScale;
        // Negating the y scale mirrors the sprite vertically for objects that travel downward.
        scale.y = -transform.localScale.y;
        transform.localScale = scale;
    }

    public virtual System.Collections.IEnumerator destruir()
    {
        UnityEngine.GameObject aux = gameObject;
        yield return new UnityEngine.WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(gameObject);
        UnityEngine.Object.Destroy(aux);
    }
}
