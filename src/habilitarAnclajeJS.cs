/*
 * A component whose constructor, Start, Update and Main are all empty, so attaching it to an
 * object does nothing.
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
public class habilitarAnclajeJS : MonoBehaviour
{
    public habilitarAnclajeJS()
    {
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void Main()
    {
    }
}
