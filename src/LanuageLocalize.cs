/*
 * An empty MonoBehaviour type that adds no fields or behaviour.
 */
using UnityEngine;

public class LanuageLocalize : MonoBehaviour
{
}
