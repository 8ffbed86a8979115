/// <summary>
/// Animates a child sprite by swapping between two images and swaying its local x back and forth
/// around its starting position. Both effects run each frame at a rate set by setSpeed until
/// changeSprite stops them.
/// </summary>
[System.Serializable]
public class bichoMovementSon : UnityEngine.MonoBehaviour
{
    int tipoAR;
    private int IZQ;
    /// <summary>
    /// IZQ keeps its default of 0, so tipoAR starts as IZQ and the first sway goes left.
    /// </summary>
    private int DER = 1;
    private float posIni;
    public UnityEngine.SpriteRenderer spRenderer;
    public UnityEngine.Sprite sprite1;
    public UnityEngine.Sprite sprite2;
    private int tipo;
    float timer;
    private bool enableAnimation = true;
    float desp;


    public virtual void Start()
    {
        posIni = transform.localPosition.x;

    }

    public virtual void Update()
    {
        if (enableAnimation)
        {
            animation();
            // Both effects read desp, so setSpeed must run first; desp left at 0 makes 1 / desp
            // infinite and no frame swap ever happens.
            ondaEnY();
        }



    }
    //produce el moviemiento izquierda derecha en funcion a x del hijo
    //por el momento se mueve respecto de la posicion incial
    public virtual void ondaEnY()
    {
        if (tipoAR == IZQ)
        {
            float valor = transform.localPosition.x - UnityEngine.Time.deltaTime * desp;
            UnityEngine.Vector3 position = transform.localPosition;
            position.x = valor;
            transform.localPosition = position;
            // The direction flips after passing 0.1 below the start, and below after passing 0.1
            // above it, so the sway spans about 0.2 units.
            if (!(transform.localPosition.x >= posIni - 0.1f))
            {
                tipoAR = DER;
            }

        }
        else
        {
            float valor = transform.localPosition.x + UnityEngine.Time.deltaTime * desp;
            UnityEngine.Vector3 position = transform.localPosition;
            position.x = valor;
            transform.localPosition = position;
            if (!(transform.localPosition.x <= posIni + 0.1f))
            {
                tipoAR = IZQ;
            }

        }
    }

    public virtual void animation()
    {
        if (tipo == 0)
        {
            spRenderer.sprite = sprite1;
            // The swap interval shrinks as speed rises: desp 1 gives 0.05 * (0.1 + 1) = 0.055 s,
            // and desp 0.2 gives 0.05 * (0.1 + 5) = 0.255 s.
            if (!(UnityEngine.Time.time - timer <= 0.05f * (0.1f + 1 / desp)))
            {
                timer = UnityEngine.Time.time;
                tipo = 1;
            }

        }
        else
        {
            spRenderer.sprite = sprite2;
            if (!(UnityEngine.Time.time - timer <= 0.05f * (0.1f + 1 / desp)))
            {
                timer = UnityEngine.Time.time;
                tipo = 0;
            }

        }

    }

    public virtual void setSpeed(float speed)
    {
        desp = speed;

        // The 0.2 floor keeps sway and frame swaps going for slow or negative speeds and bounds
        // the swap interval at 0.255 s.
        if (desp < 0.2f)
            desp = 0.2f;
    }

    public virtual void changeSprite()
    {
        enableAnimation = false;
    }
}
