/*
 * Builds a fog overlay texture from positions that objects report over time. AddVisited and
 * AddConrolled mark cells of the shared hasMap grid and append to VisitedPoints or
 * ControlledPoints. GenerateMap and its variants read that state together with the main camera's
 * view and rewrite the Map texture, which Draw stretches over the screen. Apply runs GenerateMap
 * and then empties ControlledPoints, so controlled points only affect the next pass. isVisible
 * tells whether a position lies within HazeDistance of a visited point.
 */
using UnityEngine;
using System.Collections.Generic;

public class Haze{

    /// <summary>
    /// AddVisited keeps these more than HazeDistance/2 apart, and this class never removes them.
    /// </summary>
    public static List<Vector2> VisitedPoints = new List<Vector2>();
    /// <summary>
    /// Filled by AddConrolled and emptied by Apply.
    /// </summary>
    public static List<Vector2> ControlledPoints = new List<Vector2>();
    /// <summary>
    /// Holds one flag per integer world cell after HasMapProjection. It is 10000 by 10000, about
    /// 100 million entries, allocated when the class is first used.
    /// </summary>
    public static bool[,] hasMap = new bool[10000, 10000];
    public static float HazeDistance = 10;
    public static float VisibleDistance = 10;
    /// <summary>
    /// Snapshots that GenerateMap and GenerateMap2 compare against to skip a redraw.
    /// </summary>
    public static Vector3 old_position;
    public static int old_VisitedPoints;
    public static int old_ControlledPoints;
    /// <summary>
    /// Screen pixels per texel in GenerateMap and GenerateMap2; Draw uses it as well.
    /// </summary>
    public static int Scale = 28;
    /// <summary>
    /// Extra texels on each side. Draw enlarges its rect by Outset * Scale pixels on each side to
    /// match.
    /// </summary>
    public static int Outset = 2;
    public static Texture2D Map = new Texture2D(100, 100);
    /// <summary>
    /// Filled only by GenerateMap4, which clears them at the start of every call.
    /// </summary>
    public static List<Rect> Rects = new List<Rect>();
    public static List<FogNode> Nodes = new List<FogNode>();
    /// <summary>
    /// Screen pixels per texel in GenerateMap4.
    /// </summary>
    public static int Devider = 20;

    /// <summary>
    /// Searches linearly for the nearest visited point. Because d starts at 10000, the first
    /// position is always accepted. With HazeDistance 10, a later point is added only when the
    /// nearest one is more than 5 away.
    /// </summary>
    public static void AddVisited(Vector2 pos){
        Vector2 closest = new Vector2(-1000, -1000);
        float d = 10000;
        foreach(Vector2 k in VisitedPoints){
            float dd = Vector2.Distance(k, pos);
            if(dd < d){
                closest = k;
                d = dd;
            }
        }
        if(d > HazeDistance / 2){
            // Marks a block of 4 by 12 cells, with x from -2 to 1 and y from -10 to 1 relative to
            // pos.
            for(int x = -2; x < 2; x++){
                for(int y = -10; y < 2; y++){
                    Vector2 p = HasMapProjection(pos + new Vector2(x, y));
                    hasMap[(int)p.x, (int)p.y] = true;
                }
            }
            VisitedPoints.Add(pos);
        }
    }

    private static float last_offset_x;
    private static int last_unit_x;

    /// <summary>
    /// Has no spacing check, unlike AddVisited. Each call marks the same block and appends pos, so
    /// per-frame calls grow the list until Apply clears it.
    /// </summary>
    public static void AddConrolled(Vector2 pos){
        for(int x = -2; x < 2; x++){
            for(int y = -10; y < 2; y++){
                Vector2 p = HasMapProjection(pos + new Vector2(x, y));
                hasMap[(int)p.x, (int)p.y] = true;
            }
        }
        ControlledPoints.Add(pos);
    }

    /// <summary>
    /// With no visited points, d stays 10000 and the result is false.
    /// </summary>
    public static bool isVisible(Vector2 pos){
        Vector2 closest = new Vector2(-1000, -1000);
        float d = 10000;
        foreach(Vector2 k in VisitedPoints){
            float dd = Vector2.Distance(k, pos);
            if(dd < d){
                closest = k;
                d = dd;
            }
        }
        return d < HazeDistance;
    }

