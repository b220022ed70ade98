/*
 * Holds spawn settings for one warrior type and, in the scene view, draws an icon for the
 * warrior's side and a line showing the spawn width.
 */
using UnityEngine;
using A;

public class AutoSpawnWarriors : MonoBehaviour
{
    public EWarrior m_Warrior = EWarrior.Mercenary;
    public float m_SpawnWidth = 1.0f;
    public float m_DelayBeforeSpawning = 1.0f;
    public float m_SpawnFrequency = 1.0f;
    public float m_SpawnDuration = 1.0f;
    public int m_Level = 1;
    public float m_ScaleMult = 1.0f;
    public float m_HealthMult = 1.0f;
    public float m_DamageMult = 1.0f;
    public float m_HealAtHome = A.TS.SS.VP.TO.OB;
    public Texture2D m_CustomSkinTexture = null;
    public Material m_customMaterial = null;
    public bool m_ForceAttack = false;

    void OnDrawGizmos()
    {
        // ItemManager.ckc picks the side; sides other than Chaos and Order get no icon.
        ESide side = ItemManager.ckc(m_Warrior);

        switch (side)
        {
            case ESide.Chaos: Gizmos.DrawIcon(transform.position, DW.A(30804)); break;
            case ESide.Order: Gizmos.DrawIcon(transform.position, DW.A(30841)); break;
        }

        // Line centered on the object, one unit up, along local z; width 2 runs from z 1 to z -1.
        Vector3 center = transform.TransformPoint(0.0f, 1.0f, m_SpawnWidth / 2.0f);
        Vector3 other = transform.TransformPoint(0.0f, 1.0f, -m_SpawnWidth / 2.0f);
        Gizmos.DrawLine(center, other);
    }
};
