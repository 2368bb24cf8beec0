/*
 * Draws a textured rectangle between two corner points, reusing one static set of vertices.
 * Initialize must run first to build the vertex declaration, the four vertices and the indices;
 * Render then overwrites their positions on each call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using ValdaLor;


class QuadRenderer
{
    static VertexDeclaration vertexDecl;
    static VertexPositionTexture[] verts;
    static short[] ib;

    static Game game;

    public static void Initialize(Game g)
    {
        game = g;
        GraphicsDevice device = Engine.GraphicsDevice;

        vertexDecl = new VertexDeclaration(VertexPositionTexture.VertexElements);
        verts = new VertexPositionTexture[] {
        new VertexPositionTexture(new Vector3(0,0, 0), new Vector2(1,1)),
        new VertexPositionTexture(new Vector3(0,0, 0), new Vector2(0,1)),
        new VertexPositionTexture(new Vector3(0,0, 0), new Vector2(0,0)),
        new VertexPositionTexture(new Vector3(0,0, 0), new Vector2(1,0))
        };
        // Two triangles, 0-1-2 and 2-3-0, share vertices 0 and 2 to cover the quad.
        ib = new short[] {0,1,2,2,3,0};

        
    }

    public static void Render(Vector2 v1, Vector2 v2)
    {
        GraphicsDevice device = Engine.GraphicsDevice;
        device.VertexDeclaration = vertexDecl;
        // For v1 (0,0) and v2 (2,1), the vertices become (2,0), (0,0), (0,1) and (2,1); Z stays 0.
        verts[0].Position.X = v2.X;
        verts[0].Position.Y = v1.Y;
        verts[1].Position.X = v1.X;
        verts[1].Position.Y = v1.Y;
        verts[2].Position.X = v1.X;
        verts[2].Position.Y = v2.Y;
        verts[3].Position.X = v2.X;
        verts[3].Position.Y = v2.Y;
        device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, verts, 0, 4, ib, 0, 2);
    }

    public static void Dispose()
    {
        if (vertexDecl != null)
            vertexDecl.Dispose();
        vertexDecl = null;
    }
}
