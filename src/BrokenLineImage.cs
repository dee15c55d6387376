/*
 * Draws a line chart as a UI Image by replacing the image mesh with one built from AllPoints, and
 * falls back to the normal image mesh when there are no points. Each point is scaled from chart
 * units (0..Width, 0..Height) into the rect so that chart (0,0) lands on the rect's bottom-left
 * corner. Extra vertices are then added on the X axis, and index pairs join all the vertices into
 * triangles.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Sprites;
using UnityEngine.UI;
[AddComponentMenu("UI/BrokenLineImage")]
public class BrokenLineImage:Image
{
    #region public

    /// <summary>
    /// Point x values are divided by this, so it must be non-zero for positions to stay finite.
    /// </summary>
    [SerializeField]
    [Tooltip("折线图X轴的最大值")]
    private float width;

    [SerializeField]
    [Tooltip("折线图Y轴的最大值")]
    private float height;

    public float Width
    {
        set { width = value; }
        get { return width; }
    }

    public float Height
    {
        set { height = value; }
        get { return height; }
    }

    #endregion

    #region private

    /// <summary>
    /// 折线图所有的数据点
    /// </summary>
    [SerializeField]
    [Tooltip("折线图所有的数据点")]
    private List<Vector2> allPoints = new List<Vector2>();

    /// <summary>
    /// Returns the live list, not a copy; editing it, Width or Height does not by itself mark the
    /// mesh for rebuild.
    /// </summary>
    public List<Vector2> AllPoints
    {
        get { return allPoints; }
    }
    #endregion
    /// <summary>
    /// 覆盖图形的绘制
    /// </summary>
    /// <param name="vh"></param>
    protected override void OnPopulateMesh(VertexHelper vh)
    {
        if (AllPoints.Count == 0)
        {
            base.OnPopulateMesh(vh);
            return;
        }
        vh.Clear();

        float allwidth = rectTransform.rect.width;
        float allheight = rectTransform.rect.height;
        // Once halfsize is subtracted below, this makes chart (0,0) land on the rect's bottom-left
        // corner for any pivot; a pivot of (0.5,0.5) gives a zero offset.
        Vector2 offset = new Vector2(allwidth * (0.5f - rectTransform.pivot.x), allheight * (0.5f - rectTransform.pivot.y));

        // With no sprite, scaleX and scaleY become 0, so every uv0 comes out as (-0.5,-0.5).
        Vector4 uv = overrideSprite != null ? DataUtility.GetOuterUV(overrideSprite) : Vector4.zero;
        Vector2 center = new Vector2(uv.x + uv.z, uv.y + uv.w) * 0.5f - Vector2.one * 0.5f;

        float scaleX = (uv.z - uv.x) / allwidth;
        float scaleY = (uv.w - uv.y) / allheight;
        Vector2 halfsize = rectTransform.rect.size/2;

        var vertexCount = AllPoints.Count;
        
        for (int i = 0; i < vertexCount; i++)
        {
            Vector2 point = new Vector2(AllPoints[i].x * allwidth / Width, AllPoints[i].y * allheight / Height);
            UIVertex uiVertex = new UIVertex()
            {
                color = this.color,
                position = point - halfsize + offset,
                uv0 = new Vector2(point.x * scaleX, point.y * scaleY) + center,
            };
            vh.AddVert(uiVertex);
        }

        //因为折线图背面朝向屏幕,假设先前定义的点按逆时针排列Y轴的负半轴上，需要倒序3角形插值
        for (int i = AllPoints.Count - 3; i > 1; i--)
        {
            vertexCount++;
            // Adds one axis vertex (y = 0) for each point index from Count-3 down to 2; fewer than
            // 5 points add none.
            Vector2 axisPoint = Vector2.right * AllPoints[i].x * allwidth / Width;
            UIVertex uiVertex = new UIVertex()
            {
                color = this.color,
                position = axisPoint - halfsize + offset,
                uv0 = new Vector2(axisPoint.x * scaleX, axisPoint.y * scaleY) + center,
            };
            vh.AddVert(uiVertex);
        }

        // Six points give 8 vertices, perimeterCount 6 and three passes, and the last pass closes
        // on vertex 0. Fewer than 4 points produce no triangles.
        var perimeterCount = vertexCount - 2;
  
        for (int i = 0, j = perimeterCount / 2 + 1; i < perimeterCount / 2; i++, j--)
        {
            // For six points the passes give (4,5,6),(4,6,3), then (3,6,7),(3,7,2), then the else
            // branch gives (2,7,0),(2,0,1).
            if (j + i * 2 + 2 <= vertexCount - 1)
            {
                vh.AddTriangle(j, j + i * 2 + 1, j + i * 2 + 2);
                vh.AddTriangle(j, j + i * 2 + 2, j - 1);
            }
            else
            {
                vh.AddTriangle(j, j + i * 2 + 1, 0);
                vh.AddTriangle(j, 0, j - 1);
            }
        }
    }
}
