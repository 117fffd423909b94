using UnityEngine;

/// <summary>
/// Keeps this object alive across scene loads; each load of a scene holding it adds another copy.
/// </summary>
public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(transform.gameObject);
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
