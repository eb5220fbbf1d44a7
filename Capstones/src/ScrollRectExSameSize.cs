using UnityEngine;

/// <summary>
/// A scroll view whose items all have the same size; scripts read its scroll directions through
/// Direction.
/// </summary>
public class ScrollRectExSameSize : MonoBehaviour
{
    public enum Direction
    {
        Horizontal,
        Vertical,
    }
}
