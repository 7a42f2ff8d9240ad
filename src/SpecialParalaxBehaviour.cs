/*
 * Hides both backgrounds on start and exposes the sibling ParalaxScrollImage's current partOne as
 * NextHouse, which shifts whenever that scroller recycles a part.
 */
using UnityEngine;
using VellaDor.Utils;
using System.Timers;

public class SpecialParalaxBehaviour : MonoBehaviour {

	public GameObject BG1;
	public GameObject BG0;
	ParalaxScrollImage scroller;

	public Transform NextHouse{
		get{
			return scroller.partOne;
		}
	}

	// Use this for initialization
	void Start () {
		scroller = GetComponent<ParalaxScrollImage>();
		ServiceLocator.Set<SpecialParalaxBehaviour>(this);
		BG1.SetActive(false);
		BG0.SetActive(false);

	}
}
