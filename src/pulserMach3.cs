/*
 * Makes an object breathe by shrinking and then growing its local scale in a repeating cycle.
 */
using UnityEngine;

public class pulserMach3 : MonoBehaviour
{

    public float xR;
    public float yR;
    public float zR;
    public Transform myTransform;

    public float pulseTimer;
    public float pulseTurn;
    public float pulseLimit;

	// Use this for initialization
	void Start () {
        myTransform = transform;
	}
	
	// Update is called once per frame
	void Update () {
        // The timer wraps to zero after pulseLimit seconds. Below pulseTurn each frame shrinks the
        // scale by xR, yR and zR, and above it each frame grows the scale by the same amounts, so
        // the total change per phase depends on the number of frames rather than on time. A timer
        // exactly equal to pulseTurn leaves the scale unchanged.
        pulseTimer += Time.deltaTime;


        if (pulseTimer > pulseLimit)
        {
            pulseTimer = 0;
        }

        if (pulseTimer > pulseTurn)
        {
            pulseBig(xR, yR, zR);
        }
        if (pulseTimer < pulseTurn)
        {
            pulseSmall(xR, yR, zR);
        }

	}

    public void pulseBig(float xR, float yR, float zR)
    {
        transform.localScale = new Vector3(this.transform.localScale.x + xR, this.transform.localScale.y + yR, this.transform.localScale.z + zR);
    }

    public void pulseSmall(float xR, float yR, float zR)
    {
        transform.localScale = new Vector3(this.transform.localScale.x - xR, this.transform.localScale.y - yR, this.transform.localScale.z - zR);
    }	

}
