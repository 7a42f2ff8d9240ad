/*
 * Empty component: Start and Update have no body, so it does nothing.
 */
using VellaDor.Zombie;
using VellaDor.Utils;
using UnityEngine;

public class Server : MonoBehaviour
{
	void Start ()
	{
		
	}
	
	void Update ()
	{
		
	}
}
