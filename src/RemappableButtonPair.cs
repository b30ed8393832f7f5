/// <summary>
/// A serializable class with no fields, so it holds no data.
/// </summary>
[System.Serializable]
public class RemappableButtonPair
{
}
