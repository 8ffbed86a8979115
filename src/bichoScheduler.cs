/// <summary>
/// While comenzar is true, this spawns two prefabs loaded from Resources by name after each random
/// 0.2 to 1.2 second pause. Each prefab is placed at a random x near the centre and at the bottom
/// or top edge, then given a velocity through its bichoMovement component, which every prefab must
/// have. The velocity carries it to the opposite edge while drifting toward the centre.
/// </summary>
[System.Serializable]
public class bichoScheduler : UnityEngine.MonoBehaviour
{
    float timer;
    float randomTimer;

    int randomBicho;

    UnityEngine.GameObject bicho;

    bool comenzar = true;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        // Both times start at zero, so the first pair spawns on the first frame whose time is
        // above zero.
        if (UnityEngine.Time.time - timer > randomTimer && comenzar)
        {
            timer = UnityEngine.Time.time;

            randomTimer = UnityEngine.Random.Range(.2f, 1.2f);

            // The integer Range excludes its maximum, so this local, which hides the field, is 0
            // to 2 and picks hamburguesa, papas or cocacola.
            int randomBicho = UnityEngine.Random.Range(0, 3);

            UnityEngine.GameObject entity = null;
            UnityEngine.GameObject entity2 = null;

            if (randomBicho == 0) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("hamburguesa"));
            else if (randomBicho == 1) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("papas"));
            else if (randomBicho == 2) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("cocacola"));
            else if (randomBicho == 3) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal1"));
            else if (randomBicho == 4) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal2"));
            else if (randomBicho == 5) entity = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal3"));



            // 0 to 5 here picks vegetal1 through vegetal6.
            randomBicho = UnityEngine.Random.Range(0, 6);
            if (randomBicho == 0) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal1"));
            else if (randomBicho == 1) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal2"));
            else if (randomBicho == 2) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal3"));
            else if (randomBicho == 3) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal4"));
            else if (randomBicho == 4) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal5"));
            else if (randomBicho == 5) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal6"));
            else if (randomBicho == 6) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal7"));
            else if (randomBicho == 7) entity2 = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(UnityEngine.Resources.Load("vegetal8"));


            // Both objects get an x between -0.27 and 0.27.
            float x = UnityEngine.Random.Range(-0.27f, 0.27f);
            UnityEngine.Vector3 position = entity.transform.position;
            position.x = x;
            entity.transform.position = position;

            x = UnityEngine.Random.Range(-0.27f, 0.27f);
            UnityEngine.Vector3 position2 = entity2.transform.position;
            position2.x = x;
            entity2.transform.position = position2;

            // Each object gets 0 (start at the bottom) or 1 (start at the top) on its own.
            int dir1 = UnityEngine.Random.Range(0, 2);
            int dir2 = UnityEngine.Random.Range(0, 2);

            setPosition(dir1, entity);
            setPosition(dir2, entity2);
        }
    }

    public virtual void setPosition(int dirY, UnityEngine.GameObject elto)
    {
        float despX;
        float despY;
        // Bottom spawns move up at 0.1 to 1.4 units per second; top spawns get a negative vertical
        // speed and are flipped to face downward.
        if (dirY == 0)
        {
            UnityEngine.Vector3 position = elto.transform.position;
            position.y = -0.67f;
            elto.transform.position = position;
            despY = UnityEngine.Random.Range(.1f, 1.4f);
        }
        else
        {
            UnityEngine.Vector3 position = elto.transform.position;
            position.y = 0.67f;
            elto.transform.position = position;
            despY = UnityEngine.Random.Range(-.1f, -1.4f);
            ((bichoMovement)elto.GetComponent(typeof(bichoMovement))).flip();
        }
        // Objects left of or at centre drift right by up to 0.4 per second, and those right of
        // centre drift left, so paths lean toward the middle.
        if (!(elto.transform.position.x > 0))
        {
            despX = UnityEngine.Random.Range(0, 0.4f);
            ((bichoMovement)elto.GetComponent(typeof(bichoMovement))).setDirection(despX, despY);

        }
        else
        {
            despX = UnityEngine.Random.Range(-0.4f, 0);
            ((bichoMovement)elto.GetComponent(typeof(bichoMovement))).setDirection(despX, despY);
        }
    }

    public virtual void comenzarMethod(bool comenzar)
    {
        // Turning this off only stops new spawns; objects already moving keep going until they
        // leave the band.
        this.comenzar = comenzar;
    }

    public virtual void destruir()
    {
    }
}
