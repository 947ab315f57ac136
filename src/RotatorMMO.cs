using UnityEngine;

/// <summary>
/// Spins the object every frame at xR/yR/zR degrees per second.
/// </summary>
public class RotatorMMO : MonoBehaviour {
	public float xR;
	public float yR;
	public float zR;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		rotate (xR, yR, zR);
	}
	public void rotate(float xR, float yR, float zR){
		// Multiplying by deltaTime keeps the rotation speed independent of frame rate.
		transform.Rotate (new Vector3(xR, yR, zR) * Time.deltaTime);
	}
}
