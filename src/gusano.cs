/*
 * A short-lived sprite that switches between two images for its animation and destroys itself more
 * than 4 seconds after Start. Update calls animation every frame, then checks its age.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class gusano : MonoBehaviour
{
    public SpriteRenderer spRenderer;
    public Sprite sprite1;
    public Sprite sprite2;
    /// <summary>
    /// Tracks which sprite is showing: 0 is sprite1 and 1 is sprite2.
    /// </summary>
    int tipo;
    float timer;
    /// <summary>
    /// Sets the switch interval. With 0.2 it is 0.05 × (0.1 + 5) = 0.255 s.
    /// </summary>
    float desp = 0.2f;
    float timerDeath;

    public virtual void Start()
    {
        timerDeath = Time.time;
    }

    public virtual void Update()
    {
         animation();
        if (Time.time - timerDeath <= 4) return;
        destruir();
    }

    public virtual void animation()
    {
        if (tipo == 0)
        {
            spRenderer.sprite = sprite1;

            // timer starts at 0, so if the object appears late in the game the first image change
            // happens after one frame.
            if (Time.time - timer <= 0.05f * (0.1f + 1 / desp)) return;
            timer = Time.time;
            tipo = 1;
        }
        else
        {
            spRenderer.sprite = sprite2;

            if (Time.time - timer <= 0.05f * (0.1f + 1 / desp)) return;
            timer = Time.time;
            tipo = 0;
        }
    }

    public virtual void destruir()
    {
        // Destroy takes effect at the end of the frame, but Update calls it again on every later
        // frame until then.
        Destroy(gameObject);
    }

    public virtual void Main()
    {
    }
}
