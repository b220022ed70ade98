/*
 * Component holding an array of EMarketplaceItem values set in the inspector.
 */
using UnityEngine;

public class ValidMarketplaceItems : MonoBehaviour
{
    public EMarketplaceItem[] m_validItemsArray;
};
