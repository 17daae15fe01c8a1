using UnityEngine;

/// <summary>
/// Draws the dotted line between two points, trimmed at both ends as SetDot does, and places the
/// dot at the line's end.
/// </summary>
public class LineDraw : MonoBehaviour
{
    [SerializeField]
    LineRenderer line;

    public void DrawLine(Transform from, Transform to, int level, GameObject dot)
    {
        Vector3 direction = (to.position - from.position).normalized;
        // Larger points (checkpoints) get a longer trim so the line stops at their edge.
        Vector3 startLinePos = from.position + (from.localScale.x > 1 ? 0.8f : 0.5f) * direction;
        Vector3 endLinePos = to.position - (to.localScale.x > 1 ? 0.8f : 0.5f) * direction;
        line.SetPosition(0, new Vector3(startLinePos.x, startLinePos.y, -1));
        line.SetPosition(1, new Vector3(endLinePos.x, endLinePos.y, -1));
        dot.transform.position = endLinePos;
    }
}
