/*
 * Mesh effect that adds each glyph quad's two triangles again boldCount minus one extra times, so
 * every letter is drawn repeatedly.
 */
using RalriRa.UGUI;
using UnityEngine;
using UnityEngine.UI;


namespace RalriRa.UGUI
{
    [AddComponentMenu("UI/Effects/Text Bold")]
    public class Bold : BaseMeshEffect
    {
        public int boldCount = 4;
        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
            {
                return;
            }

            int currentVertCount = vh.currentVertCount;
            // A mesh that is empty or not made of whole four-vertex quads is left unchanged.
            if (currentVertCount == 0 || currentVertCount % 4 != 0)
            {
                return;
            }
            for (int i = 3, count = currentVertCount; i < count; i += 4)
            {
                // With the default of 4, each quad gets three extra copies; a value of 1 or less
                // adds none.
                for (int b = 1; b < boldCount; b++)
                {
                    vh.AddTriangle(i - 3, i - 2, i - 1);
                    vh.AddTriangle(i - 1, i, i - 3);
                }
            }
        }//ModifyMesh
    }//Bold
}
