/*
 * In the editor it draws the outline of the assigned RectangleCollider around the object. Corners
 * are the position plus or minus half of width and height, shifted by pivot, with z at 0. Top edge
 * is yellow, right edge green, bottom and left red.
 */
using VellaDor.Zombie.Battle;
using UnityEngine;




public class RectangleColliderTest : MonoBehaviour {

    public RectangleCollider rect;
    public tk2dBaseSprite sprite;
    

	// Use this for initialization
	void Start () {

     
  
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Example: position (10,5), width 4, height 2, pivot (1,0) gives topLeft (9,6) and
        // bottomRight (13,4).
        Vector3 topLeft = new Vector3(transform.position.x - rect.width / 2 + rect.pivot.x,
                                      transform.position.y + rect.height / 2 + rect.pivot.y, 0);

        Vector3 topRight = new Vector3(transform.position.x + rect.width / 2 + rect.pivot.x,
                                       transform.position.y + rect.height / 2 + rect.pivot.y, 0);

        Vector3 bottomRight = new Vector3(transform.position.x + rect.width / 2 + rect.pivot.x,
                                          transform.position.y - rect.height / 2 + rect.pivot.y, 0);

        Vector3 bottomLeft = new Vector3(transform.position.x - rect.width / 2 + rect.pivot.x,
                                         transform.position.y - rect.height / 2 + rect.pivot.y, 0);

        Gizmos.DrawLine(topLeft, topRight);
        Gizmos.color = Color.green;
        Gizmos.DrawLine(topRight, bottomRight);
        Gizmos.color = Color.red;
        Gizmos.DrawLine(bottomRight, bottomLeft);
        Gizmos.DrawLine(bottomLeft, topLeft);

    }
	// Update is called once per frame
	void Update () {

	}
}
