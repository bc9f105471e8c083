/*
 * Rebuilds a white, closed circle of the given radius on the LineRenderer every frame.
 */
using UnityEngine;

public class DrawCircle : MonoBehaviour 
{
    public LineRenderer lineRenderer;
    public float radius = 1f;

    private int size;
    private float theta_scale = 0.1f;

    void Start()
    {
        
    }

    void Update()
    { 
        // 2π / 0.1 ≈ 62.83 truncates to 62, giving 63 vertices; the loop fills indices 0 to 62
        // (theta 0 to 6.2), then index 62 is overwritten with the theta-0 point to close the ring.
        size = (int)(2.0 * Mathf.PI / theta_scale);

		Color c = Color.white;
		lineRenderer.SetColors( c, c) ;
        lineRenderer.SetWidth(0.05f, 0.05f);
        lineRenderer.SetVertexCount(size + 1);

        int i = 0;
        Vector3 pos0 = new Vector3();
        for (float theta = 0; theta < 2 * Mathf.PI; theta += theta_scale)
        {
            Vector3 pos = new Vector3();
            pos.x = radius * Mathf.Cos(theta);
            pos.y = radius * Mathf.Sin(theta);

            lineRenderer.SetPosition(i, pos);
            ++i;

            if (theta == 0)
            {
                pos0.x = radius * Mathf.Cos(theta);
                pos0.y = radius * Mathf.Sin(theta);
            }
        }
        lineRenderer.SetPosition(size, pos0);
    }
}
