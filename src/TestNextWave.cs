/*
 * Test control that steps through battle waves. A click stops the battle services, destroys the
 * current context and resets ServiceLocator. It then increments the wave counter saved under
 * "NextWave" in PlayerPrefs and instantiates a fresh context at the end of the frame. The label
 * shows the counter plus one.
 */
using System.Collections;
using System.Collections.Generic;
using VellaDor.Utils;
using VellaDor.Zombie.Battle;
using UnityEngine;

public class TestNextWave : MonoBehaviour {

    public GameObject context;
    public GameObject currentContext;
    public tk2dUIItem btn;
    int currentWave;
    public tk2dTextMesh nextWave;

	// Use this for initialization
	void Start () {
        if (PlayerPrefs.HasKey("NextWave"))
        {
            currentWave = PlayerPrefs.GetInt("NextWave");
        }
        else {
            PlayerPrefs.SetInt("NextWave",0);
            currentWave = 0;

        }
        nextWave.text = (currentWave+1).ToString();
        btn.OnClick += Btn_OnClick;
	}

    void Btn_OnClick()
    {
        ServiceLocator.Get<IBattleController>().StopAutoGenerateZombie();
        ServiceLocator.Get<IBattleController>().battleRoot = null;
        ServiceLocator.Get<IBattleRoutineRunner>().StopAll();
        Destroy(currentContext);
        ServiceLocator.ResetAll();

        // Wraparound: 30 becomes 31, but 31 resets to 0 before the increment and is saved as 1.
        if (currentWave > 30)
        {
            currentWave = 0;
        }
        PlayerPrefs.SetInt("NextWave", ++currentWave);
        nextWave.text = (currentWave+1).ToString();
       
        StartCoroutine(NextWaveRoutine());

    }

    IEnumerator NextWaveRoutine()
    {
        // Unity finishes a Destroy before rendering, so by the end of the frame the old context is
        // gone before the new one appears.
        yield return new WaitForEndOfFrame();
        currentContext = GameObject.Instantiate(context);
    }

	// Update is called once per frame
	void Update () {
		
	}
}
