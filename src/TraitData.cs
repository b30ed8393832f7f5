/*
 * A ScriptableObject asset type that declares no fields of its own.
 */
using UnityEngine;

public class TraitData : ScriptableObject
{
}
