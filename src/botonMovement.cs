/// <summary>
/// Moves the object in a circle of radius 0.1 around its starting position at speed radians per
/// second. The default negative speed runs clockwise, one turn about every 4.2 seconds.
/// </summary>
[System.Serializable]
public class botonMovement : UnityEngine.MonoBehaviour
{
    public float speed = -1.5f;
    float amplitude = 0.1f;
    float posIniX;
    float posIniY;

    public virtual void Start()
    {
        // The starting position is saved once as the centre of the circle.
        posIniX = transform.position.x;
        posIniY = transform.position.y;
    }

    public virtual void Update()
    {
        UnityEngine.Vector3 position = transform.position;
        position.x = amplitude * (float)System.Math.Cos(UnityEngine.Time.time * speed) + posIniX;
        transform.position = position;
        var y = amplitude * (float)System.Math.Sin(UnityEngine.Time.time * speed) + posIniY;
        UnityEngine.Vector3 position2 = transform.position;
        position2.y = y;
        transform.position = position2;
    }
}