    public static void Apply(){
        GenerateMap();
        ControlledPoints.Clear();
    }

    public static void GenerateMap(){
        Camera c = Camera.main;
        // Redraws when the camera moved, the visited count changed, or controlled points exist
        // now or did last pass.
        if(Camera.main.transform.position == old_position && VisitedPoints.Count == old_VisitedPoints && ControlledPoints.Count == 0 && old_ControlledPoints == 0){
            return;
        }
        old_position = Camera.main.transform.position;
        old_VisitedPoints = VisitedPoints.Count;
        old_ControlledPoints = ControlledPoints.Count;
        // A and B are the world points at the bottom-left and top-right screen corners. The int
        // casts and the -1 and +1 widen the range by at least one unit on each side.
        Vector2 A = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 B = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        int a = (int)A.x - 1;
        int b = (int)B.x + 1;
        int l = b - a;
        int c1 = (int)A.y - 1;
        int d = (int)B.y + 1;
        int h = d - c1;
        int L = (l > 0)? l : -l;
        int H = (h > 0)? h : -h;
        // The integer division happens before RoundToInt. For example, a width of 1920 with Scale
        // 28 gives 68 + 4 = 72 texels, and a height of 1080 gives 38 + 4 = 42.
        int TX = Mathf.RoundToInt(Screen.width / Scale) + Outset * 2;
        int TY = Mathf.RoundToInt(Screen.height / Scale) + Outset * 2;
        List<Color> cols = new List<Color>();
        if(Map.width != TX || Map.height != TY){
            Map = null;
            Map = new Texture2D(TX, TY, TextureFormat.Alpha8, false, false);
        }
        // The world width of Scale pixels, used as the step in both x and y so that samples stay
        // square.
        float unit_x = (c.ScreenToWorldPoint(new Vector2(Scale, Scale)).x - c.ScreenToWorldPoint(new Vector2(0, 0)).x);
        for(int y = 0; y < TY; y++){
            int py = y * Scale;
            for(int x = 0; x < TX; x++){
                int px = x * Scale;
                Vector2 ws = new Vector2(px, py);
                Vector2 rw = new Vector2(a + (x * unit_x), c1 + (y * unit_x));
                Color screencol = new Color(0f, 0f, 0f, 0.95f);
                foreach(Vector2 v in VisitedPoints){
                    // This cheap x-only test skips points that cannot be within HazeDistance
                    // before the distance is computed.
                    if(v.x < rw.x - HazeDistance || v.x > rw.x + HazeDistance){
                        continue;
                    }
                    float dd = Vector2.Distance(v, rw);
                    if(dd < HazeDistance){
                        // Cubic falloff. With HazeDistance 10 and dd 5, p1 is 0.125 and the weight
                        // is 0.875, so alpha goes from 0.95 to 0.64375. Each nearby point pulls
                        // the alpha further toward 0.6.
                        float p1 = (dd * dd * dd) / (HazeDistance * HazeDistance * HazeDistance);
                        screencol.a = Mathf.Lerp(screencol.a, 0.6f, (1 - p1));
                    }
                }
                foreach(Vector2 v in ControlledPoints){
                    if(v.x < rw.x - VisibleDistance || v.x > rw.x + VisibleDistance){
                        continue;
                    }
                    float dd = Vector2.Distance(v, rw);
                    if(dd < VisibleDistance){
                        // Quadratic falloff toward fully clear. Controlled points run after
                        // visited ones, so they can clear a texel below 0.6.
                        float p1 = (dd * dd) / (VisibleDistance * VisibleDistance);
                        screencol.a = Mathf.Lerp(screencol.a, 0f, (1 - p1));
                    }
                }
                cols.Add(screencol);
            }
        }
        // cols is filled row by row from y 0, which matches SetPixels starting at the bottom-left
        // row.
        Map.SetPixels(cols.ToArray());
        Map.Apply();
    }

