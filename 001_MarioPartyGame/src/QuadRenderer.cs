/*
 * Draws an axis-aligned textured rectangle from two corner points as two indexed triangles,
 * reusing one static vertex array. Initialize must run before Render to build the declaration,
 * vertices and indices; Dispose releases the declaration.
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

        vertexDecl = new VertexDeclaration(
            VertexPositionTexture.VertexElements);

        verts = new VertexPositionTexture[4];

        // Texture coordinates stay fixed: Render only overwrites X and Y, so corner v1 gets UV
        // (0,1) and corner v2 gets UV (1,0), with Z always 0.
        verts[0] = new VertexPositionTexture(
            new Vector3(0, 0, 0), new Vector2(1.0f, 1.0f));
        verts[1] = new VertexPositionTexture(
            new Vector3(0, 0, 0), new Vector2(0.0f, 1.0f));
        verts[2] = new VertexPositionTexture(
            new Vector3(0, 0, 0), new Vector2(0.0f, 0.0f));
        verts[3] = new VertexPositionTexture(
            new Vector3(0, 0, 0), new Vector2(1.0f, 0.0f));

        // Two triangles, 0-1-2 and 2-3-0, share the diagonal from vertex 0 to vertex 2.
        ib = new short[] { 0, 1, 2, 2, 3, 0 };
    }

    public static void Render(Vector2 v1, Vector2 v2)
    {
        GraphicsDevice device = Engine.GraphicsDevice;
        device.VertexDeclaration = vertexDecl;

        verts[0].Position.X = v2.X;
        verts[0].Position.Y = v1.Y;

        verts[1].Position.X = v1.X;
        verts[1].Position.Y = v1.Y;

        verts[2].Position.X = v1.X;
        verts[2].Position.Y = v2.Y;

        verts[3].Position.X = v2.X;
        verts[3].Position.Y = v2.Y;

        // Four vertices from index 0 and two triangles from the six indices.
        device.DrawUserIndexedPrimitives(PrimitiveType.TriangleList, verts, 
            0, 4, ib, 0, 2);
    }

    public static void Dispose()
    {
        if(vertexDecl != null)
		vertexDecl.Dispose();
	// Clearing the field makes a second Dispose call do nothing.
	vertexDecl=null;
    }

}
