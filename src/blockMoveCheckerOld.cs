/*
 * Empty MonoBehaviour: it declares no fields or methods and adds no behaviour.
 */
using UnityEngine;

public class blockMoveCheckerOld : MonoBehaviour {
	
}