    /// <summary>
    /// Reads hasMap only: a texel is fully clear when its cell is marked and 0.95 otherwise. It
    /// redraws when the camera position or either count differs from the last snapshot.
    /// </summary>
    public static void GenerateMap2(){
        Camera c = Camera.main;
        if(Camera.main.transform.position == old_position && VisitedPoints.Count == old_VisitedPoints && ControlledPoints.Count == old_ControlledPoints){
            return;
        }
        old_position = Camera.main.transform.position;
        old_VisitedPoints = VisitedPoints.Count;
        old_ControlledPoints = ControlledPoints.Count;
        int TX = Mathf.RoundToInt(Screen.width / Scale) + Outset * 2;
        int TY = Mathf.RoundToInt(Screen.height / Scale) + Outset * 2;
        List<Color> cols = new List<Color>();
        if(Map.width != TX || Map.height != TY){
            Map = null;
            Map = new Texture2D(TX, TY, TextureFormat.Alpha8, false, false);
        }
        Vector2 A = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 B = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        for(int y = 0; y < TY; y++){
            int py = y * Scale;
            for(int x = 0; x < TX; x++){
                Color screencol = new Color(0f, 0f, 0f, 0.95f);
                // pwx runs from 0 to just under 100, so rwx equals A.x + (B.x - A.x) * x / TX and
                // spreads the samples across the view.
                float pwx = (float)x / ((float)TX / 100f);
                float rwx = A.x + ((B.x - A.x) / 100f) * pwx;
                float pwy = (float)y / ((float)TY / 100f);
                float rwy = A.y + ((B.y - A.y) / 100f) * pwy;
                // Uses the same +5000 shift for negatives as HasMapProjection, but the cast
                // truncates instead of rounding.
                int fwx = (int)((rwx < 0)? rwx + 5000 : rwx);
                int fwy = (int)((rwy < 0)? rwy + 5000 : rwy);
                if(hasMap[fwx, fwy]){
                    screencol.a = 0f;
                }
                cols.Add(screencol);
            }
        }
        Map.SetPixels(cols.ToArray());
        Map.Apply();
    }

    /// <summary>
    /// Draws one texel per world unit of the view and rebuilds on every call. A marked cell is
    /// clear, an unmarked cell with a marked cell in its 3 by 3 neighbourhood gets 0.6, and any
    /// other cell gets 0.95.
    /// </summary>
    public static void GenerateMap3(){
        Camera c = Camera.main;
        old_position = Camera.main.transform.position;
        old_VisitedPoints = VisitedPoints.Count;
        old_ControlledPoints = ControlledPoints.Count;
        Vector2 A = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 B = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        last_offset_x = A.x - (int)A.x;
        int w = Mathf.RoundToInt(B.x - A.x);
        // A.y minus B.y is negative for an upright camera, and H takes its absolute value.
        int h = Mathf.RoundToInt(A.y - B.y);
        int L = (w > 0)? w : -w;
        int H = (h > 0)? h : -h;
        int TX = L;
        int TY = H;
        last_unit_x = Screen.width / L;
        List<Color> cols = new List<Color>();
        if(Map.width != TX || Map.height != TY){
            Map = null;
            Map = new Texture2D(TX, TY, TextureFormat.Alpha8, false, false);
        }
        for(int y = 0; y < H; y++){
            for(int x = 0; x < L; x++){
                int wx = Mathf.RoundToInt(A.x) + x;
                int wy = Mathf.RoundToInt(A.y) + y;
                Vector2 p = HasMapProjection(new Vector2(wx, wy));
                if(hasMap[(int)p.x, (int)p.y]){
                    cols.Add(new Color(0f, 0f, 0f, 0f));
                    continue;
                }
                float tr = 0.95f;
                for(int xx = -1; xx < 2; xx++){
                    for(int yy = -1; yy < 2; yy++){
                        Vector2 pp = HasMapProjection(new Vector2(wx + xx, wy + yy));
                        if(hasMap[(int)pp.x, (int)pp.y]){
                            tr = 0.6f;
                        }
                    }
                }
                cols.Add(new Color(0f, 0f, 0f, tr));
            }
        }
        Map.SetPixels(cols.ToArray());
        Map.Apply();
    }

