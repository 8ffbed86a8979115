/*
 * Applies the configured sorting layer name and order to this object's Renderer at Start.
 */
using UnityEngine;
[System.Serializable]
public class sortinlayer : MonoBehaviour {
	public string layerName="Default";
	public int sortingLayer = 3;
	// Use this for initialization
	public void Start () {
		GetComponent<Renderer>().sortingLayerName = layerName;  
		GetComponent<Renderer>().sortingOrder = sortingLayer;
	}
}
