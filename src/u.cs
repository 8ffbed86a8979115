using UnityEngine;
[System.Serializable]
public partial class u : MonoBehaviour {
	private int tipo = 1;
	// Use this for initialization
	private float timer;
	public void Start () {
		
	}
	
	// Update is called once per frame
	public void Update () {
		tintinear ();

	}
}
