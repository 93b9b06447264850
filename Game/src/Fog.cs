/*
 * Keeps a fog-of-war overlay over the camera view, built from two sparse PackedArray grids with
 * cells of cellSize world units. Callers stamp light each frame through the static VisitPoint,
 * which raises both grids with a radial falloff. visitedArray is never cleared and records
 * explored ground, while controlArray is wiped in LateUpdate so it holds only the current frame's
 * light. Update samples both grids into a small texture whose alpha darkens unlit areas, and OnGUI
 * stretches that texture across the screen.
 */
using System;
using UnityEngine;

public class Fog : MonoBehaviour
{
    [SerializeField] private Camera controlCamera;
    private Texture2D fogTexture;
    [SerializeField] private Color fogColor = Color.black;
    [SerializeField] private float controlAlpha = 0.3f;

    [SerializeField] private float cellSize = 0.1f;
    [SerializeField] private float lightBorderSize = 1;
    private const float VisibleLevel = 0.1f;
    [SerializeField] private int fogTextureSize = 64;

    //Storing visited points and hiders in packed arrays.
    private PackedArray visitedArray = new PackedArray();
    private PackedArray controlArray = new PackedArray();

    private static Fog instance = null;

    private void Awake()
    {
        // The static methods route through this field, so they work only after Awake has run and
        // act on the last Fog to wake.
        instance = this;
        fogTexture = new Texture2D(fogTextureSize, fogTextureSize, TextureFormat.RGBA32, false);

        if (controlCamera == null)
        {
            controlCamera = Camera.main;
        }
    }

    ///Fill the fog texture.
    private void Update()
    {
        GenerateTexture();
    }

    //Release all fogHiders that were hided.
    private void LateUpdate()
    {
        controlArray.Clear();
    }

