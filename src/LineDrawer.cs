/*
 * Draws a thick polyline with immediate-mode GL after the camera renders. AddLine supplies the
 * points, SetTouch supplies an optional live end point, and Reset clears them. OnPostRender
 * expands each segment into a grid of slightly offset copies to give the line width.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineDrawer : MonoBehaviour
{
    // le script qui trace un trait à partir du script permettant des entrer multitouch
    public Color lineColor;

    [Range(1, 10)]
    public int scale;

    List<Vector3> myLines;
    
    /// <summary>
    /// Built in Awake from inline shader source that uses alpha blending and no depth test, so the
    /// lines draw over everything.
    /// </summary>
    Material mat;

    Vector3 followMyTouch;

    // Use this for initialization
    void Start()
    {
        myLines = new List<Vector3>();
    }

    void Awake()
    {
        mat = new Material("Shader \"Lines/Colored Blended\" {" +
            "SubShader { Pass { " +
            "    Blend SrcAlpha OneMinusSrcAlpha " +
            "    ZWrite Off Cull Off Fog { Mode Off } " +
            "    ZTest Always " +
            "    BindChannels {" +
            "     Bind \"vertex\", vertex Bind \"color\", color }" +
            "} } }");
    }
    // Update is called once per frame
    void Update()
    {
    }

    public void Reset()
    {
        if (myLines != null)
        {
            myLines.Clear();
        }
    }

    public void AddLine(Vector3 line)
    {
        // From the third point on, the previous point is added again first: adding p0, p1, p2
        // gives p0, p1, p1, p2.
        if (myLines.Count>1)
        {
            myLines.Add(myLines[myLines.Count-1]);
        }
        myLines.Add(line);
    }

    public void SetTouch(Vector3 pos)
    {
        followMyTouch = pos;
    }

    public List<Vector3> SortedLinesWithScale()
    {
        List<Vector3> array = new List<Vector3>();

        // Walks every consecutive pair, so p0, p1, p1, p2 produces p0–p1, a zero-length p1–p1 and
        // p1–p2.
        for (int i = 0; i + 1 < myLines.Count; i++)
        {
            // Each segment is emitted (2·scale+1)² times, shifted in steps of 0.001 in ortho
            // units. Scale 2 gives 25 copies spread over ±0.002.
            for (int x = -scale; x <= scale; x++)
            {
                for (int y = -scale; y <= scale; y++)
                {
                    array.Add(new Vector3(myLines[i].x + 0.001f * x, myLines[i].y + 0.001f * y, 0));
                    array.Add(new Vector3(myLines[i + 1].x + 0.001f * x, myLines[i + 1].y + 0.001f * y, 0));
                }
            }
        }

        // A zero vector means no touch is being followed. Otherwise a segment from the last point
        // to the touch position is added.
        if (followMyTouch != Vector3.zero)
        {
            for (int x = -scale; x <= scale; x++)
            {
                for (int y = -scale; y <= scale; y++)
                {
                    // This relies on OnPostRender returning on an empty list before calling here;
                    // with no points, lastIndex would be -1.
                    int lastIndex = myLines.Count - 1;
                    array.Add(new Vector3(myLines[lastIndex].x + 0.001f * x, myLines[lastIndex].y + 0.001f * y, 0));
                    array.Add(new Vector3(followMyTouch.x + 0.001f * x, followMyTouch.y + 0.001f * y, 0));
                }
            }
        }
        return array;
    }

    void OnPostRender()
    {
        if (!mat)
        {
            Debug.LogError("Please Assign a material on the inspector");
            return;
        }

        if (myLines.Count==0)
        {
            return;
        }

        GL.PushMatrix();
        mat.SetPass(0);
        // LoadOrtho maps 0..1 across the screen, so stored points are expected in that range, and
        // z is set to 0.
        GL.LoadOrtho();


        GL.Begin(GL.LINES);
        GL.Color(lineColor);

        List<Vector3> array = SortedLinesWithScale();
        foreach (Vector3 v in array)
        {
            GL.Vertex(v);
        }
        GL.End();
        GL.PopMatrix();
    }

}
