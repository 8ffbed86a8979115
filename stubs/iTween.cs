// Stand-in for iTween, a tweening add-on that cannot be had here: Hash builds the argument table
// and ShakePosition shakes an object around its place for "time" seconds by up to "amount".
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    Vector3 origen;
    Vector3 cantidad;
    float hasta;

    public static Hashtable Hash(params object[] args)
    {
        var tabla = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
            tabla[args[i]] = args[i + 1];
        return tabla;
    }

    public static void ShakePosition(GameObject target, Hashtable args)
    {
        var shake = target.AddComponent<iTween>();
        shake.origen = target.transform.position;
        shake.cantidad = (Vector3)args["amount"];
        shake.hasta = Time.time + (float)args["time"];
    }

    public void Update()
    {
        if (Time.time < hasta)
            transform.position = origen + new Vector3(Random.Range(-cantidad.x, cantidad.x), Random.Range(-cantidad.y, cantidad.y), Random.Range(-cantidad.z, cantidad.z));
        else
        {
            transform.position = origen;
            Destroy(this);
        }
    }
}
