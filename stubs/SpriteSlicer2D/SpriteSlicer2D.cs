// Replacement for the Sprite Slicer 2D asset, written from its one caller (Enemy.Update): it cuts the
// object's PolygonCollider2D outline in two along a world-space segment.
using System.Collections.Generic;
using UnityEngine;

public static class SpriteSlicer2D
{
    // A segment that does not enter and leave the outline cuts nothing.
    public static void SliceSprite(Vector2 start, Vector2 end, GameObject sprite, bool destroySlicedObject, int maxCuts, ref List<SpriteSlicer2DSliceInfo> sliceInfos)
    {
        Vector3 origin = sprite.transform.position;
        Vector2[] outline = sprite.GetComponent<PolygonCollider2D>().points;
        Vector3 from = (Vector3)start - origin, along = (Vector3)end - start;
        List<(float t, int edge, Vector3 point)> crossings = new List<(float t, int edge, Vector3 point)>();
        for (int i = 0; i < outline.Length; i++)
        {
            Vector3 a = outline[i], side = (Vector3)outline[(i + 1) % outline.Length] - a;
            float cross = Cross(along, side);
            if (cross == 0)
            {
                continue;
            }
            float t = Cross(a - from, side) / cross, u = Cross(a - from, along) / cross;
            if (t >= 0 && t <= 1 && u >= 0 && u < 1)
            {
                crossings.Add((t, i, from + along * t));
            }
        }
        if (crossings.Count < 2)
        {
            return;
        }
        crossings.Sort((p, q) => p.t.CompareTo(q.t));
        var enter = crossings[0];
        var exit = crossings[1];
        SpriteSlicer2DSliceInfo info = new SpriteSlicer2DSliceInfo { SlicedObject = sprite, SliceEnterWorldPosition = origin + enter.point, SliceExitWorldPosition = origin + exit.point };
        info.ChildObjects.Add(Piece(sprite, Side(outline, enter.point, enter.edge, exit.edge, exit.point)));
        info.ChildObjects.Add(Piece(sprite, Side(outline, exit.point, exit.edge, enter.edge, enter.point)));
        sliceInfos.Add(info);
        if (destroySlicedObject)
        {
            Object.Destroy(sprite);
        }
    }
    static float Cross(Vector3 a, Vector3 b)
    {
        return a.x * b.y - a.y * b.x;
    }
    // The outline from one crossing to the other: the first point, the corners after edge "from" up to edge "to", the last point.
    static Vector2[] Side(Vector2[] outline, Vector2 first, int from, int to, Vector2 last)
    {
        List<Vector2> side = new List<Vector2> { first };
        for (int i = from; i != to; i = (i + 1) % outline.Length)
        {
            side.Add(outline[(i + 1) % outline.Length]);
        }
        side.Add(last);
        return side.ToArray();
    }
    static GameObject Piece(GameObject sprite, Vector2[] outline)
    {
        GameObject piece = new GameObject(sprite.name);
        piece.transform.position = sprite.transform.position;
        piece.AddComponent<SpriteRenderer>();
        piece.AddComponent<Rigidbody2D>();
        piece.AddComponent<PolygonCollider2D>().points = outline;
        piece.AddComponent<SlicedSprite>();
        return piece;
    }
}

public class SlicedSprite : MonoBehaviour
{
}
