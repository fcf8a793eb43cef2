/*
 * Splits a UITexture's image into a grid of x_num by y_num quads drawn as one combined mesh. The
 * material is built from the texture's shader and texture. CreateClip builds the pieces in
 * mMeshList. Start then moves each piece to a grid spot destine units apart, gives the piece
 * numbered cube black vertex colours, and recombines. Pieces are stored by column, at index x *
 * y_num + y, and Transpos relies on that order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RareWeaponSp : MonoBehaviour {

    public UITexture nTex;
    private MeshFilter _meshFilter;
    private MeshRenderer _renderer;
    private Material mMat;

    private int x_num = 4;
    private int y_num = 4;
    private float destine = 10;
    private int cube = 13;

    private List<CombineInstance> mMeshList = new List<CombineInstance>();

    void OnEnable()
    {
        StartCoroutine(TAe());
    }

    IEnumerator TAe()
    {
        while (true)
        {
            Debug.Log("....GI.");
            yield return 0;
        }
    }

    void Start()
    {
        CreateClip(x_num, y_num, nTex);

        int x = cube % x_num - 1;
        int y = y_num - cube / (1 + x_num) - 1;

        for (int i = 0; i < x_num; i++)
        {
            for (int j = 0; j < y_num; j++)
            {
                // Integer division sets the offset. With destine 10 and 4 columns, i from 0 to 3
                // gives x values -20, -10, 0 and 10.
                Vector3 pos = new Vector3(destine * (i - x_num / 2), destine * (j - y_num / 2), 0);
                bool isMask = false;
                // Pieces are numbered from 1, left to right, starting at the top row (j = y_num -
                // 1). With a 4x4 grid, i=0, j=3 is 1 and i=0, j=0 is 13, so cube 13 marks the
                // bottom-left piece.
                if ((i + 1 + (y_num - j -1) * x_num) == cube)
                {
                    isMask = true;
                }
                Transpos(i, j, pos, isMask);
            }
        }
        // Clears and recombines from the updated list so the new transforms and colours take
        // effect.
        _meshFilter.sharedMesh.Clear();
        _meshFilter.sharedMesh.CombineMeshes(mMeshList.ToArray(), true);
    }

    public void CreateClip(int maxX, int maxY, UITexture go)
    {
        _meshFilter = GetComponent<MeshFilter>();
        // Uses an existing MeshFilter, or adds one if there is none.
        _meshFilter = _meshFilter != null ? _meshFilter : gameObject.AddComponent<MeshFilter>();

        // getMesh must run before the renderer's material is set, because it is what creates mMat.
        CreateCombineMeshs(maxX, maxY, getMesh(go));
        _meshFilter.sharedMesh = new Mesh();
        _meshFilter.sharedMesh.CombineMeshes(mMeshList.ToArray(), true);

        _renderer = GetComponent<MeshRenderer>();
        _renderer = _renderer != null ? _renderer : gameObject.AddComponent<MeshRenderer>();

        _renderer.material = mMat;
    }

    public void Transpos(int x, int y, Vector3 pos,bool isGray = false)
    {
        // Matches the order of CreateCombineMeshs: the outer loop runs over x and the inner loop
        // over y.
        int id = x * y_num + y;
        CombineInstance c = mMeshList[id];

        // CombineInstance is a struct, so the edited copy is written back into the list at the
        // end.
        Matrix4x4 m = c.transform;
        m.SetTRS(pos, Quaternion.identity, Vector3.one);
        c.transform = m;

        // Gives all four vertices of this piece's own mesh opaque black vertex colours.
        if (isGray)
        {
            Color col = new Color(0f, 0f, 0f, 1f);
            Color[] colors = { col, col, col, col };
            c.mesh.colors = colors;
        }
        mMeshList[id] = c;
    }

    private void CreateCombineMeshs(float xSize, float ySize,Mesh me)
    {
       
        // Each piece is found by interpolating from vertex 0 toward vertex 1 for x and toward
        // vertex 2 for y, and the UVs the same way. With a texture 200 wide and xSize 4, piece i=1
        // spans x from -50 to 0 and u from 0.25 to 0.5.
        for (int i = 0; i < xSize; i++)
        {
            for (int j = 0; j < ySize; j++)
            {
                Mesh m = new Mesh();
                m.vertices = new Vector3[]
                        {
                            new Vector3(me.vertices[0].x + (-me.vertices[0].x + me.vertices[1].x)*i/xSize, me.vertices[0].y + (-me.vertices[0].y + me.vertices[2].y)*j/ySize, me.vertices[0].z),
                            new Vector3(me.vertices[0].x + (-me.vertices[0].x + me.vertices[1].x)*(i+1)/xSize, me.vertices[0].y + (-me.vertices[0].y + me.vertices[2].y)*j/ySize, me.vertices[1].z),
                            new Vector3(me.vertices[0].x + (-me.vertices[0].x + me.vertices[1].x)*i/xSize, me.vertices[0].y + (-me.vertices[0].y + me.vertices[2].y)*(j+1)/ySize, me.vertices[2].z),
                            new Vector3(me.vertices[0].x + (-me.vertices[0].x + me.vertices[1].x)*(i+1)/xSize, me.vertices[0].y + (-me.vertices[0].y + me.vertices[2].y)*(j+1)/ySize, me.vertices[3].z)
                        };
                // Vertices are bottom-left, bottom-right, top-left, top-right. Triangles 0-3-1 and
                // 0-2-3 cover the quad.
                m.triangles = new int[] { 0, 3, 1, 0, 2, 3 };
                m.normals = new Vector3[]
                  {
                      -Vector3.forward,-Vector3.forward,-Vector3.forward,-Vector3.forward
                  };
                m.uv = new Vector2[]
                        {
                           new Vector3(me.uv[0].x + (-me.uv[0].x + me.uv[1].x)*i/xSize, me.uv[0].y + (-me.uv[0].y + me.uv[2].y)*j/ySize,0),
                            new Vector3(me.uv[0].x + (-me.uv[0].x + me.uv[1].x)*(i+1)/xSize, me.uv[0].y + (-me.uv[0].y + me.uv[2].y)*j/ySize,0),
                            new Vector3(me.uv[0].x + (-me.uv[0].x + me.uv[1].x)*i/xSize, me.uv[0].y + (-me.uv[0].y + me.uv[2].y)*(j+1)/ySize,0),
                            new Vector3(me.uv[0].x + (-me.uv[0].x + me.uv[1].x)*(i+1)/xSize, me.uv[0].y + (-me.uv[0].y + me.uv[2].y)*(j+1)/ySize,0)
                        };

                CombineInstance co = new CombineInstance();
                co.subMeshIndex = 0;
                co.mesh = m;
                // Starts as the identity transform until Transpos places the piece.
                co.transform = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, Vector3.one);

                mMeshList.Add(co);
            }
        }
    }
    /// <summary>
    /// Builds a quad the size of the widget, centred on the origin, with UVs over the whole
    /// texture. It also creates mMat. Only vertices 0, 1 and 2 are used for x and y interpolation.
    /// Vertex 3 is read only for its z value.
    /// </summary>
    private Mesh getMesh(UITexture ut)
    {
        mMat = new Material(ut.shader);
        mMat.mainTexture = ut.mainTexture;
        int width = ut.width;
        int height = ut.height;
        Mesh mesh = new Mesh();
        mesh.vertices = new Vector3[] {
                new Vector3(-width/2, -height/2, 0),
                new Vector3(width/2, -height/2, 0),
                new Vector3(width/2, height/2, 0),
                new Vector3(-width/2, height/2, 0)
            };

        mesh.uv = new Vector2[] {
                new Vector2(0, 0),
                new Vector2(1, 0),
                new Vector2(1, 1),
                new Vector2(0, 1),
            };
        return mesh;
    }
}
