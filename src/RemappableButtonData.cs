/*
 * Keeps three lists of remappable button pairs, one each for PS4, Xbox and keyboard, as a Unity
 * asset object; every list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class RemappableButtonData : ScriptableObject {
    public List<RemappableButtonPair> ps4ButtonData = new List<RemappableButtonPair>();
    public List<RemappableButtonPair> xboxButtonData = new List<RemappableButtonPair>();
    public List<RemappableButtonPair> keyboardButtonData = new List<RemappableButtonPair>();
}
