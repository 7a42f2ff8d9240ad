/*
 * Each press of A solves a ballistic arc from this object to target with the set speed and
 * maxHeight. It spawns proPrefabs and gives its BallisticMotion the solver's second output as
 * gravity and its impulse as a starting kick.
 */
using UnityEngine;

public class TestParobalMovement : MonoBehaviour {
    public Transform target;
    public Vector3 originalPos;
    public float gravity = 0.48f;
    public Vector3 velocity = Vector3.one;
    public float speed = 3f;
    public float maxHeight = 10;
    public GameObject proPrefabs;
	// Use this for initialization
	void Start () {
        originalPos = transform.position;
	}

    // Update is called once per frame
    void Update() {
        if (UnityEngine.Input.GetKeyDown(KeyCode.A)) {
            Vector3 impulse;
            float assembly;
            Vector3[] veloguess = new Vector3[2];
            var success = fts.solve_ballistic_arc_lateral(transform.position, speed, target.position, maxHeight, out impulse, out assembly);
            var pro = Instantiate(proPrefabs);
            pro.GetComponent<BallisticMotion>().Initialize(transform.position, assembly);
            pro.GetComponent<BallisticMotion>().AddImpulse(impulse);


        }
    }
}
