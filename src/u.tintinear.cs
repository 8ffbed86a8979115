using UnityEngine;

public partial class u {
	// Every 0.5 s the object is shown (tipo 1) or hidden (tipo 0) in turn.
	public void tintinear () {
		if (Time.time - timer > 0.5f) {
			timer = Time.time;
			tipo = 1 - tipo;
			GetComponent<Renderer>().enabled = tipo == 1;
		}
	}
}
