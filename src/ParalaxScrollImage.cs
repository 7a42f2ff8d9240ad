/*
 * Scrolls three sprite parts sideways as one parallax layer and recycles the part that runs past a
 * limit. Start registers the layer with ParalaxScrollManager, whose Update drives DoUpdate.
 * DoStart, DoStop and Resume only tween scrollSpeed over one second, and DoScrolling reads that
 * speed each frame.
 */
using UnityEngine;
using DG.Tweening;
using VellaDor.Utils;

public class ParalaxScrollImage : MonoBehaviour {


	public enum ScrollDirection{
		
		Forward = 0,
		Backward = 1
	}

	public ScrollDirection direction;

	public float tillingStep;
	public float swapOffset;
	public float scrollSpeed;
	/// <summary>
	/// Captured in Start after registration; DoStart and Resume tween back to this value.
	/// </summary>
	float originalSpeed;

	public Transform partOne;
	public Transform partTwo;
	public Transform partThree;

	Vector3 directionVector;

	public bool isStop = false;

	// Use this for initialization
	void Start () {
		ServiceLocator.Get<ParalaxScrollManager>().Register(this);
		originalSpeed = scrollSpeed;
		// Direction only decides on which side of partOne a recycled part lands; the scroll itself
		// always moves toward +x.
		directionVector = direction == ScrollDirection.Backward ? Vector3.left : Vector3.right;

	}
	



	public void DoUpdate(){
		DoScrolling();
	}


	void DoScrolling(){
		partOne.transform.localPosition  =  partOne.transform.localPosition - Vector3.left * Time.deltaTime * scrollSpeed;
		partTwo.transform.localPosition =  partTwo.transform.localPosition - Vector3.left * Time.deltaTime * scrollSpeed;
		partThree.transform.localPosition = partThree.transform.localPosition - Vector3.left * Time.deltaTime * scrollSpeed;
		// Rotates roles: with Backward, partOne at x=0 and swapOffset 10, partThree jumps to x=-10
		// and becomes the new partOne.
		if (partThree.localPosition.x > tillingStep){
			Transform tmp = partOne;
			partThree.localPosition = partOne.localPosition + directionVector * swapOffset;
			partOne = partThree;
			partThree = partTwo;
			partTwo = tmp;
		}
	}


	public void Resume(){
		DOTween.To(() => scrollSpeed, x => scrollSpeed = x, originalSpeed, 1);
	}


	public void DoStart ()
	{
		partOne.gameObject.SetActive (true);
		partTwo.gameObject.SetActive (true);
		partThree.gameObject.SetActive (true);

		scrollSpeed = 0;

		DOTween.To(()=> scrollSpeed, x=> scrollSpeed = x, originalSpeed, 1);
	}

	public void DoStop(){
		DOTween.To(()=> scrollSpeed, x=> scrollSpeed = x, 0, 1).SetEase(Ease.OutBack);
	}
}
