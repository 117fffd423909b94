using UnityEngine;

/// <summary>
/// Holds per-cone settings: tray number, topping number, whether the cone can collide, and three
/// flavour slots.
/// </summary>
public class ConeCollideEnable : MonoBehaviour {
    public int ConeTrayNo, ToppingNo;
    public bool ConeCollisionEnable = true;
    public int[] ConeFlavours = new int[3];
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
