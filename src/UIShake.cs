/*
 * Jitters the object's local x by a random, decaying offset each frame, then returns it to its
 * starting position.
 */
using UnityEngine;

public class UIShake : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
    private bool shakeSwitch = false;
    private Vector3 originalPos;
    private float shake = 10.0f;

    public void Shake()
    {
        // Saving only when idle keeps a mid-shake call from capturing a displaced position.
        if (!shakeSwitch)
        {
            originalPos = gameObject.transform.localPosition;
        }
        shakeSwitch = true;
        shake = 10.0f;
    }

    void Update () {
	    
            if (shakeSwitch) 
            {
                gameObject.transform.localPosition = new Vector3(originalPos.x + Random.Range(0f, shake * 2.0f) - shake, originalPos.y, originalPos.z);
                // From 10, dividing by 1.1 each frame drops below 0.05 after 56 frames.
                shake /= 1.1f;
                if (shake < 0.05)
                {
                    shake = 0;
                    shakeSwitch = false;
                    gameObject.transform.localPosition = originalPos;
                }
            }
    }
}
