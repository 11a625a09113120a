/*
 * Empty marker component; Beacon finds its rings by searching its children for this type.
 */
using UnityEngine;

public class BeaconRing : MonoBehaviour {

}
