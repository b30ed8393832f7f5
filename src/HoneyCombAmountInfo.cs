/*
 * Stores five per-terrain counts, all zero by default, that Unity serializes for editing in the
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class HoneyCombAmountInfo {

  [SerializeField]
  public int numberOfDesert = 0;
  [SerializeField]
  public int numberOfForest = 0;
  [SerializeField]
  public int numberOfMountain = 0;
  [SerializeField]
  public int numberOfSwamp = 0;
  [SerializeField]
  public int numberOfSnow = 0;
}