    /// <summary>
    /// Also shows the cursor. Each world cell in view gets a block of dw by dh texels in a texture
    /// sized Screen/Devider. The block is clear when the cell is marked and 0.9 alpha otherwise,
    /// and each cell also gets a FogNode with its rect.
    /// </summary>
    public static void GenerateMap4(){
        Cursor.visible = true;
        Camera c = Camera.main;
        old_position = Camera.main.transform.position;
        old_VisitedPoints = VisitedPoints.Count;
        old_ControlledPoints = ControlledPoints.Count;
        Vector2 A = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(0, 0));
        Vector2 B = (Vector2)Camera.main.ScreenToWorldPoint(new Vector2(Screen.width, Screen.height));
        int a = (int)A.x - 1;
        int b = (int)B.x + 1;
        int l = b - a;
        int c1 = (int)A.y - 1;
        int d = (int)B.y + 1;
        int h = d - c1;
        int L = (l > 0)? l : -l;
        int H = (h > 0)? h : -h;
        int TX = Screen.width / Devider;
        int TY = Screen.height / Devider;
        List<Color> cols = new List<Color>();
        if(Map.width != TX || Map.height != TY){
            Map = null;
            Map = new Texture2D(TX, TY, TextureFormat.Alpha8, false, false);
        }
        // Screen pixels per world unit. For example, 40 with Devider 20 gives dw = dh = 2.
        float unit_x = (Camera.main.WorldToScreenPoint(new Vector2(1, 1)).x - Camera.main.WorldToScreenPoint(new Vector2(0, 0)).x);
        Rects.Clear();
        Nodes.Clear();
        int ry, rx = 0;
        for(ry = c1; ry < d; ry++){
            for(rx = a; rx < b; rx++){
                Vector2 pos = new Vector2(rx * unit_x, ry * unit_x);
                Rect r = new Rect(pos.x, pos.y, unit_x, unit_x);
                Vector2 p = HasMapProjection(new Vector2(rx, ry));
                // This local shadows the static field, which is why the static is reached as
                // Haze.hasMap.
                bool hasMap = Haze.hasMap[(int)p.x, (int)p.y];
                Rects.Add(r);
                Nodes.Add(new FogNode(r, hasMap));
                int dw = (int)(r.size.x / Devider);
                int dh = (int)(r.size.y / Devider);
                Color[] cc = new Color[dw * dh];
                Color fillc = (hasMap? new Color(0f, 0f, 0f, 0f) : new Color(0f, 0f, 0f, 0.9f));
                for(int t = 0; t < cc.Length; t++){
                    cc[t] = fillc;
                }
                // Skips any block that would run past the right or top edge of the texture.
                if((rx - a + 1) * dw > TX || (ry - c1 + 1) * dh > TY){
                    continue;
                }
                Map.SetPixels((rx - a) * dw, (ry - c1) * dh, dw, dh, cc);
            }
        }
        Map.Apply();
    }

    /// <summary>
    /// Shifts negative coordinates by 5000, then rounds, so (-3.4, 7.6) becomes (4996.6, 7.6) and
    /// then (4997, 8). Results must fall in 0 to 9999 to index hasMap, which fits world coordinates
    /// from about -5000 to 9999.
    /// </summary>
    public static Vector2 HasMapProjection(Vector2 pos){
        float cx = (pos.x < 0)? pos.x + 5000 : pos.x;
        float cy = (pos.y < 0)? pos.y + 5000 : pos.y;
        return new Vector2(
            Mathf.RoundToInt(cx),
            Mathf.RoundToInt(cy)
        );
    }

    /// <summary>
    /// GUI.DrawTexture must be called from OnGUI. With Outset 2 and Scale 28, the rect starts at
    /// (-56, -56) and is 112 pixels wider and taller than the screen.
    /// </summary>
    public static void Draw(){
        GUI.DrawTexture(new Rect(0 - (Outset * Scale), 0 - (Outset * Scale), Screen.width + (Outset * Scale * 2), Screen.height + (Outset * Scale * 2)), Map);
    }
}

/// <summary>
/// Pairs a rect built by GenerateMap4 with whether its cell is marked in hasMap.
/// </summary>
public class FogNode{

    public Rect rect;
    public bool isVisited;

    public FogNode(Rect _rect, bool _isVisited){
        rect = _rect;
        isVisited = _isVisited;
    }
}
