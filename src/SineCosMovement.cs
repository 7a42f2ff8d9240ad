using UnityEngine;

public class SineCosMovement : MonoBehaviour
{
    public float angle = 0;
    public float speed = 20f;

    public float deltaDistance = 2f;

    // Use this for initialization
    void Start()
    {
        Debug.Log(Mathf.Cos(30));
    }

    // Update is called once per frame
    protected void Update()
    {
        // The angle is in radians and advances with scaled frame time. Speed 20 means 20 radians
        // per second.
        angle += Time.deltaTime * speed;

        // Only y oscillates, between -deltaDistance and +deltaDistance. x is kept and z is forced
        // to 0.
        transform.localPosition = new Vector3(transform.localPosition.x, deltaDistance * Mathf.Sin(angle), 0f);
    }


}
