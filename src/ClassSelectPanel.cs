/*
 * A MonoBehaviour that declares no members or behaviour of its own.
 */
using UnityEngine;

public class ClassSelectPanel : MonoBehaviour
{
}
