using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public struct Coord
{
    [System.Xml.Serialization.XmlAttribute("x")]
    public int x;
    [System.Xml.Serialization.XmlAttribute("y")]
    public int y;
    public override bool Equals(object obj)
    {
        if (obj is Coord)
        {
            Coord c = (Coord)obj;
            return (c.x == this.x) && (c.y == this.y);
        }
        return base.Equals(obj);
    }
    public override int GetHashCode()
    {
        return base.GetHashCode();
    }
    public override string ToString()
    {
        return string.Format("({0}: {1})", x, y);
    }


    public Coord(int newX, int newY)
    {
        x = newX;
        y = newY;
    }

    public Coord(float newX, float newY)
    {
        // Rounds to the nearest cell rather than truncating.
        x = (int)Mathf.Round(newX);
        y = (int)Mathf.Round(newY);
    }

    public float SqrDistance(Coord to)
    {
        int dX = x - to.x;
        int dY = y - to.y;
        return dX * dX + dY * dY;
    }

    public float Distance(Coord to)
    {
        return Mathf.Sqrt(SqrDistance(to));
    }

    public static bool operator ==(Coord c1, Coord c2)
    {
        return c1.Equals(c2);
    }
    public static bool operator !=(Coord c1, Coord c2)
    {
        return !c1.Equals(c2);
    }

    public static Coord operator +(Coord c1, Coord c2)
    {
        return new Coord(c1.x + c2.x, c1.y + c2.y);
    }
}

public class PackedArray
{
    //Represents segment of field in the game.
    private class Area
    {
        internal const int Size = 64;
        //Left bottom point of the segment.
        private Coord minCorner, maxCorner;
        //Use a percentage level [0,1].
        public float[,] visited = new float[Size + 1, Size + 1];

        public Area(Coord coord)
        {
            this.minCorner = coord;
            //Store control points on the top.
            maxCorner = coord + new Coord(Size, Size);
        }

        //Check, if the point inside the segment.
        public bool Contains(Coord coord)
        {
            return coord.x >= minCorner.x && coord.y >= minCorner.y && coord.x < maxCorner.x &&
                   coord.y < maxCorner.y;
        }

        //Check, if the point inside the segment.
        public bool Contains(int x, int y)
        {
            return x >= minCorner.x && y >= minCorner.y && x < maxCorner.x &&
                   y < maxCorner.y;
        }

        //Returns point value.
        public float GetValue(int x, int y)
        {
            return visited[x - minCorner.x, y - minCorner.y];
        }

        //Sets point value.
        public void SetValue(int x, int y, float value)
        {
            visited[x - minCorner.x, y - minCorner.y] = value;
        }

        //Calculate new point value, if it's too bright.
        public void AddValue(int x, int y, float value)
        {
            // Keeps the brighter value, so overlapping lights never add up and negative values
            // never darken a cell.
            visited[x - minCorner.x, y - minCorner.y] = Math.Max(visited[x - minCorner.x, y - minCorner.y], value);
        }
    }

    //Store segments in dictionary.
    private Dictionary<Coord, Area> areas = new Dictionary<Coord, Area>();
    //Caching last segment
    private Area cachedArea = null;

    public float this[int x, int y]
    {
        get { return this.GetValue(x, y); }
        set { SetValue(x, y, value); }
    }

    //Create interpolated value for point [x;y], where scale determines new point inside.
    public float GetInterpolated(int x, int y, Vector2 scale)
    {
        float[] corners = GetQuadValues(x, y);
        return GetInterpolated(corners[0], corners[1], corners[2], corners[3], scale.x, scale.y);
    }

    //Create interpolated value for point, where s determines new point across a line (bl, br) and (tl, tr).
    private float GetInterpolated(float bl, float br, float tl, float tr, float sx, float sy)
    {
        // Bilinear blend, e.g. sx 0.5 and sy 0 give the average of bl and br.
        return (bl * (1 - sx) + br * (sx)) * (1 - sy) + (tl * (1 - sx) + tr * (sx)) * sy;
    }

    //Clear all visited and control hiders points.
    public void Clear()
    {
        // The cache must be dropped too, or later calls would keep writing into a discarded area.
        areas.Clear();
        cachedArea = null;
    }

    //Add new value to segment.
	public void AddValue(Coord coord, float value)
	{
        // Consecutive cells usually fall in the same area, so the last area is tried before the
        // dictionary.
        if (cachedArea != null && cachedArea.Contains(coord.x, coord.y))
        {
            cachedArea.AddValue(coord.x, coord.y, value);
            return;
        }
        
        cachedArea = GetArea(GetAreaCoord(coord));
        cachedArea.AddValue(coord.x, coord.y, value);
    }

    //Get all corners for interpolation.
    private float[] GetQuadValues(int x, int y)
    {
        // The fast path needs all four corners in one area; otherwise the per-cell lookups below
        // can cross area borders.
        if (cachedArea != null && cachedArea.Contains(x, y) && cachedArea.Contains(x + 1, y + 1))
        {
            return new float[] { cachedArea.GetValue(x, y), cachedArea.GetValue(x + 1, y),
                cachedArea.GetValue(x, y + 1), cachedArea.GetValue(x + 1, y + 1) };
        }

        Coord coord = GetAreaCoord(new Coord(x, y));
        if (areas.ContainsKey(coord))
        {
            cachedArea = areas[coord];
            if (cachedArea.Contains(x + 1, y + 1))
            {
                return new float[] { cachedArea.GetValue(x, y), cachedArea.GetValue(x + 1, y),
                    cachedArea.GetValue(x, y + 1), cachedArea.GetValue(x + 1, y + 1) };
            }
        }

        // Corners in areas that were never written read as 0 and are not created.
        return new float[] { this[x, y], this[x + 1, y], this[x, y + 1], this[x + 1, y + 1] };
    }

    //Returns value by indecies.
    private float GetValue(int x, int y)
    {
        if (cachedArea != null && cachedArea.Contains(x, y))
        {
            return cachedArea.GetValue(x, y);
        }

        Coord c = GetAreaCoord(new Coord(x, y));
        if (areas.ContainsKey(c))
        {
            cachedArea = areas[c];
            return cachedArea.GetValue(x, y);
        }
        // A missing area reads as unlit without being allocated, so reading never grows the
        // dictionary.
        return 0;
    }

    //Set new value by indecies.
    private void SetValue(int x, int y, float value)
    {
        if (cachedArea != null && cachedArea.Contains(x, y))
        {
            cachedArea.SetValue(x, y, value);
            return;
        }

        // Writing, unlike reading, creates the area on demand.
        cachedArea = GetArea(GetAreaCoord(new Coord(x, y)));
        cachedArea.SetValue(x, y, value);
    }

    //Return the left bottom point of segment.
	private Coord GetAreaCoord(Coord point)
	{
        // Floors to a multiple of Area.Size, e.g. 130 gives 128 and -10 gives -64.
        int x;
        if (point.x < 0)
        {
            x = ((point.x + 1) / Area.Size) - 1;
        }
        else
        {
            x = (point.x / Area.Size);
        }
        x *= Area.Size;

        int y;
        if (point.y < 0)
        {
            y = ((point.y + 1) / Area.Size) - 1;
        }
        else
        {
            y = (point.y / Area.Size);
        }
        y *= Area.Size;

        return new Coord(x, y);
	}
    
    //Retrieve requested segment and create if segment does not exist.
    private Area GetArea(Coord coord)
    {
        if (areas.ContainsKey(coord))
        {
            return areas[coord];
        }

        Area area = new Area(coord);
        areas.Add(coord, area);
        return area;
    }
}
