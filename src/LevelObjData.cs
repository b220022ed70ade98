/*
 * Describes a placed level object by type, side, health, level, radius, replacement prefab and
 * destructibility, and can draw its radii as gizmos.
 */
using UnityEngine;
using A;

public class LevelObjData : MonoBehaviour
{
    public ELevelObj m_levelObj;
    public ESide m_side;
    public float m_health = 1.0f;
    public int m_level = 0;
    public float m_radius = global::A.TS.SS.VP.RN.M;
    public GameObject m_prfbReplaceOnDestruction;
    public bool m_destructable;
    protected ItemManager m_mathHelper = new ItemManager();

    public bool m_enableGizmos = false;

    /// <summary>
    /// Copies the seven data fields only; m_enableGizmos and m_mathHelper stay as they were.
    /// </summary>
    public static void A(LevelObjData from, LevelObjData to)
    {
        to.m_levelObj = from.m_levelObj;
        to.m_side = from.m_side;
        to.m_health = from.m_health;
        to.m_level = from.m_level;
        to.m_radius = from.m_radius;
        to.m_prfbReplaceOnDestruction = from.m_prfbReplaceOnDestruction;
        to.m_destructable = from.m_destructable;
    }

    private void _DrawCircle(float radius, Color color)
    {
        Gizmos.color = color;
        // A 19-sided polygon on the xz plane, 0.1 above the object; the last segment ends at 2π
        // and closes the loop.
        int nSegments = 19;
        for (int i = 0; i < nSegments; ++i)
        {
            float theta = i * 2 * Mathf.PI / nSegments;
            Vector3 other = new Vector3(radius * Mathf.Cos(theta), 0.1f, radius * Mathf.Sin(theta));
            other += transform.position;

            float theta2 = (i + 1) * 2 * Mathf.PI / nSegments;
            Vector3 other2 = new Vector3(radius * Mathf.Cos(theta2), 0.1f, radius * Mathf.Sin(theta2));
            other2 += transform.position;

            Gizmos.DrawLine(other, other2);

            other = other2;
        }
    }

    void OnDrawGizmos()
    {
        // Gizmos are off by default and drawn only when enabled.
        if (!m_enableGizmos)
        {
            return;
        }
        float wholeRadius = m_radius;
        _DrawCircle(wholeRadius, Color.blue);

        // The blue circle shows the raw m_radius. The white one shows the radius ItemManager.B
        // derives from object type, side and radius.
        float n = ItemManager.B(m_levelObj, m_side, m_radius);
        _DrawCircle(n, Color.white);
    }
};
