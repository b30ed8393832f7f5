/*
 * An empty MonoBehaviour type. BuffEffect.CheckTimer receives one as the character whose buff is
 * checked.
 */
using UnityEngine;

public class BaseMovementManager : MonoBehaviour
{
}
