using UnityEngine;

public class YAnimator : MonoBehaviour
{
    public float passedTime;
    public float yOffset;
    public float speed;

    private Vector3 normalPosition;
	// Use this for initialization
	void Start ()
    {
        normalPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update ()
    {
        passedTime += Time.deltaTime * speed;
        transform.position = normalPosition + (Vector3.up * yOffset * Mathf.Sin(passedTime));
    }
}
