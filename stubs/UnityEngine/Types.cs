// Stand-in for Unity's value types, enums and attributes that the scripts use.
using System;

namespace UnityEngine
{
    public record struct Color(float r, float g, float b, float a = 1f);

    public record struct Vector2(float x, float y);

    public record struct Vector3(float x, float y, float z);

    public enum TextAnchor { UpperLeft, UpperCenter }

    public enum KeyCode { Return, Escape, UpArrow, DownArrow }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    /// <summary>
    /// Empty here, unlike Unity's AsyncOperation, which reports isDone and progress.
    /// </summary>
    public sealed class AsyncOperation
    {
    }
}
