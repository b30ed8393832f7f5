/*
 * Picks an edge sprite at random from a weighted list, giving each entry a chance proportional to
 * its weight.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class WaterEdgeRandomizer {
  public Sprite edgeSprite;
  public int randomnessWeight;

  public static Sprite GetRandomSprite(List<WaterEdgeRandomizer> givenList) {
    int totalWeight = 0;
    foreach(WaterEdgeRandomizer item in givenList) {
      totalWeight += item.randomnessWeight;
    }
    // The roll runs from 1 to the total weight inclusive, so with weights 2 and 3 a roll of 3
    // passes 2 and lands on the second entry.
    int roll = Random.Range(1, totalWeight + 1);
    int weightCalculation = 0;
    for (int i = 0; i < givenList.Count; i++) {
      weightCalculation += givenList[i].randomnessWeight;
      if (roll <= weightCalculation)
        return givenList[i].edgeSprite;
    }
    return givenList[0].edgeSprite;
  }
}
