/*
 * Holds a level's starting values: time of day, difficulty, battle type, side resources, survival
 * time and starting unit counts.
 */
using UnityEngine;
using A;

public class InitialSettings : MonoBehaviour
{
    public EDayTime StartingTime = EDayTime.Morning;
    public float m_difficulty = 1.0f;
    public CT m_eBattleType;
    public int m_nOrderFood = 0;
    public int m_nFaith = 0;
    public int m_nChaosFood = 0;
    public int m_nBlood = 0;
    public float m_fTimeToSurvive;
    public int m_nKnights = 0;
    public int m_nOrcs = 0;
    public int m_nMercenaries = 0;
    public int m_nPaladins = 0;
    public int m_nGoblins = 0;
    public int m_nMutants = 0;
}