    private void OnGUI()
    {
        GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fogTexture);
    }

    //Check, if the position is visible.
    public static bool IsVisible(Vector2 position)
    {
        return instance.IsPointVisible(position);
    }
    //Add new fogDiscoverer
    public static void VisitPoint(Vector2 position, float lightDistance = 3)
    {
        instance.Visit(position, lightDistance);
    }

    private void Visit(Vector2 position, float lightDistance = 3)
    {
        Coord point = GetPointCoord(position);
        DrawVisibleArea(point, position, lightDistance);
    }

    private bool IsPointVisible(Vector2 position)
    {
        Coord point = GetPointCoord(position);
        // Only the current frame's light counts here; explored but unlit cells read as not
        // visible.
        return controlArray[point.x, point.y] > VisibleLevel;
    }

    private void DrawVisibleArea(Coord point, Vector2 areaCenter, float distance = 2)
    {
        // Center and radius are turned into cell units; for example, radius 3 with cellSize 0.1
        // gives 30 cells, and the loop below spans a square of 30 cells either side of point.
        Vector2 visitedAreaCenter = areaCenter * (1f / cellSize);
        float visitedAreaDistance = distance * (1f / cellSize);
        int intVisitedAreaDistance = (int)Mathf.Ceil(visitedAreaDistance);

        Coord min = point + new Coord(-intVisitedAreaDistance, -intVisitedAreaDistance);
        Coord max = point + new Coord(intVisitedAreaDistance, intVisitedAreaDistance);

        for (int i = min.x; i <= max.x; i++)
        {
            for (int j = min.y; j <= max.y; j++)
            {
                Coord current = new Coord(i, j);
                Vector2 currentPosVector = new Vector2(current.x + 0.5f, current.y + 0.5f);
                //x = 1 - d/R*(R*1/ls)
                float pixelValue = (1f - Vector2.Distance(visitedAreaCenter, currentPosVector) 
                    / visitedAreaDistance) * ((visitedAreaDistance * cellSize) / lightBorderSize); 

                // The value simplifies to (distance minus world distance from center) /
                // lightBorderSize. With distance 3 and border 1, it is 3 at the center, 1 at 2
                // units, 0 at 3 units and negative beyond. AddValue keeps the maximum, so the
                // square's corners and weaker overlapping lights never lower a cell.
                visitedArray.AddValue(current, pixelValue);
                controlArray.AddValue(current, pixelValue);
            }
        }
    }

    private Coord GetPointCoord(Vector2 position)
    {
        Vector2 fogSpacePos = WorldToFogSpace(position);
        // Casting truncates toward zero, so negatives step down one to reach the floor: -2.3
        // becomes -3.
        int x = fogSpacePos.x >= 0 ? (int)fogSpacePos.x : (int)fogSpacePos.x - 1;
        int y = fogSpacePos.y >= 0 ? (int)fogSpacePos.y : (int)fogSpacePos.y - 1;

        Coord point = new Coord(x, y);

        return point;
    }

    private Vector2 WorldToFogSpace(Vector2 position)
    {
        return position * (1 / cellSize);
    }

    private Vector2 FogToWorldSpace(Vector2 position)
    {
        return position * cellSize;
    }
    //Fill the fogTexture.
    private void GenerateTexture()
    {
        //Get view sizes.
        Vector2 minPos = controlCamera.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 maxPos = controlCamera.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));

        //Divide camera view to cells.
        Vector2 diff = Vector2.zero;
        int fogTextureWidth = fogTexture.width;
        int fogTextureHeight = fogTexture.height;

        Vector2 sizeOfTextureCell = new Vector2(1f / fogTextureWidth, 1f / fogTextureHeight);
        // Both corners shift by the same offset, the gap between minPos and its nearest multiple
        // of one texture cell, so the sampled view keeps its size.
        diff.x = minPos.x - Mathf.Round(minPos.x / sizeOfTextureCell.x) * sizeOfTextureCell.x;
        diff.y = minPos.y - Mathf.Round(minPos.y / sizeOfTextureCell.y) * sizeOfTextureCell.y;
        minPos += diff;
        maxPos += diff;
        Vector2 dimensions = maxPos - minPos;

        //Fill each pixel of fogTexture.
        Color32[] fogColors = new Color32[fogTextureWidth * fogTextureHeight];

        for (int i = 0; i < fogTextureWidth; i++)
        {
            for (int j = 0; j < fogTextureHeight; j++)
            {
                //Convert pixel space to world space.
                Vector2 uv = new Vector2((float)i / fogTexture.width,
                                   (float)j / fogTexture.height);
                Vector2 worldPos = minPos + Vector2.Scale(dimensions, uv);

                // Pixel i, j samples the view at i/width across and j/height up, stored row by row
                // from the bottom as SetPixels32 expects; only alpha varies.
                fogColors[i + j * fogTextureWidth] = new Color32(0, 0, 0, GetColor(worldPos));
            }
        }
        //Writing all pixels.
        fogTexture.SetPixels32(fogColors);
        //Apply textures, which is used to fill the fog.
        fogTexture.Apply();
    }
    //Takes color from PackedArray.
    private byte GetColor(Vector2 worldPosition)
    {
        //Convert world space to packedArray space.
        Vector2 fogSpacePos = WorldToFogSpace(worldPosition);
        int x = fogSpacePos.x >= 0 ? (int)fogSpacePos.x : (int)fogSpacePos.x - 1;
        int y = fogSpacePos.y >= 0 ? (int)fogSpacePos.y : (int)fogSpacePos.y - 1;

        // x and y are the floored cell and scale is the fractional part, which GetInterpolated
        // uses to blend the four cells from (x, y) to (x + 1, y + 1).
        Vector2 scale = new Vector2(fogSpacePos.x - x, fogSpacePos.y - y);

        Coord point = GetPointCoord(worldPosition);

        float greyLevel = Mathf.Min(1, controlArray.GetInterpolated(x, y, scale));
        if (greyLevel < 1)
        {
            // Explored ground is capped at 1 - controlAlpha, which is 0.7 by default, so it stays
            // dimmer than lit ground; the larger of the two levels wins.
            float visitedLevel = Mathf.Min(1, visitedArray.GetInterpolated(x, y, scale)) * (1 - controlAlpha);
            if (greyLevel < visitedLevel)
            {
                greyLevel = visitedLevel;
            }
        }

        // Full light gives alpha 0 and none gives 255; a fully explored unlit cell at level 0.7
        // gets (1 - 0.7) * 255, truncated to 76.
        byte colorAlpha = (byte)Mathf.Min(255, Mathf.Max(0, 1 - greyLevel) * 255);

        return colorAlpha;
    }

    //Represents segment of field in the game.
    private class Area
    {
        internal const int Size = 32;

        //Left bottom point of the segment.
        internal Coord position;
        //Use a percentage level [0,1].
        internal float[,] visited = new float[Size, Size];
        public Area(Coord areaPosition)
        {
            this.position = areaPosition;
        }

    }
}
