/*
 * Empty component that adds no behaviour to its game object.
 */
using UnityEngine;

public class AdBanner : MonoBehaviour {

}
