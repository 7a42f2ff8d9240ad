using UnityEngine;
using VellaDor.Zombie.Battle;

/// <summary>
/// Holds a WaveConfig that is set in the inspector.
/// </summary>
public class TestConfigReader : MonoBehaviour {
    public WaveConfig config;

	public void Read () {
	}

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}
}
