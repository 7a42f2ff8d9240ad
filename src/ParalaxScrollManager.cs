/*
 * Owns the parallax layers and drives them all from Update, but only after DoStart sets isStarted
 * and while the first layer's speed is at least 0.00001. DoStop tweens every layer toward zero,
 * which halts updates.
 */
using UnityEngine;
using System.Collections.Generic;
using VellaDor.Utils;

public class ParalaxScrollManager : MonoBehaviour {

	public List<ParalaxScrollImage> paralaxCollection;

	public bool isStarted = true;

	// Use this for initialization
	void Awake () {
		isStarted = false;
		ServiceLocator.Set<ParalaxScrollManager>(this);
		paralaxCollection = new List<ParalaxScrollImage>();
	}
	
	public void Register(ParalaxScrollImage scrollUnit){
		paralaxCollection.Add(scrollUnit);
	}
	// Update is called once per frame
	public void Update () {
		// Needs at least one registered layer once started; with an empty list the index throws.
		if (isStarted && (paralaxCollection[0].scrollSpeed >= 0.00001f)){
			for (var i = 0; i < paralaxCollection.Count; i++){
				paralaxCollection[i].DoUpdate();
			}
		}
	}

	public void DoStop(){
		for (var i = 0; i < paralaxCollection.Count; i++){
			paralaxCollection[i].DoStop();
		}
	}

	public void DoStart(){
		isStarted = true;
		for (var i = 0; i < paralaxCollection.Count; i++){
			paralaxCollection[i].DoStart();
		}
	}
}
