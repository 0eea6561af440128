/*
 * Declares an empty Unity component with no fields or methods.
 */
using UnityEngine;
using Prime31;

public class IOSInappManager : MonoBehaviour
{
}
