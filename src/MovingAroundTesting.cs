/*
 * Moves the object along a chain of ballistic hops. Spawn picks a target 10 units up or down and
 * -10..9 sideways, flipping vertical direction above y 40 or below y -34. It solves an arc at
 * speed 6..9, since both Random.Range calls use int bounds. Update advances Fly every frame and
 * starts a new hop within 1 unit of the target once more than 0.5s has passed.
 */
using UnityEngine;

public class MovingAroundTesting : MonoBehaviour
{
    Vector3 lastPos;
    Vector3 impulse;
    float gravity;
    public Vector3 nextPos;
    public float time;
    public int sign = 1;

    void Start()
    {
        Spawn();
    }


    public void Initialize(Vector3 pos, float gravity)
    {
        // Setting lastPos to the current position zeroes the carried velocity, so the next impulse
        // alone sets the new direction.
        lastPos = transform.position;
        impulse = Vector3.zero;
        this.gravity = gravity;
    }


    public void AddImpulse(Vector3 impulse)
    {
        this.impulse += impulse;
    }

    public void Spawn() {
        nextPos = transform.position + new Vector3(Random.Range(-10,10),10 * sign,0);
        if (nextPos.y > 40) {
            sign = -1;
        }
        if (nextPos.y < -34) {
            sign = 1;
        }
        Vector3 impulse;
        float assembly;
        bool hasSolution = fts.solve_ballistic_arc_lateral(
            transform.position, Random.Range(6, 10), nextPos, (nextPos.y+4f), out impulse, out assembly);
        
        if (hasSolution)
        {
            Initialize(transform.position,assembly);
            AddImpulse(impulse);
        }
        // Runs after every Spawn, even when no arc was found.
        ReCalulateCurve();
    }

    public virtual void ReCalulateCurve()
    {
    }

    public void Fly()
    {
        float delta = Time.fixedDeltaTime;
        Vector3 acceleration = -gravity * Vector3.up;
        Vector3 pos = transform.position;
        // Verlet step: the last displacement carries over, and the one-off impulse and gravity are
        // scaled by fixedDeltaTime even though Update calls it.
        Vector3 newPos = pos + (pos - lastPos) + impulse * delta + acceleration * delta * delta;
        lastPos = pos;
        transform.position = newPos;

        Vector3 dir = newPos - lastPos;
        var angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
        // Clearing the impulse makes it a single kick; its effect then persists through the pos
        // minus lastPos term.
        impulse = Vector3.zero;
    }

    public void Update()
    {
        time += Time.deltaTime;
        if (Vector3.Distance(transform.position, nextPos) < 1 && time > 0.5f) {
            time = 0;
            Spawn();
        }
        Fly();
    }
}
