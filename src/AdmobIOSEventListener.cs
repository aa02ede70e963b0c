/*
 * An empty MonoBehaviour with no fields or callbacks, so attaching it adds no behavior.
 */
using UnityEngine;
using Prime31;


public class AdmobIOSEventListener : MonoBehaviour
{

}
