/*
 * A floating text that drifts by a random step and fades out linearly over fadeTime, then destroys
 * itself.
 */
using UnityEngine;

public class ScoreTextScript : MonoBehaviour {

    public float fadeTime = 1;
    float startTime;
    Vector3 moveDirection;
    UILabel label;
    
	// Use this for initialization
	void Start () {
        label = GetComponent<UILabel>();
        startTime = Time.time;
        moveDirection = new Vector3(Random.Range(-0.5f, 0.5f) * Time.deltaTime, Random.Range(0.1f, 0.4f) * Time.deltaTime, 0);
	}
	
	// Update is called once per frame
	void Update () {
        // Move text
        transform.Translate(moveDirection);

        // With fadeTime 1, alpha is 0.75 after 0.25 s, and the object is removed once a full
        // second has passed.
        float alphaValue = 1 - (Time.time - startTime) / fadeTime;
        label.alpha = alphaValue;
        if (alphaValue <= 0)
        {
            Destroy(gameObject);
        }
    }
}
